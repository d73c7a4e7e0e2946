using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the Input System generates them: a Player map with a Jump action
/// on the keyboard's space key.
/// </summary>
public class PlayerInputActionMap
{
    public PlayerActions Player { get; } = new PlayerActions();

    public class PlayerActions
    {
        readonly InputAction jump = new InputAction("Jump", binding: "<Keyboard>/space");

        /// <summary>
        /// Routes every phase of Jump to OnJump; the receiver checks the phase itself.
        /// </summary>
        public void SetCallbacks(IPlayerActions instance)
        {
            jump.started += instance.OnJump;
            jump.performed += instance.OnJump;
            jump.canceled += instance.OnJump;
        }

        public void Enable()
        {
            jump.Enable();
        }

        public void Disable()
        {
            jump.Disable();
        }
    }

    public interface IPlayerActions
    {
        void OnJump(InputAction.CallbackContext context);
    }
}
