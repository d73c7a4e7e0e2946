using UnityEngine;

/// <summary>
/// What the codeless shop's products change: the gas in the tank and the shown skin.
/// </summary>
public class Vehicle : MonoBehaviour
{
    /// <summary>
    /// Units of gas in the tank, from 0 up to fullTank.
    /// </summary>
    public int gas;
    int fullTank = 5;

    [SerializeField] SpriteRenderer skinRenderer;
    [SerializeField] Sprite[] skins;

    public void SetGas(int amount)
    {
        gas = amount;
    }

    /// <summary>
    /// Adds one unit of gas; a full tank stays full.
    /// </summary>
    public void Increase()
    {
        if (gas < fullTank)
        {
            gas++;
        }
    }

    public void SetSkin(int index)
    {
        skinRenderer.sprite = skins[index];
    }
}
