/*
 * Runs one falling spit. On each enable it shows a warning sign, then after a random delay drops
 * the spit onto its landing point while the sign fades in. On landing it kills the player if they
 * are near and a KidBoss is present, plays the splash animation and hands the spit to its movement
 * script.
 */
using DG.Tweening;
using UnityEngine;

public class SpitFall : MonoBehaviour
{
    [SerializeField] private Animator animator;

    private int fallAnim = Animator.StringToHash("Fall");
    private int splashAnim = Animator.StringToHash("Splash");
    private StaticObjectMovmentAndDisable staticObjectMovment;
    [SerializeField] private GameObject warningSign;
    [SerializeField] private GameObject spit;
    [SerializeField] private SpriteRenderer warningSignRenderer;

    private bool splashed;
    private Vector2 originPos = new Vector2(5, 11);
    private Vector2 landPos = Vector2.zero;
    private float fallDuration = 1f;
    private float damageRadius = .5f;
    private Transform playerTransform;

    private void OnEnable()
    {
        if (playerTransform == null)
        {
            playerTransform = Refrences.current.player.transform;
        }
        // The landing point is taken once from the spit's authored local position, and each enable
        // puts the spit back there before the fall.
        if (landPos == Vector2.zero)
        {
            landPos = spit.transform.localPosition;
        }
        spit.transform.localPosition = landPos;
        if (staticObjectMovment == null)
        {
            staticObjectMovment = GetComponentInChildren<StaticObjectMovmentAndDisable>();
        }
        // Held off until OnSplash so the spit does not move during the fall.
        staticObjectMovment.enabled = false;
        ToggleWarningSign(true);
        float randomDelay = Random.Range(2f, 7f);
        spit.transform.DOLocalMove(landPos, fallDuration).From(originPos, true).SetEase(Ease.Linear).SetDelay(randomDelay).OnComplete(OnSplash);
        warningSignRenderer.DOFade(.7f, fallDuration).From(0).SetDelay(randomDelay);
    }

    private void ToggleWarningSign(bool enable) { warningSign.SetActive(enable); }

    private void OnSplash()
    {
        if ((Vector2.Distance(playerTransform.position, spit.transform.position) < damageRadius) && FindObjectOfType<KidBoss>())
        {
            DeathEvent.current.CallDeathEvent();
        }
        animator.Play(splashAnim);
        staticObjectMovment.enabled = true;
        splashed = true;
        ToggleWarningSign(false);
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, damageRadius);
    }
}
