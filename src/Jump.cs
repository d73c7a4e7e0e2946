/*
 * Runs a per-frame jump state machine. In Run the run animation plays; a jump press records the
 * ground height, then Jump rises until jumpHeight above it, MidAir plays its animation for one
 * frame, and Land falls back and snaps to the recorded height. While airborne, movement, scaling,
 * sprite ordering and the boundary are disabled, z is raised to 1, and a detached shadow stays at
 * the take-off point.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Jump : MonoBehaviour
{
    [Header("States")] [SerializeField] private States currentState;

    [Header("RelatedComponents")] private InputReader inputReader;
    private Boundary boundry;
    private Move move;
    private AutoSetSpriteOrder autoSetSpriteOrder;
    private SortingGroup sortingGroup;
    private Animator animator;
    private AutoScaler autoScaler;
    private PlayerStuck playerStuck;

    /// <summary>
    /// Peak and ground heights, both recorded when the jump starts.
    /// </summary>
    private float finalJumpHeight;
    private float landYValue;
   #region jump Configuration
   [Header("Jump Configuration")]
    public float jumpHeight = 2f;
    /// <summary>
    /// Units per second: with jumpHeight 2 and both speeds 8, the rise and the fall each take about
    /// 0.25 s.
    /// </summary>
    private float jumpSpeed = 8f;
    private float landSpeed = 8f;
    private float zValueWhileInJump = 1f;
    private string groundLayerName = "Defualt";
    private string midAirLayerName = "MidAir";

    [SerializeField] private GameObject shadow;

    #endregion
    #region Animations
   [Header("Animations")]
    private int runHash = Animator.StringToHash("PlayerRun");
    private int jumpHash = Animator.StringToHash("PlayerJump");
    private int midAirHash = Animator.StringToHash("PlayerMidAir");
    private int landHash = Animator.StringToHash("PlayerLand");

    #endregion

    private enum States
    {
        Run,
        Jump,
        MidAir,
        Land
    }

    void Awake()
    {
        currentState = States.Run;
        inputReader = GetComponent<InputReader>();
        inputReader.JumpEvent += OnJumpButtonPressed;
        boundry = FindObjectOfType<Boundary>();
        move = GetComponent<Move>();
        animator = GetComponent<Animator>();
        autoScaler = GetComponent<AutoScaler>();
        playerStuck = GetComponent<PlayerStuck>();
        autoSetSpriteOrder = GetComponent<AutoSetSpriteOrder>();
        sortingGroup = GetComponent<SortingGroup>();
        // The shadow starts hidden and parented to the player.
        DeactiveShadow();
    }

    private void Update()
    {
        switch (currentState)
        {
            case States.Run:
                RunState();
                break;
            case States.Jump:
                JumpState();
                break;
            case States.MidAir:
                MidAirState();
                break;
            case States.Land:
                LandState();
                break;
        }
    }

    public void OnJumpButtonPressed()
    {
        // Presses outside Run are ignored, so a new jump can only start after landing has returned
        // the state to Run.
        if (currentState != States.Run) return;
        JumpConfiguration();
    }

    public void RunState()
    {
        animator.Play(runHash);
    }

    public void JumpState()
    {
        animator.Play(jumpHash);
        // Disabled on every rising frame, whether or not the player is stuck.
        boundry.enabled = false;
        transform.position += Vector3.up * jumpSpeed * Time.deltaTime;
        // The rise can overshoot the peak by up to one frame's step; the switch happens without
        // clamping.
        if (transform.position.y >= finalJumpHeight)
        {
            currentState = States.MidAir;
        }
    }

    public void MidAirState()
    {
        animator.Play(midAirHash);
        // MidAir lasts a single frame before falling starts.
        currentState = States.Land;
    }

    public void LandState()
    {
        transform.position -= Vector3.up * landSpeed * Time.deltaTime;
        if (transform.position.y <=  landYValue)
        {
            // Snaps y to the ground height, removing any overshoot from the last falling step.
            LandConfiguration();
            // The land clip starts in this frame, but the state is already Run, so the next Update
            // plays the run animation.
            animator.Play(landHash);
        }
    }

    private void LandConfiguration()
    {
        var finalPos = transform.position;
        finalPos.y = landYValue;
        transform.position = finalPos;
        ToggleRelatedComponentes(true);
        currentState = States.Run;
        // The sorting layer is restored to the ground layer name on landing.
        sortingGroup.sortingLayerName = groundLayerName;
        SetZValue(0);
        DeactiveShadow();
    }

    private void JumpConfiguration()
    {
        ActiveShadow();
        
        // Recorded before any movement, so landing returns to the exact take-off height.
        landYValue = transform.position.y;
        finalJumpHeight = transform.position.y + jumpHeight;

        ToggleRelatedComponentes(false);
        currentState = States.Jump;
        SetZValue(zValueWhileInJump);
    }

    public void ToggleRelatedComponentes(bool isEnable)
    {
        autoSetSpriteOrder.enabled = isEnable;
        // While the player is stuck, the boundary is left as it is, so landing does not switch it
        // back on.
        if (!playerStuck.stucked)
        {
            boundry.enabled = isEnable;
        }

        move.enabled = isEnable;
        autoScaler.enabled = isEnable;
    }

    private void SetZValue(float ZValue)
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, ZValue);
    }

    private void ActiveShadow()
    {
        if(shadow.activeInHierarchy) return;
        shadow.SetActive(true);
        // Unparenting keeps the shadow at the take-off point while the player rises;
        // DeactiveShadow parents it back before hiding it.
        shadow.transform.parent = null;
    }

    private void DeactiveShadow()
    {
        if(!shadow.activeInHierarchy) return;
        shadow.transform.parent = transform;
        shadow.SetActive(false);
    }
}
