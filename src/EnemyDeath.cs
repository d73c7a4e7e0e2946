/*
 * Keeps an enemy's health and handles its damage feedback and death, for enemies that are pooled
 * and reused. OnEnable refills health from the shared EnemyProperties, restores the starting
 * scale, and waits until the enemy is inside the screen bounds before registering it with
 * Targeter. TakeDamage subtracts damage and either flashes and shakes the sprite or calls Death
 * once health drops below 1. Death unregisters from Targeter, plays the death animation, drops a
 * pooled coin, counts the kill and deactivates the object half a second later, with isDead keeping
 * it from running twice.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EnemyDeath : MonoBehaviour
{
    #region Properties
    [Header("Enemy Properties")]
    [SerializeField]
    private EnemyProperties properties;
    public float health ;
    [SerializeField]
    private GameObject coin;
    protected int coinValue;
    #endregion
    #region Change Color On Damage Variables
    [Header("Change Color OnDamage")]
    private SpriteRenderer spriteRenderer;
    Color damagedColor = new Color(1, .5f, .5f), mainColor;
    [SerializeField] private bool changeColorOnDamage =true;
    #endregion
    #region Shake On Damage Variables
    [Header("Shake OnDamage")]
    private Vector3 initialScale;
    #endregion
    #region Death
    Animator animator;
    [Header("Death")]
    int deathAnimationHash = Animator.StringToHash("Death");
    protected bool isDead = false;
    [SerializeField]
    private bool addToKillCounter = true;
    #region Others If Needed To Disable
    public MonoBehaviour disableThisScriptOnDeath;
    private bool thisGameObjectIsParent;
    #endregion
    #endregion
    #region Unity Callbacks
    public virtual void Awake()
    {
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        mainColor = spriteRenderer.color;
        
        animator = GetComponentInChildren<Animator>();

        coinValue = properties.coinValue ;
        
        initialScale = transform.localScale;

        // With children this object is the root and is deactivated itself; with none,
        // DisableEnemyGameObject deactivates its parent instead.
        thisGameObjectIsParent = transform.childCount != 0;
    }
    private void OnEnable()
    {
        this.health = properties.health;
        // A damage shake cut short by Death leaves the scale distorted, so reuse starts from the
        // first scale.
        transform.localScale = initialScale;
        StartCoroutine("AddToEnemyListWhenInBoundry");
        isDead = false;
        if (disableThisScriptOnDeath != null)
        {
            disableThisScriptOnDeath.enabled = true;
        }
    }
    private void OnDisable()
    {
        Targeter.current.RemoveThisEnemyFromEnemyList(this);
    }
    private IEnumerator AddToEnemyListWhenInBoundry()
    {
        float xBound = 7f , yBound = 4;
        // Polls each frame until the position is strictly inside x in (-7, 7) and y in (-4, 4); an
        // enemy spawned outside cannot be targeted until it walks in.
        while (!(transform.position.x < xBound && transform.position.x > -xBound && transform.position.y < yBound && transform.position.y > -yBound))
        {
            yield return null;
        }
        
        yield return null;
        Targeter.current.AddThisEnemyToEnemyList(this);
    }
    #endregion
    public virtual void Death(bool thisWayOfDeathIsCountedInKillCounter = true , bool playSound = true)
    {
        // Stops a second call from replaying the sound, dropping another coin or counting the kill
        // twice.
        if (isDead)
            return;

        if(playSound)
        {
            AudioManager.current.Play("Fire", this);
        }

        Targeter.current.RemoveThisEnemyFromEnemyList(this);

        animator.Play(deathAnimationHash);
        
        DropCoinOnDeath();
        
        if (addToKillCounter)
        {
            // The kill is counted only when this enemy opts in and the caller says this way of
            // dying counts; TakeDamage calls with the defaults, so deaths by damage count.
            if(thisWayOfDeathIsCountedInKillCounter)
                KillCounter.current.AddKill();
        }
        
        // Leaves 0.5 seconds for the death animation before the object is deactivated.
        Invoke("DisableEnemyGameObject" , .5f);

        if (disableThisScriptOnDeath != null)
        {
            disableThisScriptOnDeath.enabled = false;
        }
        isDead = true;
        // Stops any running shake or scale tween on the dead enemy; OnEnable puts the scale back
        // on reuse.
        transform.DOKill(false);
    }
    private void DisableEnemyGameObject()
    {
        if (thisGameObjectIsParent)
            gameObject.SetActive(false);
        else
            transform.parent.gameObject.SetActive(false);
    }
    public virtual void TakeDamage(float damage)
    {
        // A dead enemy ignores further hits, so Death is not reached through this path again.
        if (health <= 0)
            return;
        
        health -= damage;

        // Below 1 rather than zero: health 10 hit for 9.5 leaves 0.5 and the enemy dies.
        if (health<1)
        {
            Death();
        }
        else
        {
            if (this.changeColorOnDamage)
                StartCoroutine("ChangeColor");
            ShakeOnTakeDamage();
        }
    }
    void ShakeOnTakeDamage()
    {
        // The shake lasts 0.4 seconds and leaves the scale off, so on completion it tweens back to
        // initialScale over 0.3 seconds.
        transform.DOShakeScale(.4f, .2f, 10, 90, true).OnComplete(TweenToInitialeScale);
    }
    void TweenToInitialeScale()
    {
        transform.DOScale(initialScale, .3f);
    }
    void DropCoinOnDeath()
    {
        // The coin prefab field only gates the drop; the coin itself comes from UniversalPool and
        // receives this enemy's value.
        if (coinValue==0 || coin ==null)
            return;

        GameObject droppedCoin = UniversalPool.current.GiveMeObject(PooledObject.Coin);
        droppedCoin.transform.position = transform.position;
        droppedCoin.GetComponent<Coin>().coinValue = coinValue;
    }
    IEnumerator ChangeColor()
    {
        if (!spriteRenderer.gameObject.activeInHierarchy || spriteRenderer == null)
            yield break;

        spriteRenderer.color = damagedColor;
        yield return new WaitForSeconds(.1f);//*blink
        spriteRenderer.color = mainColor;
    }
    public void SetTarget()
    {
        Targeter.current.unTargetedEnemiesList.Remove(this);
    }
    /// <summary>
    /// Adds the enemy back only while alive and not already listed, so the untargeted list holds no
    /// duplicates.
    /// </summary>
    public void UnSetTarget()
    {
        if (!this.isDead)
        {
            Targeter targeter = Targeter.current;
            if (targeter.unTargetedEnemiesList.Contains(this))
            {
                return;
            }
            targeter.unTargetedEnemiesList.Add(this);
        }
    }
}
