/*
 * Handles the player being hit. Babies absorb a hit first, then the extra life, and only after
 * both are gone does the death sequence start. Each accepted hit sets justCalled, which blocks
 * further hits until Timer has counted invulnerabilityDuration of scaled time. Death calls
 * PlayerDeath, and one scaled second later it raises OnDeath, whose handler OnEventStart pauses
 * time and swaps the HUD for the game-over menu. Revive undoes that UI and clears every enemy
 * except the boss. It then keeps time paused for two more unscaled seconds before resuming with a
 * fresh immunity window and a damage flash.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class DeathEvent : MonoBehaviour
{
    [Header("Components")]
    private PlayerDeath playerDeath;
    private Babies babie;
    [SerializeField] private SpriteRenderer[] spriteRenderers;
    public static DeathEvent current;

    //Caches
    [HideInInspector]
    public bool gameIsOver;


    //privates
    private float invulnerabilityDuration = 2f;
    private float reviveDelay = 2f; //Same duration as the Player's animation
    private float resetTimeAfterReviveDelay = 2f;
    /// <summary>
    /// Set on every accepted hit and again after revive. While it is true, CallDeathEvent returns
    /// at once, and Timer clears it after invulnerabilityDuration.
    /// </summary>
    private bool justCalled; //a bool gaurd to stop recalling of the event

    //Timer
    private float timer;

    //references
    private GameObject playerGameObject;

    public event Action OnDeath;

    [Header("White Screen")]
    private bool startUnScaledTimer;
    /// <summary>
    /// Counted with unscaledDeltaTime because it runs while Revive has Time.timeScale at 0.
    /// </summary>
    private float unScaledTimer;

    //ExtraLife
    [Header("Extra Life")]
    private bool hasExtraLife;

    [SerializeField] private GameObject extraLifeUIImage;

    //Awake
    private void Awake()
    {
        // A second instance destroys its own GameObject and returns before subscribing, so current
        // keeps pointing at the first one.
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            current = this;
        }

        // The class subscribes to its own event, so raising OnDeath runs the game-over setup in
        // OnEventStart.
        OnDeath += OnEventStart;

        playerDeath = FindObjectOfType<PlayerDeath>();
        babie = FindObjectOfType<Babies>();

        //Set UIIcon
        if (extraLifeUIImage == null)
        {
            Debug.LogError("please Intialize UIIcon of ExtraLife From HUDStat Layer");
            return;
        }
        //set untill you won
        extraLifeUIImage.SetActive(false);
    }
    private void Start()
    {
        playerGameObject = Refrences.current.player;
    }

    private void Update()
    {
        Timer(); //<--- Timer for when an invul ability is taken
        UnScaledTimer();
    }

    private void UnScaledTimer()
    {
        if (!startUnScaledTimer) return;

        unScaledTimer += Time.unscaledDeltaTime;
        // Example: after Revive sets the flag, time resumes two real seconds later, the player
        // flashes, and justCalled with timer 0 gives another two seconds of hit immunity.
        if (unScaledTimer >= resetTimeAfterReviveDelay)
        {
            unScaledTimer = 0;
            startUnScaledTimer = false;
            TimeScaler.current.ResetTime(this);
            DoDamageAnimation();
            timer = 0;
            justCalled = true;
        }
    }


    private void DoDamageAnimation()
    {
        if (spriteRenderers.Length == 0)
        {
            Debug.Log("please Drag player body parts sprite renderer");
        }

        foreach (SpriteRenderer spriteRenderer in spriteRenderers)
        {
            // Pulses toward a reddish tint over 0.3 s and loops back and forth forever (-1) until
            // StopDamageAnimation kills the tween.
            spriteRenderer.DOColor(new Color(0.9f, 0.4f, 0.4f, 1), 0.3f).SetLoops(-1, LoopType.Yoyo);
        }

        // Invoke runs on scaled time, so the flash ends after invulnerabilityDuration of game
        // time, the same length as Timer's immunity window.
        Invoke(nameof(StopDamageAnimation), invulnerabilityDuration);
    }

    private void StopDamageAnimation()
    {
        foreach (SpriteRenderer spriteRenderer in spriteRenderers)
        {
            // The looping tween has to be killed first, or it would keep overriding the fade back
            // to white.
            spriteRenderer.DOKill();
            spriteRenderer.DOColor(Color.white, 0.2f);
        }
    }

    private void Timer()
    {
        // Uses scaled deltaTime, so the immunity window does not count down while the game is
        // paused.
        if (justCalled)
        {
            timer += Time.deltaTime;
            if (timer >= invulnerabilityDuration)
            {
                justCalled = false;
                timer = 0;
            }
        }
    }

    //Called when the player got hit by an enemy
    public void CallDeathEvent()
    {
        if (justCalled)
        {
            return;
        }
        else
        {
            justCalled = true;
        }

        // Priority order: babies absorb the hit first, then the extra life. Each branch returns
        // early and leaves justCalled set, which gives immunity.
        if (babie.babyCount > 0)
        {
            babie.LoseBabys();

            DoDamageAnimation();
            return;
        }

        if (hasExtraLife)
        {
            ExtraLifeAddOrRemove(false);
            DoDamageAnimation();
            return;
        }

        // A repeat hit after game over does nothing more, though it still sets justCalled.
        if (gameIsOver)
        {
            return;
        }
        playerDeath.OnDeath();
        // The delay is in scaled time, so the player's death plays for one second before the
        // game-over handlers pause everything.
        Invoke(nameof(GameIsOver), 1f);
    }

    private void GameIsOver()
    {
        OnDeath?.Invoke();
    }

    //Called to start game over stuff ui,pause game,stop player, etc...
    private void OnEventStart()
    {
        //pause the game
        gameIsOver = true;
        TimeScaler.current.PauseTime(this);

        //change the UI
        MenuManager.current.ToggleMenuMemeberEnable(MenuManager.current.gameOverMenu, true);

        //Disable the Upgrade bar and stuff
        UIManager.current.ToggleUIMemberEnable(UIManager.current.upgradeBar, false);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.jumpButton, false);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.pauseButton, false);
    }

    //Called From Ui Buttons
    public void Revive()
    {
        //Unpause the game 
        TimeScaler.current.ResetTime(this);

        //Change the UI
        MenuManager.current.ToggleMenuMemeberEnable(MenuManager.current.gameOverMenu, false);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.upgradeBar, true);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.jumpButton, true);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.pauseButton, true);

        //Reenable the player Gameobject
        playerGameObject.SetActive(true);

        //Reset Cache
        gameIsOver = false;

        // The enemies are copied first, so the loop below runs over a snapshot taken before any
        // Death call.
        List<EnemyDeath> tmpList = new List<EnemyDeath>();
        foreach (EnemyDeath enemyDeath in Targeter.current.enemyList)
        {
            tmpList.Add(enemyDeath);
        }

        BossDeath boss = FindObjectOfType<BossDeath>();
        //loop through each enemy and kill them
        foreach (EnemyDeath enemyDeath in tmpList)
        {
            // The boss, found by type, is spared when enemies are cleared on revive.
            if (boss != null && enemyDeath == boss) continue;
            enemyDeath.Death(false, true);
        }

        //after 2 sec animate time again
        startUnScaledTimer = true;
        // Time was resumed above only to be paused again here. UnScaledTimer releases it after
        // resetTimeAfterReviveDelay real seconds.
        TimeScaler.current.PauseTime(this);

        //Effects
        ReviveFlash.current.DoFlash();
        AudioManager.current.Play("Revive", this);
    }

    //Toggle 
    public void ExtraLifeAddOrRemove(bool addExtraLife)
    {
        // Keeps hasExtraLife and the HUD icon in step. CallDeathEvent spends the life by calling
        // this with false.
        if (addExtraLife)
        {
            //Add the extra life
            hasExtraLife = true;
            extraLifeUIImage.SetActive(true);
        }
        else
        {
            //Remove the extra life
            hasExtraLife = false;
            extraLifeUIImage.SetActive(false);
        }
    }

}
