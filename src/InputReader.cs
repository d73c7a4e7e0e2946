/*
 * Passes input on to gameplay. Each frame it copies the on-screen joystick's movement into
 * moveInput, and it raises JumpEvent when the Jump action is performed. The action map is created
 * and enabled in Awake with this object as its callback target, and it is disabled in OnDestroy.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using System;

public class InputReader : MonoBehaviour, PlayerInputActionMap.IPlayerActions
{

    private PlayerInputActionMap playerInputMap;

    [Header("JoyStick")]
    private JoyStickManager joyStick;

    public Vector2 moveInput;

    public event Action JumpEvent;

    private void Awake()
    {
        joyStick = FindObjectOfType<JoyStickManager>();

        playerInputMap = new PlayerInputActionMap();
        playerInputMap.Player.SetCallbacks(this); // here because we implemented the interface
        playerInputMap.Player.Enable();
    }

    private void OnDestroy()
    {
        // Disabled so the map stops calling back into this destroyed reader.
        playerInputMap.Player.Disable();
    }

    private void Update()
    {
        moveInput = joyStick.movmentAmount;
    }


    /*JumpInput*/
    public void OnJump(InputAction.CallbackContext contex)
    {
        if (contex.performed)
        {
            JumpEvent?.Invoke();
        }
    }
}
