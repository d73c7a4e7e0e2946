/*
 * Applies a purchased product's effect to the Vehicle, chosen by product ID, and appends messages
 * to an on-screen console text.
 */
using RTLTMPro;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

public class CodelessShop : MonoBehaviour
{
    [SerializeField]
    protected Vehicle vehicle;
    [SerializeField]
    protected RTLTextMeshPro consoleText;

    public void UpdateStats(string productId)
    {
        // IDs not listed here match no case and leave the vehicle unchanged.
        switch (productId)
        {
            case "infinite_gas_monthly":
                vehicle.SetGas(5);
                break;
            case "gas":
                vehicle.Increase();
                break;
            case "premium":
                vehicle.SetSkin(1);
                break;
        }
    }

    protected void Log(string message)
    {
        // Builds on OriginalText, so each message lands on a new line after everything logged so
        // far.
        consoleText.text = consoleText.OriginalText + message + "\n";
    }
}
