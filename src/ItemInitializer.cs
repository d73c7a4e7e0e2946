/*
 * Each time the upgrade panel is enabled, it picks two different random entries from itemsData and
 * gives them to the first two ButtomData buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;
using TMPro;
public class ItemInitializer : MonoBehaviour
{
    [SerializeField] ItemsButtonData[] itemsData;
    [SerializeField] ItemsButtonData fistSelectedData;
    [SerializeField] ItemsButtonData SeconSelectedData;


    [SerializeField] List<ButtomData> buttons;


    void OnEnable()
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
        // be picked; this first pick is not checked for null.
        fistSelectedData = itemsData[Random.Range(0, itemsData.Length)];
        SeconSelectedData = itemsData[Random.Range(0, itemsData.Length)];
        // Re-rolls until the second pick is non-null and different from the first; this needs at
        // least two distinct non-null entries to finish.
        while (SeconSelectedData == null || SeconSelectedData == fistSelectedData)
        {
            SeconSelectedData = itemsData[Random.Range(0, itemsData.Length)];
        }
        // Appends on every enable, so the list grows, while indexes 0 and 1 keep the entries found
        // first.
        buttons.AddRange(GetComponentsInChildren<ButtomData>());
        buttons[0].SetButtonData(fistSelectedData);
        buttons[1].SetButtonData(SeconSelectedData);



    }
}
