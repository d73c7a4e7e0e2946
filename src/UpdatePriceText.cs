/*
 * On each enable, writes the current CheckPointSuggest cost into its RTL text after fixed lines,
 * or logs and skips when none exists.
 */
using UnityEngine;
using RTLTMPro;

public class UpdatePriceText : MonoBehaviour
{
    RTLTextMeshPro text;
    private void Awake()
    {
        text = GetComponent<RTLTextMeshPro>();
    }
    private void OnEnable()
    {
        if (CheckPointSuggest.current == null)
        {
            Debug.Log("Refrence Not find ! so price didnt set!");
            return;
        }
        string finalPrice = CheckPointSuggest.current.cost.ToString();
        text.text = "سیو\nیکبار مصرف\n" + finalPrice + " سکه ";
    }
}
