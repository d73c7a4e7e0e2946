/*
 * Tags a HUD element with its type so UIManager can find it. If the object has a Button, clicks go
 * to ButtonCommands, but only for the pause and jump types.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIMemeber : MonoBehaviour
{
    public UIMemeberType UItype;
    Button button;
    void Awake()
    {
        if(TryGetComponent(out button))
        {
            button.onClick.AddListener(OnButtonClicked);
        }
    }

    void OnButtonClicked()
    {
        // Other types ignore clicks.
        switch (UItype)
        {
            case UIMemeberType.PauseButton:
                ButtonCommands.current.PauseButton();
                break;
            case UIMemeberType.JumpButton:
                ButtonCommands.current.JumpButton();
                break;
        }
    }
}
