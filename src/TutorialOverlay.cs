/*
 * Finds its text and button among its children and hides its first child as the panel;
 * ShowNewGuide fills the text, shows the panel and pauses time, and the OK button hides it and
 * resets time.
 */
using UnityEngine;
using RTLTMPro;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialOverlay : MonoBehaviour
{
    [SerializeField] RTLTextMeshPro guideText;
    [SerializeField] Button okButton;
    GameObject childs;
    void Awake()
    {
        guideText = GetComponentInChildren<RTLTextMeshPro>();
        okButton = GetComponentInChildren<Button>();
        okButton.onClick.AddListener(OnOKButtonPress);
        childs = transform.GetChild(0).gameObject;
        childs.SetActive(false);
    }

    public void OnOKButtonPress()
    {
        TimeScaler.current.ResetTime(this);
        childs.SetActive(false);
    }

    public void ShowNewGuide(string desiredText)
    {
        guideText.text = desiredText;
        childs.SetActive(true);
        TimeScaler.current.PauseTime(this);
    }
}
