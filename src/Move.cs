/*
 * Moves the player by the input vector each frame at a speed taken from the shared UniversalSpeed,
 * capped at 5. It also keeps the run animation speed and run sound pitch in step with that speed.
 * Events from PlayerStuck freeze moveSpeed at its last value while the player is stuck in jelly.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    [SerializeField] private AudioSource runAudioSource;
    private InputReader inputReader;
    private float maxMoveSpeed = 5f;
    private float desiredAnimationRatio = 8.33f;
    private float fasterSpeedRateOnForwardMove = .5f;
    private float goingBackwardSpeedOffset = 1.8f;
    private float minimumAnimationSpeed = .5f;
    private Animator animator;
    public float moveSpeed;
    private UniversalSpeed universalSpeed;
    [Header("Stuck in Jelly")] 
    private PlayerStuck jellStuck;
    private bool isStuckInJelly;

    private void Awake()
    {
        inputReader = GetComponent<InputReader>();
        animator = GetComponent<Animator>();
        jellStuck = GetComponent<PlayerStuck>();
    }

    private void Start()
    {
        universalSpeed = UniversalSpeed.current;
        // Subscribed in Start, after Awake has fetched PlayerStuck, and the shared speed is read
        // here rather than in Awake.
        jellStuck.OnJellStucked += SetStuckBool;
        jellStuck.OnUnStucked += SetUnStuckBool;
        // A stored Sound value of 1 keeps the run sound silent here and blocks pitch changes
        // later.
        if (runAudioSource != null && PlayerPrefs.GetInt("Sound") != 1)
        {
            runAudioSource.Play();
        }
    }

    private void SetStuckBool()
    {
        if(isStuckInJelly) return;
        isStuckInJelly  = true;
    }

    private void SetUnStuckBool()
    {
        isStuckInJelly  = false;
    }

    private void Update()
    {
        MoveThePlayer();
        SetAnimationAndAudioSpeed();
        // Movement and animation still run while stuck; only the speed update is skipped, so
        // moveSpeed keeps its last value.
        if (isStuckInJelly) return;

        SetMoveSpeed();

        SetRunSoundPitch();
    }

    private void SetRunSoundPitch()
    {
    }

    private void SetMoveSpeed()
    {
        // Takes the lower of the shared speed and the cap: 7 gives 5, and 3 gives 3.
        if (universalSpeed.speed <= maxMoveSpeed)
        {
            moveSpeed = universalSpeed.speed;
        }
        else
        {
            moveSpeed = maxMoveSpeed;
        }
    }

    private void MoveThePlayer()
    {
        if (inputReader.moveInput.x < 0)
        {
            // Moving backward is 1.8 times faster: at speed 5 with full input, that is 9 units per
            // second.
            gameObject.transform.Translate(inputReader.moveInput * moveSpeed * goingBackwardSpeedOffset * Time.deltaTime);
        }
        else
        {
            gameObject.transform.Translate(inputReader.moveInput * moveSpeed * Time.deltaTime);
        }
    }

    private void SetAnimationAndAudioSpeed()
    {
        // Input at or below 0.1 counts as not pushing forward.
        if (inputReader.moveInput.x <= 0.1f)
        {
            // Below speed 4 the animation plays at 0.5; otherwise speed 5 gives 5 / 8.33, about
            // 0.6.
            if (universalSpeed.speed < 4f)
            {
                animator.speed = minimumAnimationSpeed;
            }
            else
            {
                animator.speed = universalSpeed.speed / desiredAnimationRatio;
            }

            if (PlayerPrefs.GetInt("Sound") != 1 && runAudioSource != null)
            {
                runAudioSource.pitch = 1f;
            }
        }
        else
        {
            // Pushing forward adds 0.5, so speed 5 gives about 1.1, and the run sound pitch rises
            // to 1.7.
            animator.speed = universalSpeed.speed / desiredAnimationRatio + fasterSpeedRateOnForwardMove;
            if (PlayerPrefs.GetInt("Sound") != 1 && runAudioSource != null)
            {
                runAudioSource.pitch = 1.7f;
            }
        }
    }
}
