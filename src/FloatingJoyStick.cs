/*
 * Exposes the joystick's RectTransform, fetched in Awake, and its knob.
 */
using UnityEngine;

public class FloatingJoyStick : MonoBehaviour
{
    public RectTransform rectTransfrom;
    public RectTransform knob;
    private void Awake()
    {
        rectTransfrom = GetComponent<RectTransform>();
    }
}
