/*
 * Runs the whole tutorial as one timed coroutine started in Awake: it shows each guide through
 * TutorialOverlay, spawns zombies from UniversalPool at fixed spots, and waits on scene state
 * before moving on. Guns stay disabled from Start until the close-range step. The player is slid
 * to the origin before the later zombie lessons. At the end it stores 1 under the "Tutorial" prefs
 * key and loads scene index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class TutorialFlowManager : MonoBehaviour
{
    [Header("Related Components")]
    TutorialOverlay tutorialOverlay;
    [SerializeField] List<Gun> guns;
    PlayerStuck stuck;
    Move playerMove;
    [Header("Next Scene Index")]
    int nextSceneIndex = 1;

    [Header("Tutorial Texts")]
    [SerializeField] string moveGuide;
    [SerializeField] string ohhItsZombie;
    [SerializeField] string getCloseToKill;
    [SerializeField] string barIncreaseOnKill;
    [SerializeField] string thisIsJell;
    [SerializeField] string hitJumpButton;
    [SerializeField] string dogeDive;
    [SerializeField] string thisWasDiveZombie;
    [SerializeField] string watchWarningSigns;
    [SerializeField] string thisHugHugIt;
    [SerializeField] string thisRichReachIt;
    [SerializeField] string thisIsBabyBox;

    [SerializeField] string finishText;
    [Header("Prefs")]
    readonly string key = "Tutorial";

    private void Awake()
    {
        // These lookups run before StartTutorialFlow starts so the coroutine can use them; each
        // must find an object in the scene, or its first use throws.
        tutorialOverlay = FindObjectOfType<TutorialOverlay>();
        playerMove = FindObjectOfType<Move>();
        stuck = FindObjectOfType<PlayerStuck>();
        StartCoroutine("StartTutorialFlow");
    }

    private void Start()
    {
        // Runs after Awake but long before the first five-second wait ends, so guns stay off until
        // the flow calls ToggleGun(true).
        ToggleGun(false);
    }

    void ToggleGun(bool enable)
    {
        foreach (Gun gun in guns)
        {
            gun.enabled = enable;
        }
    }

    IEnumerator StartTutorialFlow()
    {
        yield return new WaitForSeconds(5);
        tutorialOverlay.ShowNewGuide(moveGuide);
        // The pool returns the zombie already active, so its position is set right after it is
        // enabled.
        UniversalPool.current.GiveMeObject(PooledObject.ThinZombie).transform.position = new Vector2(15, 0);

        yield return new WaitForSeconds(5);
        tutorialOverlay.ShowNewGuide(ohhItsZombie);
        yield return new WaitForSeconds(.2f);
        tutorialOverlay.ShowNewGuide(getCloseToKill);
        ToggleGun(true);

        yield return new WaitForSeconds(1);

        yield return new WaitForSeconds(3);
        tutorialOverlay.ShowNewGuide(barIncreaseOnKill);

        UniversalPool.current.GiveMeObject(PooledObject.ThinZombie).transform.position = new Vector2(-15, -5);
        yield return new WaitForSeconds(2f);
        UniversalPool.current.GiveMeObject(PooledObject.ThinZombie).transform.position = new Vector2(-15, 5);
        yield return new WaitForSeconds(2f);
        UniversalPool.current.GiveMeObject(PooledObject.ThinZombie).transform.position = new Vector2(16, 5);
        yield return new WaitForSeconds(2f);
        UniversalPool.current.GiveMeObject(PooledObject.ThinZombie).transform.position = new Vector2(16, 0);
        yield return new WaitForSeconds(1);
        // Polls every two seconds until no active EnemyDeath component is left, so the flow waits
        // for all spawned zombies to be gone.
        while (FindObjectOfType<EnemyDeath>())
        {
            yield return new WaitForSeconds(2f);
        }

        UniversalPool.current.GiveMeObject(PooledObject.JellZombie).transform.position = new Vector2(14, 0);
        // The player is tweened to the origin over two seconds and loses input before the jell
        // lesson.
        playerMove.transform.DOMove(Vector2.zero, 2);
        TogglePlayerMove(false);
        yield return new WaitForSeconds(3);
        tutorialOverlay.ShowNewGuide(thisIsJell);
        // First waits, polling every 0.5 s, for stuck.stucked to turn true, then after the jump
        // prompt waits, polling every 2 s, for it to clear.
        while (!stuck.stucked)
        {
            yield return new WaitForSeconds(.5f);
        }
        tutorialOverlay.ShowNewGuide(hitJumpButton);
        while (stuck.stucked)
        {
            yield return new WaitForSeconds(2);
        }

        yield return new WaitForSeconds(1);
        // Spawned right on the player's current position.
        UniversalPool.current.GiveMeObject(PooledObject.DiveZombie).transform.position = playerMove.transform.position;
        yield return new WaitForSeconds(1);
        tutorialOverlay.ShowNewGuide(dogeDive);
        yield return new WaitForSeconds(3);
        tutorialOverlay.ShowNewGuide(thisWasDiveZombie);

        yield return new WaitForSeconds(2);
        GameObject zombie = UniversalPool.current.GiveMeObject(PooledObject.GerdZombie);
        // Keeps the x the pooled object already has and lines its y up with the player.
        zombie.transform.position = new Vector2(zombie.transform.position.x, playerMove.transform.position.y);
        yield return new WaitForSeconds(.7f);
        tutorialOverlay.ShowNewGuide(watchWarningSigns);
        yield return new WaitForSeconds(2f);

        yield return new WaitForSeconds(2f);
        UniversalPool.current.GiveMeObject(PooledObject.HugZombie).transform.position = new Vector2(15, 0);
        yield return new WaitForSeconds(2);
        tutorialOverlay.ShowNewGuide(thisHugHugIt);
        playerMove.transform.DOMove(Vector2.zero, 1);
        yield return new WaitForSeconds(2f);
        UniversalPool.current.GiveMeObject(PooledObject.RichZombie).transform.position = new Vector2(15, 0);
        yield return new WaitForSeconds(2);
        tutorialOverlay.ShowNewGuide(thisRichReachIt);
        playerMove.transform.DOMove(Vector2.zero, 1);

        yield return new WaitForSeconds(2f);
        UniversalPool.current.GiveMeObject(PooledObject.Baby).transform.position = new Vector2(15, 0);
        yield return new WaitForSeconds(2);
        tutorialOverlay.ShowNewGuide(thisIsBabyBox);
        playerMove.transform.DOMove(Vector2.zero, 1);
        // Needs an EnvironmentSpawner in the scene; otherwise this call throws.
        FindObjectOfType<EnvironmentSpawner>().ChangeLevelRequest(10);

        yield return new WaitForSeconds(10);
        tutorialOverlay.ShowNewGuide(finishText);

        // The flag is saved before the scene change so it survives the load.
        PlayerPrefs.SetInt(key, 1);
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene(nextSceneIndex);
    }

    void TogglePlayerMove(bool enable)
    {
        playerMove.enabled = enable;
    }
}
