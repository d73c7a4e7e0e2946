/*
 * Hooks its Button's click to buy a checkpoint through CheckPointSuggest.current.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointCommand : MonoBehaviour
{
    Button button;
    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }
    void OnClick()
    {

        CheckPointSuggest.current.PurchaseCheckPoint();

    }
}
