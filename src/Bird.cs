/*
 * Upgradable flying helper. It first moves to one side, then flies back and forth at a fixed
 * height, flipping its sprite on each pass and scheduling egg drops along the way. For each egg, a
 * coroutine waits until the bird's x is near a random point, then takes a pooled Egg and hands it
 * the current damage and range. Upgrade runs on every enable, raising the level and setting those
 * values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Bird : MonoBehaviour, IUpgradable
{

    [Header("Components")]
    SpriteRenderer spriteRenderer;
    [SerializeField] GameObject egg;

    //Fly Properties
    [Header("Fly")]
    float flyHeight = 3.5f;
    float flyXBound = 13f;
    float flyDuration = 2f;
    float delay = .5f;

    //Egg Drop
    [Header("Egg Drop")]
    float eggDropXbound = 6f;
    float damageRange = 1f;

    bool flyingFinihsed;
    int eggCount;

    float damage;

    public int level;

    private void OnEnable()
    {
        // Each enable raises the level, so the first enable applies the level 1 stats.
        Upgrade();
    }

    IEnumerator Start()
    {
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();

        transform.DOMove(new Vector2(flyXBound, flyHeight), 1f).OnComplete(StartFlying);

        yield return null;
        
        AudioManager.current.Play("Bird",this);

    }

    void StartFlying()
    {
        StartCoroutine(nameof(Flying));
    }

    IEnumerator Flying() {

        yield return new WaitForSeconds(delay);
        AudioManager.current.Play("Bird",this);

        flyingFinihsed = false;
        // Negating the bound sends each pass to the opposite edge: 13, then -13, then 13.
        flyXBound *= -1;
        spriteRenderer.flipX = !spriteRenderer.flipX;
        DropEgg();
        transform.DOMove(new Vector2(flyXBound, flyHeight), flyDuration).SetEase(Ease.Linear).OnComplete(FlyingFinished);

        // The next pass waits for the tween's OnComplete, so passes never overlap.
        while (!flyingFinihsed) {
            yield return null;
        }

        StartCoroutine(nameof(Flying));
    }

    void FlyingFinished() {

        flyingFinihsed = true;
    }

    void DropEgg()
    {

        for (int i = 0; i < eggCount; i++)
        {
            StartCoroutine(nameof(DropOneEgg));
        }

    }

    IEnumerator DropOneEgg()
    {
        // Picks a random point within ±6 on x; the egg drops once the bird comes within 0.5 of it.
        float xEggDropPoint = Random.Range(-eggDropXbound, eggDropXbound);

        while (Mathf.Abs(transform.position.x - xEggDropPoint) > .5f)
        {
            yield return null;
        }

        GameObject go = UniversalPool.current.GiveMeObject(PooledObject.Egg);
        go.transform.position = transform.position;
        Egg e;
        go.TryGetComponent(out e);
        if (e == null) Debug.LogWarning("Egg script didnt find");

        // Values are copied at drop time, so an upgrade only affects eggs dropped afterwards.
        e.damage = damage;

        e.damageRange = damageRange;
    }

    public void Upgrade()
    {


        level++;

        // Levels past 6 change nothing. Level 6 trades egg count for a single egg with 200 damage
        // and double range (1 becomes 2).
        switch (level)
        {
            case 1:
                damage = 50;
                eggCount = 1;

                break;
            case 2:
                damage = 50;
                eggCount = 2;
                break;
            case 3:
                damage =75;
                eggCount = 2;
                break;
            case 4:
                damage = 75;
                eggCount = 3;
                break;
            case 5:
                damage = 100;
                eggCount = 3;
                break;
            case 6:
                damage = 200;
                damageRange *= 2;
                eggCount = 1;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
