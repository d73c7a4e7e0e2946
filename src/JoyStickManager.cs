using UnityEngine;
using UnityEngine.InputSystem.EnhancedTouch;
using Touch = UnityEngine.InputSystem.EnhancedTouch.Touch;

/// <summary>
/// A Script To Manage Joy Stick 
/// </summary>
public class JoyStickManager : MonoBehaviour
{
    [SerializeField] private FloatingJoyStick floatingJoyStick;

    private Finger movmentFinger;
    public Vector2 movmentAmount;
    private Vector2 joyStickSize = new(300, 300);

    private void OnEnable()
    {
        EnhancedTouchSupport.Enable();
        // Enhanced touch must be enabled before these finger events are raised.
        Touch.onFingerDown += HandleFingerDown;
        Touch.onFingerMove += HandleFingerMove;
        Touch.onFingerUp += HandleFingerUp;
    }

    private void OnDisable()
    {
        // Dropped so that a finger held down across a disable is not tracked after re-enable.
        movmentFinger = null;

        Touch.onFingerDown -= HandleFingerDown;
        Touch.onFingerMove -= HandleFingerMove;
        Touch.onFingerUp -= HandleFingerUp;
        EnhancedTouchSupport.Disable();
    }

    private void HandleFingerDown(Finger touchedFinger)
    {
        //if we haven't grabbed our finger
        //if the touch happens on left side of the screen
        if (movmentFinger == null && touchedFinger.screenPosition.x <= Screen.width / 2f)
        {
            movmentFinger = touchedFinger; // save as finger
            movmentAmount = Vector2.zero; //reset input amount 

            floatingJoyStick.gameObject.SetActive(true); // we show the ui

            floatingJoyStick.rectTransfrom.sizeDelta = joyStickSize; //set the size
            // Sets the screen-pixel touch position as anchoredPosition, which matches only when
            // the canvas anchors map onto screen pixels.
            floatingJoyStick.rectTransfrom.anchoredPosition = touchedFinger.screenPosition;
        }
    }
    private void HandleFingerMove(Finger touchedFinger)
    {
        if (touchedFinger == movmentFinger)
        {
            // Movement radius is half the joystick width, 150 px for the 300x300 size.
            float joyStickRadius = joyStickSize.x / 2;

            Touch currentTouch = touchedFinger.currentTouch;
            Vector2 knobPosition;
            // Beyond the radius, the knob is clamped onto the circle edge in the drag direction.
            if (Vector2.Distance(currentTouch.screenPosition, floatingJoyStick.rectTransfrom.anchoredPosition) > joyStickRadius)
            {
                knobPosition = (currentTouch.screenPosition - floatingJoyStick.rectTransfrom.anchoredPosition).normalized * joyStickRadius;
            }
            else
            {
                knobPosition = currentTouch.screenPosition - floatingJoyStick.rectTransfrom.anchoredPosition;
            }

            //knob 
            floatingJoyStick.knob.anchoredPosition = knobPosition;

            // Normalized by the radius, so each axis is in -1..1, e.g. a 75 px drag right gives x
            // 0.5.
            movmentAmount = knobPosition / joyStickRadius;
        }
    }
    private void HandleFingerUp(Finger lostFinger)
    {
        // Releasing the tracked finger hides the stick and zeroes input so the player stops.
        if (lostFinger == movmentFinger)
        {
            movmentFinger = null; //discard finger 

            //reset knob
            floatingJoyStick.knob.anchoredPosition = Vector2.zero;

            //hide the floating Joystick
            floatingJoyStick.gameObject.SetActive(false);

            //clear the input
            movmentAmount = Vector2.zero;
        }
    }

    //Using this function, floating joy stick wont be clamped but still stays on screen
    Vector2 ClampStartPosition(Vector2 touchedScreenPos)
    {
        if (touchedScreenPos.x < joyStickSize.x / 2)
        {
            touchedScreenPos.x = joyStickSize.x;
        }

        if (touchedScreenPos.y < joyStickSize.y / 2)
        {
            touchedScreenPos.y = joyStickSize.y / 2;
        }
        else if (touchedScreenPos.y > Screen.height - joyStickSize.y / 2)
        {
            touchedScreenPos.y = Screen.height - joyStickSize.y;
        }

        return touchedScreenPos;
    }
}
