/*
 * Sends a fast zombie across the screen from right to left and kills the player if it passes close
 * by on a nearby sorting order. Each enable puts it back at the local position recorded on its
 * first enable and fades the warning sign in over 5 seconds. Every frame Update moves it left at
 * 18 units per second, checks the player, shakes the camera once as it reaches the warning sign,
 * and deactivates its parent once x is at or below -10.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;

public class GerdZombie : MonoBehaviour
{
    private GameObject player;
    private SortingGroup playerSortingGroup;
    private Vector3 playerPivotOffset = new Vector3(0, .35f);
    #region Movement Variables
    float speed = 18 ;
    #endregion
    #region Game Over Variables
    float yOffset = -.3f , gameOverRange = .8f;//Y Offset is for the position that gerd is ,to slightly change its pivot to its middle body
    #endregion
    #region Warning Sign
    [SerializeField] GameObject warningSign ;
    [SerializeField] SpriteRenderer warningSignRenderer ;
    [SerializeField] SpriteRenderer zombieSpriteRenderer;
    #endregion
    #region Camera Shake Variables
    float cameraShakeDuration = 2 , cameraShakeStrenght = .2f;
    #endregion
    #region Destroy Condition Variables
    float destroyXValue = -10;
    #endregion

    Vector2 gerdZombieInitialPose = Vector2.zero;

    UniversalSpeed universalSpeed;

    private void OnEnable()
    {
        if (gerdZombieInitialPose == Vector2.zero)
        {
            // A zero vector means nothing recorded yet, so only the first enable stores the start
            // position.
            gerdZombieInitialPose = transform.localPosition;
        }
        transform.localPosition = gerdZombieInitialPose;

        warningSign.SetActive(true);
        warningSignRenderer.DOFade(1, 5f).From(.1f);
    }
    private void Start()
    {
        AudioManager.current.Play("Gerd" , this);
        player = Refrences.current.player;
        playerSortingGroup = player.GetComponent<SortingGroup>();
    }
    private void Update()
    {
        Move();
        CallGameOver();
        WarningSignAndCameraShake();
        Disable();
    }
    void Disable()
    {
        if (transform.position.x <= destroyXValue)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
    void WarningSignAndCameraShake()
    {
        if(Vector2.Distance(transform.position, warningSign.transform.position)<1)
        {
            // The sign is hidden after the first shake, so the camera shakes once per pass;
            // OnEnable shows it again.
            if (!warningSign.activeInHierarchy)
                return;
            
            CameraShaker.current.ShakeThCamera(cameraShakeDuration , cameraShakeStrenght);
            warningSign.SetActive(false);
        }
    }
    void CallGameOver()
    {
        // Compares a point 0.3 below the zombie's pivot with a point 0.35 above the player's,
        // killing within 0.8 units.
        if(Vector2.Distance(transform.position + new Vector3(0 , yOffset), player.transform.position + playerPivotOffset) < gameOverRange)
        {
            // The sorting order difference acts as depth: orders 100 and 130 differ by 30 and
            // kill, while 100 and 150 differ by 50 and pass.
            float sortingLayerDif = Mathf.Abs(zombieSpriteRenderer.sortingOrder - playerSortingGroup.sortingOrder);
            
            float sortingLayerTreshold = 40;
            if(sortingLayerDif <= sortingLayerTreshold)//Zombie and players legs are in an allowed sorting layer difference
            {
                DeathEvent.current.CallDeathEvent();
            }
        }
    }
    void Move()
    {
        transform.Translate(Vector2.left * Time.deltaTime * speed );
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position + new Vector3(0, yOffset), gameOverRange);
        
        if(player!= null)
            Gizmos.DrawWireSphere(player.transform.position + playerPivotOffset, .2f);
    }
}
