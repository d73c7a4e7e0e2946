/*
 * Boss rope attack. Every enable after the first starts the rope at the boss and flies it to the
 * player's position. On arrival it catches the player if within radius, then drags rope and player
 * back to the boss over 3 seconds, raises the stuck event and turns off the Boundary; on a miss it
 * returns empty. The unstuck event, also raised by CallPlayerUnstuckIfBossDied while caught, kills
 * the drag tweens and returns the rope, and Disable deactivates the parent.
 */
using DG.Tweening;
using UnityEngine;

public class Rope : MonoBehaviour
{
    private float attackSpeed = 0.5f;
    private float radius = 1f;
    private bool firstEnable = true;

    private Transform playerTransform;
    private bool catched;
    /// <summary>
    /// Vector3.zero marks the scale as not yet captured; the first OnEnable stores the real scale.
    /// </summary>
    private Vector3 initialScale = Vector3.zero;

    //catch data
    private Vector3 tiedScale = new Vector3(0.5f, 0.5f, 0.5f);
    private GameObject boss;

    private PlayerStuck playerStuck;

    private Boundary boundry;

    private void OnEnable()
    {
        if (initialScale == Vector3.zero)
        {
            initialScale = transform.localScale;
        }

        if (boundry == null)
        {
            boundry = FindObjectOfType<Boundary>();
        }

        // The first enable only caches references; no throw happens then.
        if (firstEnable)
        {
            firstEnable = false;
            return;
        }

        if (playerTransform == null)
        {
            playerTransform = Refrences.current.player.transform;
        }

        if (boss == null)
        {
            boss = FindObjectOfType<TricycleBoss>().gameObject;
        }

        transform.position = boss.transform.position;
        // A player 6 units away is reached in 0.5 seconds; one 3 units away in 0.25 seconds.
        if (Vector3.Distance(playerTransform.position, boss.transform.position) >= 5)
        {
            transform.DOMove(playerTransform.transform.position, attackSpeed).SetEase(Ease.Linear).OnComplete(OnReached);
        }
        else
        {
            transform.DOMove(playerTransform.transform.position, attackSpeed / 2).SetEase(Ease.Linear).OnComplete(OnReached);
        }
    }

    private void Start()
    {
        playerStuck = FindObjectOfType<PlayerStuck>();
        playerStuck.OnUnStucked += GetFree;
    }

    private void OnDestroy()
    {
        Debug.Log("on destroy");
        playerStuck.OnUnStucked -= GetFree;
    }

    private void OnReached()
    {
        // The catch test uses the player's position when the tween ends, so a player who moved
        // during the throw can still escape.
        if (Vector2.Distance(playerTransform.position, transform.position) <= radius)
        {
            catched = true;
        }

        if (catched)
        {
            transform.position = playerTransform.position;
            transform.DOMove(boss.transform.position, 3).OnComplete(Disable);
            playerTransform.transform.DOMove(boss.transform.position, 3f);

            playerStuck.OnRopeStucked?.Invoke();

            // The Boundary stays off while the player is dragged; BackTheEmptyRopeToBoss turns it
            // back on.
            boundry.enabled = false;

            transform.localScale = tiedScale;
        }
        else
        {
            BackTheEmptyRopeToBoss(0.4f);
        }
    }

    private void GetFree()
    {
        // DOKill(false) stops the tweens without jumping to their end, so rope and player stay
        // where they were.
        transform.DOKill(false);
        playerTransform.DOKill(false);
        BackTheEmptyRopeToBoss(0.2f);
    }

    private void BackTheEmptyRopeToBoss(float speed)
    {
        boundry.enabled = true;
        transform.localScale = initialScale;
        // The empty rope returns to one unit right of the boss and then calls Disable.
        transform.DOMove(boss.transform.position + new Vector3(1, 0, 0), speed).OnComplete(Disable).SetEase(Ease.Linear);
    }

    public void Disable()
    {
        catched = false;
        // Deactivating the parent hides the rope's holder object, not just the rope.
        transform.parent.gameObject.SetActive(false);
    }

    public void CallPlayerUnstuckIfBossDied()
    {
        // Raises unstuck only while the player is held; through the subscription made in Start,
        // that call reaches GetFree.
        if (catched)
        {
            playerStuck.OnUnStucked.Invoke();
            Debug.Log("CAlled");
        }
    }
}
