/*
 * Handles jelly and rope traps. OnJellStucked halves move speed and jump height, OnRopeStucked
 * disables Move and sets jump height to 0, and both disable every gun found in Awake, show the
 * jump button image and hide DisableOnJellyGameObejct. Jump presses are counted while stuck, and
 * reaching the required count fires OnUnStucked, which restores the saved values, the guns, Move
 * and the hidden object. The stucked flag makes a second trap do nothing until the player is
 * released.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStuck : MonoBehaviour
{
    [Header("Realated Component")]
    JellZombieDeath JellZombieDeath;
    private Move move;
    private Jump jump;
    private Gun[] guns;
    private InputReader inputReader;

    private float moveSpeedbeforeStuck;
    private float jumpHeightbeforeStuck;

    public bool stucked = false;

    private int jumpCount;
    private int RequiredJumps;

    [SerializeField] int jellRequiredJumps = 5;
    [SerializeField] int ropeRequiredJumps = 10;

    [Header("Events")]
    public Action OnRopeStucked;
    public Action OnJellStucked;
    public Action OnUnStucked;

    [Tooltip("items that has to be disable on jelly are child of this gameObject")]
    [SerializeField]
    private GameObject DisableOnJellyGameObejct;

    [SerializeField] Image jumpButtonImage;

    private void OnEnable()
    {
        // Re-enabling the component while still stuck releases the player, so a trap does not
        // survive a disable and enable.
        if (stucked == true)
        {
            OnUnStucked?.Invoke();
        }
    }

    private void Awake()
    {
        if (DisableOnJellyGameObejct == null)
        {
            Debug.LogWarning("Please Drag DisableOnJellyItem GameObject");
        }

        move = GetComponent<Move>();
        jump = GetComponent<Jump>();
        guns = FindObjectsOfType<Gun>();
        inputReader = GetComponent<InputReader>();
        inputReader.JumpEvent += JumpCounter;

        OnRopeStucked += SetRopeStuckSetting;
        OnJellStucked += SetJellStuckSetting;
        OnUnStucked += SetUnStuckSetting;

        ToggleJumpButtonImage(false);
    }
    private void ToggleJumpButtonImage(bool enable)
    {
        jumpButtonImage.enabled = enable;
    }

    /// <summary>
    /// In a rope trap with the default of 10, presses 1 to 9 only count and the 10th fires
    /// OnUnStucked.
    /// </summary>
    private void JumpCounter()
    {
        if (!stucked)
            return;

        jumpCount++;
        if (jumpCount >= RequiredJumps)
        {
            OnUnStucked?.Invoke();
            // The counter is reset on release, so the next trap starts counting from 0.
            jumpCount = 0;
        }
    }
    private void SetJellStuckSetting()
    {
        if (stucked)
            return;

        ToggleJumpButtonImage(true);

        RequiredJumps = jellRequiredJumps;

        foreach (var gun in guns)
        {
            gun.enabled = false;
        }

        // Values are saved before halving so the release restores them exactly; a speed of 6
        // becomes 3 and returns to 6.
        moveSpeedbeforeStuck = move.moveSpeed;
        move.moveSpeed /= 2;

        jumpHeightbeforeStuck = jump.jumpHeight;
        jump.jumpHeight /= 2;

        stucked = true;

        ToggleOnJellyStuckGameObject(false);
    }
    private void SetUnStuckSetting()
    {
        if (!stucked)
            return;

        ToggleJumpButtonImage(false);

        foreach (var gun in guns)
        {
            gun.enabled = true;
        }

        move.moveSpeed = moveSpeedbeforeStuck;
        jump.jumpHeight = jumpHeightbeforeStuck;

        stucked = false;
        ToggleOnJellyStuckGameObject(true);

        // Turns Move back on, which only the rope case switches off.
        move.enabled = true;
    }
    private void SetRopeStuckSetting()
    {
        if (stucked)
            return;

        ToggleJumpButtonImage(true);

        RequiredJumps = ropeRequiredJumps;

        foreach (var gun in guns)
        {
            gun.enabled = false;
        }
        move.enabled = false;
        // Rope never changes moveSpeed, but the release restores moveSpeedbeforeStuck, so it is
        // saved here too.
        moveSpeedbeforeStuck = move.moveSpeed;
        jumpHeightbeforeStuck = jump.jumpHeight;
        // A jump height of 0 keeps the player grounded, while jump presses still count toward the
        // release.
        jump.jumpHeight = 0;

        stucked = true;

        ToggleOnJellyStuckGameObject(false);
    }

    private void ToggleOnJellyStuckGameObject(bool enable)
    {
        DisableOnJellyGameObejct.SetActive(enable);
    }

    
}
