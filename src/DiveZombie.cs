/*
 * Drops a zombie from above onto a marked landing spot and kills the player if they stand close to
 * it at impact. On enable the landing marker starts shrinking and fading in, the dive is scheduled
 * after diveDelay seconds, and a whistle sound after one second. StartTheDive tweens the zombie
 * down to the landing height and schedules the crash sound. Update measures the zombie's distance
 * to landPos each frame: between 0.2 and 0.5 it shakes the camera and checks the player, and below
 * 0.2 it plays the landing animation and re-enables the static-object mover. The two sound flags
 * are static, so every dive zombie shares one cooldown per sound.
 */
using DG.Tweening;
using UnityEngine;

public class DiveZombie : MonoBehaviour
{
    [SerializeField] private Transform landPos ;
    [SerializeField] private Transform zombie ;
    private float distanceToSpot;

    #region GameOver Variables
    GameObject player ;
    float diveDelay = 1.5f , diveDuration = .5f ;
    float endOfDamageYValue = .2f , startOfDamageYValue = .5f ;
    float gameOverRange = .6f;
    float fromHowFar = 10;
    #endregion

    #region Land Pos
    [SerializeField] GameObject landPosGFX ;
    [SerializeField] SpriteRenderer landPosGFXRenderer ;

    Vector2 landPosGFXSize = new Vector2(0,0);
    #endregion

    #region Animation
    Animator zombieAnimator ;
    private int diveAnimHash =Animator.StringToHash("Dive"), landAnimHash = Animator.StringToHash("Land");
    #endregion

    StaticObjectMovmentAndDisable staticObjectMovment;
    #region Camera Shake Variables
    float cameraShakeDuration = .5f , cameraShakeStrenght = .1f;
    #endregion

    #region Sounds
    public static bool crashSoundIsPlaying , whistleSoundIsPlaying;
    float crashSoundCoolDown = .5f , whistleSoundCoolDown = .8f;
    #endregion

    private void OnEnable()
    {
        // Kills any dive tween still running from this pooled instance's previous use before the
        // new dive is scheduled.
        zombie.transform.DOKill(false);
        // On the very first enable Start has not run yet, so the reference is still null; Start
        // disables the mover itself.
        if(staticObjectMovment!=null)
            staticObjectMovment.enabled = false;
        Invoke("StartTheDive", diveDelay);

        float landGFXFromAlpoha = .6f;

        // Records the marker's authored scale only once, so later enables tween from that scale
        // and not from the zero the previous tween left behind.
        if (landPosGFXSize== Vector2.zero)
            landPosGFXSize = landPosGFX.transform.localScale;

        // Shrinks over 0.5 + 1.5 + 1 = 3 seconds, outlasting the 2 seconds until landing, so the
        // marker is still visible at impact.
        landPosGFX.transform.DOScale(Vector3.zero, diveDuration + diveDelay +1).From(landPosGFXSize);
        landPosGFXRenderer.DOFade(landGFXFromAlpoha, diveDuration + diveDelay).From(.2f);

        float openingSoundLength = 1f;
        Invoke("PlayDiveSootSound", openingSoundLength);
    }
    private void Start()
    {
        staticObjectMovment = GetComponent<StaticObjectMovmentAndDisable>();
        staticObjectMovment.enabled = false;

        zombieAnimator = GetComponentInChildren<Animator>();

        player = Refrences.current.player;
    }
    private void StartTheDive()
    {
        zombieAnimator.Play(diveAnimHash);
        // From sets y to 10 first, then the zombie falls to the landing height in 0.5 seconds.
        zombie.transform.DOMoveY(landPos.position.y , diveDuration).From(fromHowFar);

        float crashSoundOffset = .5f;
        // With both values at 0.5 the crash sound is invoked 0 seconds after the dive starts.
        Invoke("PlayCrashSound", diveDuration - crashSoundOffset);
    }
    private void PlayCrashSound()
    {
        // If any dive zombie played the crash within the last 0.5 seconds this one stays silent,
        // so several landings at once make one sound.
        if (!crashSoundIsPlaying)
        {
            AudioManager.current.Play("DiveCrash", this);
            crashSoundIsPlaying = true;
            Invoke("ResetCrashBool", crashSoundCoolDown);
        }
    }
    private void PlayDiveSootSound()
    {
        if (!whistleSoundIsPlaying)
        {
            AudioManager.current.Play("DiveSoot", this);
            whistleSoundIsPlaying = true;
            Invoke("ResetWhistleBool", whistleSoundCoolDown);
        }
    }
    private void ResetWhistleBool()
    {
        whistleSoundIsPlaying = false;
    }
    private void ResetCrashBool()
    {
        crashSoundIsPlaying = false;
    }

    private void Update()
    {
        distanceToSpot = Vector2.Distance(zombie.position, landPos.position);

        // The band between 0.2 and 0.5 units from the landing spot is the impact window; the shake
        // and player check repeat on every frame the zombie spends inside it.
        if(distanceToSpot < startOfDamageYValue && distanceToSpot > endOfDamageYValue)
        {
            CameraShaker.current.ShakeThCamera(cameraShakeDuration, cameraShakeStrenght);
            CallGameOver();
        }

        // Stays true after landing, so the landing animation is replayed and the mover re-enabled
        // on each later frame.
        if (distanceToSpot < 0.2f)
        {
            zombieAnimator.Play(landAnimHash);
            staticObjectMovment.enabled = true;
        }
    }
    
    void CallGameOver()
    {
        // The player dies only if within 0.6 units of the zombie itself on that frame.
        if(Vector2.Distance(zombie.transform.position, player.transform.position)< gameOverRange)
            DeathEvent.current.CallDeathEvent();
    }

    private void OnDrawGizmos()
    {
        if (distanceToSpot < startOfDamageYValue && distanceToSpot > endOfDamageYValue)
            Gizmos.color = Color.red;

        Gizmos.DrawWireSphere(zombie.transform.position , gameOverRange);
    }
}
