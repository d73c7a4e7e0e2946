/*
 * Flies a boss in from (-12, 5) to (-6, -2) over interanceDuration, then bobs it on y between -2
 * and 2 forever, while a coroutine repeats a spit attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class KidBoss : MonoBehaviour
{
    [SerializeField]
    private float interanceDuration = 3;

    private Animator animator;
    private int spitAnim = Animator.StringToHash("Spit");
    private int runAnim = Animator.StringToHash("Run");
    private Vector3 interance = new Vector3(-6, -2, 0);

    [SerializeField]
    private GameObject spit;


    [SerializeField]
    private GameObject spitFallGroup;

    [SerializeField]
    private List<GameObject> spitFallGroupList;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponentInChildren<Animator>();
        // The intro move
        transform.DOMove(interance, interanceDuration).From(new Vector3(-12, 5, 0));

        // Starts once the entrance ends; the yo-yo loop takes 2 seconds each way.
        transform.DOMoveY(2, 2).SetDelay(interanceDuration).SetLoops(-1, LoopType.Yoyo).From(interance.y);

        StartCoroutine("Spit");
    }

    private IEnumerator Spit()
    {
        yield return new WaitForSeconds(5);
        AudioManager.current.Play("Spit", this, true);
        yield return new WaitForSeconds(.5f);
        animator.Play(spitAnim);
        spit.SetActive(true);
        yield return new WaitForSeconds(1);
        MakeSpitFall();
        animator.Play(runAnim);
        // Each cycle starts a fresh coroutine only after its own waits finish, so a single chain
        // runs at 5 + 0.5 + 1 = 6.5 seconds per spit.
        StartCoroutine("Spit");
    }

    /// <summary>
    /// Reuses the first inactive spit-fall group; only when all groups are active is a new one
    /// instantiated and added to the list.
    /// </summary>
    private void MakeSpitFall()
    {

        foreach (var spitFall in spitFallGroupList)
        {
            if (!spitFall.activeInHierarchy)
            {
                spitFall.SetActive(true);
                return;
            }
        }

        var newSpitFallGroup = Instantiate(spitFallGroup);
        spitFallGroupList.Add(newSpitFallGroup);
    }
}
