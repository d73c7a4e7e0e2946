/*
 * Acts as a pickup: once the player comes within reachRadius, it plays a sound, tweens onto the
 * player's position, then adds one baby to the Babies counter and deactivates itself.
 */
using DG.Tweening;
using UnityEngine;

public class BabyBox : MonoBehaviour
{
    GameObject player;
    float reachRadius = 0.5f;
    bool playerReached;
    Babies playerBabies;
    void Start()
    {
        player = Refrences.current.player;
        playerBabies = FindObjectOfType<Babies>();
    }
    void OnEnable()
    {
        playerReached = false;
    }

    void Update()
    {
        if (Vector2.Distance(player.transform.position, transform.position) < reachRadius)
        {
            // playerReached stays set through the 0.2 s tween so the pickup fires once per enable;
            // OnEnable clears it so a reused box can trigger again.
            if (playerReached)
                return;
            OnPlayerReached();
            playerReached = true;
            

        }
    }
    void OnPlayerReached()
    {
        AudioManager.current.Play("BabyBox",this, false);
        transform.DOMove(player.transform.position, 0.2f).OnComplete(OnTweenComplete).SetEase(Ease.InBounce);
    }
    void OnTweenComplete()
    {
        playerBabies.AddBaby();
        gameObject.SetActive(false);
    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, reachRadius);
    }
}
