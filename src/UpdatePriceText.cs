using UnityEngine;
using RTLTMPro;

public class UpdatePriceText : MonoBehaviour
{
    RTLTextMeshPro text;
    bool firstEnable = true;
    private void Awake()
    {
        text = GetComponent<RTLTextMeshPro>();
    }
    private void OnEnable()
    {
        // The first OnEnable is skipped, so the label keeps its scene text until the second time
        // it is shown.
        if (firstEnable)
        {
            firstEnable = false;
            return;
        }
        if (CheckPointSuggest.current == null)
        {
            Debug.Log("Refrence Not find ! so price didnt set!");
            return;
        }
        string finalPrice = CheckPointSuggest.current.cost.ToString();
        // The text is right-to-left, so RTLTextMeshPro handles the lines around the cost number.
        text.text = "سیو\nیکبار مصرف\n" + finalPrice + " سکه ";
    }
}
