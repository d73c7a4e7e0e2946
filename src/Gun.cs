/*
 * Fires pooled bullets at the closest enemy on one side in a timed loop, with a reload after a set
 * number of shots. Awake picks the gun data (taken from saved player data once the tutorial flag
 * is set), copies its stats and sprites onto the rig and fills a local pool of five bullets.
 * OnEnable starts ShootLoop, which waits 1/shootInSecond, calls Shoot and restarts itself until
 * the shot count reaches capacity; then Reload waits reloadDelay and resets the count. Whether an
 * InputReader is attached decides the side: with one, the gun aims right, and without one it aims
 * left with mirrored rotations.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Gun : MonoBehaviour
{
    [SerializeField] private ReloadBar reloadBar;
    [SerializeField] private Animator animator;
    [SerializeField] private GameObject gunHand;
    [SerializeField] private GameObject leftHand;
    [SerializeField] private GameObject bullet;
    [SerializeField] private GameObject primaryBulletPose;
    [SerializeField] private GameObject secondaryBulletPose;
    [SerializeField] private GameObject leftHandGrabPoint;

    [Header("Gun Properties")] private Sprite gunSprite;
    private Sprite leftHandSprite;
    public float damage;
    public float shootInSecond;
    public float reloadDelay;
    public float capacity;
    /// <summary>
    /// When set, each non-shotgun shot leaves from one of the two muzzle points, picked at random.
    /// </summary>
    private bool doubleGun;
    
    [Header("gunState")]
    private float shootedBullets;

    [Header("Gun Shoot lights")] 
    [SerializeField] private GameObject gunFireBeam;
    [SerializeField] private GameObject gunFireLight;
    /// <summary>
    /// The beam and light stay on for this many seconds after each shot.
    /// </summary>
    private float gunLightsDisableDelay = 0.1f;
    
    public GunData gunData;
    private Targeter targeter;
    [Header("Targeting logic")]
    private bool itsFerri;
    
    [Header("Sound")]
    [SerializeField] private AudioSource audioSource;
    private BulletStatSetter bulletStatSetter;
    /// <summary>
    /// Bullets taken from the shared pool once and then reused by this gun; it grows whenever every
    /// bullet in it is active.
    /// </summary>
    private List<GameObject> localBulletPool = new List<GameObject>();

    private int initialPoolCount = 5;
    /// <summary>
    /// True when the stored Sound setting is 1; it blocks this gun's shot and reload sounds.
    /// </summary>
    private bool soundIsOff;

    private void OnEnable()
    {
        // ShootLoop restarts on every enable and OnDisable stops all coroutines, so a re-enabled
        // gun begins with a fresh wait but keeps its shot count.
        StartCoroutine("ShootLoop");
        if (gunData.hasAnimation == true) animator.Play(gunData.beforeFireAnimName);
    }

    private void Awake()
    {
        bulletStatSetter = FindObjectOfType<BulletStatSetter>();
        // Unity's implicit bool conversion of the component: true only if an InputReader is
        // attached.
        itsFerri = GetComponent<InputReader>();
        audioSource = GetComponentInChildren<AudioSource>();

        //So if the player is not so far the riffle has specific settings, if player continue the game the settings will be configued according to playerdata and... 
        if(PlayerPrefs.GetInt("Tutorial") != 0)
        {
            // Without a PlayerData in the scene, the serialized gunData stays in use.
            var playerData = FindObjectOfType<PlayerData>();
            if (playerData)
            {
                if (itsFerri)
                {
                    gunData = playerData.feriGun;
                }
                else
                {
                    gunData = playerData.miniFeriGun;
                }
            }
        }




        reloadBar.gameObject.SetActive(false);
        gunFireBeam.SetActive(false);
        gunFireLight.SetActive(false);
        
        // SetGunData must run before the pool is filled, because bullets copy its damage and
        // GiveRelativeBullet picks the prefab from gunData.bulletType.
        SetGunData();
            
        InitializeBulletPool();

        targeter = FindObjectOfType<Targeter>();

        // Read only here, so a changed setting takes effect the next time this object wakes.
        soundIsOff = PlayerPrefs.GetInt("Sound") == 1;
    }

    private void Update()
    {
        SetGunRotation();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private void SetGunData()
    {
        if (gunData.hasAnimation == false)
        {
            // Guns without animation have the animator switched off; Shoot and OnEnable also check
            // hasAnimation before playing clips.
            animator.enabled = false;
        }
        gunSprite =  gunData.GunSprite;
        gunHand.GetComponent<SpriteRenderer>().sprite = gunSprite;
        
        primaryBulletPose.transform.localPosition = gunData.PrimaryBulletInstantiatePos;
        secondaryBulletPose.transform.localPosition = gunData.SecondaryBulletInstantiatePos;

        // The left-hand sprite, length (x scale) and grab point change only when the data has a
        // left-hand sprite; otherwise the rig keeps its current ones.
        if (gunData.LeftHandSprite != null)
        {
            leftHandSprite = gunData.LeftHandSprite;
            leftHand.transform.localScale = new Vector3(gunData.lefthandLenght, leftHand.transform.localScale.y,
                leftHand.transform.localScale.z);
            leftHand.GetComponent<SpriteRenderer>().sprite = leftHandSprite;
            leftHandGrabPoint.transform.localPosition = gunData.grabPointPos;
        }


        // Copied into public fields that can be changed at run time; pooled bullets pick up a new
        // damage through UpdatePooledBulletsDamageValue.
        damage = gunData.Damage;
        shootInSecond = gunData.ShootInSecond;
        reloadDelay = gunData.ReloadDuration;
        capacity = gunData.Capacity;
        doubleGun = gunData.doubleGun;
    }

    private void InitializeBulletPool()
    {
        for (int i = 0; i < initialPoolCount; i++)
        {
            // Each pooled bullet comes from the shared pool, gets this gun's data and is
            // deactivated until GiveBullet reuses it.
            var bullet = GiveRelativeBullet();
            SetBulletData(bullet);
            localBulletPool.Add(bullet);
            bullet.SetActive(false);
        }
    }

    /// <summary>
    /// If none of the bullets in pool were available a new one will be initialized 
    /// </summary>
    private GameObject GiveBullet()
    {
        // The first inactive bullet is used; its full data is applied again, so changes to gunData
        // since it was pooled carry over.
        foreach (var bullet in localBulletPool)
        {
            if (!bullet.activeInHierarchy)
            {
                SetBulletData(bullet);
                bullet.SetActive(true);
                return bullet;
            }
        }

        // Every pooled bullet is in flight, so the pool grows by one; nothing in this class
        // removes entries.
        var newBullet = GiveRelativeBullet();
        SetBulletData(newBullet);
        localBulletPool.Add(newBullet);
        return newBullet;
    }

    /// <summary>
    /// With updateOnlyDamageValue, only damage is copied; otherwise boss damage, bullet type and
    /// the boss flag come from gunData too.
    /// </summary>
    private void SetBulletData(GameObject bulletGameObject, bool updateOnlyDamageValue = false)
    {
        var bullet = bulletGameObject.GetComponent<Bullet>();
        if (updateOnlyDamageValue)
        {
            bullet.damage = damage;
        }
        else
        {
            bullet.damage = damage;
            bullet.bossDamage = gunData.bossDamage;
            bullet.bulletType = gunData.bulletType;
            bullet.hasBossCustomDamage = gunData.bossCustomDamage;
        }
    }
    
    /// <summary>
    /// Updates only bullets already in this pool; new ones take the gun's damage when created.
    /// </summary>
    public void UpdatePooledBulletsDamageValue()
    {
        foreach (var bullet in localBulletPool)
        {
            SetBulletData(bullet, true);
        }
    }

    private void Shoot()
    {
        var enemy = itsFerri ? targeter.rightSideClosestEnemy : targeter.leftSideClosestEnemy;
        
        // With no enemy the shot is skipped: no sound, no bullet and no count, so ShootLoop tries
        // again after the next wait.
        if(enemy == null) return;

        if (!soundIsOff)
        {
            audioSource.PlayOneShot(gunData.shootSound);
        }

        // Bullets travel along their local up axis; turning it by -90 on Z lines it up with the
        // hand's x axis, which SetGunRotation points at the target.
        var bulletRotation = Quaternion.Euler(0, 0, -90f);
        
        if(itsFerri)
        {
            ActiveGunLights();
        
            if (gunData.isShotGun)
            {
                if(gunData.doubleGun) Debug.Log("Dont Use Double Gun And Double Shotgun to gether its not coded");

                // Shotgun: three bullets leave from the primary point, turned +13, 0 and -13
                // degrees around the aim.
                for (int i = 0; i < 3; i++)
                {
                    var bullet = GiveBullet();
                    bullet.transform.position = primaryBulletPose.transform.position;
                    bullet.transform.rotation = gunHand.transform.rotation * bulletRotation;
                    switch (i)
                    {
                        case 0 :
                            bullet.transform.Rotate(0,0,13);
                            break;
                        case 2:
                            bullet.transform.Rotate(0,0,-13);
                            break;
                    }
                }
                
                gunFireBeam.transform.position = primaryBulletPose.transform.position;
            }
            else
            {
                //Side by each other
                var bullet = GiveBullet();
                if (doubleGun)
                {
                    // Integer Range excludes the upper bound, so this gives 0 or 1 with equal
                    // chance.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        bullet.transform.position = primaryBulletPose.transform.position;
                        gunFireBeam.transform.position = primaryBulletPose.transform.position;
                    }
                    else
                    {
                        bullet.transform.position = secondaryBulletPose.transform.position;
                        gunFireBeam.transform.position = secondaryBulletPose.transform.position;
                    }
                }
                else
                {
                    bullet.transform.position = primaryBulletPose.transform.position;
                    gunFireBeam.transform.position = primaryBulletPose.transform.position;
                }
            
                bullet.transform.rotation = gunHand.transform.rotation * bulletRotation;
            }

            // Switches off the beam and light turned on by ActiveGunLights after the short delay.
            Invoke("DisableGunLight", gunLightsDisableDelay);
        }
        else
        {
            ActiveGunLights();
            // The 180 degree Y turn mirrors the bullet for the left-side gun, whose hand carries
            // an extra 180 degrees on Z.
            bulletRotation = Quaternion.Euler(0, 180 , -90f);
            
            if (gunData.isShotGun)
            {
                
                for (int i = 0; i < 3; i++)
                {
                    if(gunData.doubleGun) Debug.Log("Dont Use Double Gun And Double Shotgun to gether its not coded");
                    var bullet = GiveBullet();
                    bullet.transform.position = primaryBulletPose.transform.position;
                    bullet.transform.rotation = gunHand.transform.rotation * bulletRotation;
                    switch (i)
                    {
                        case 0 :
                            bullet.transform.Rotate(0,0,13);
                            break;
                        case 2:
                            bullet.transform.Rotate(0,0,-13);
                            break;
                    }
                }
                
                gunFireBeam.transform.position = primaryBulletPose.transform.position;
            }
            else
            {
                //Side by each other
                var bullet = GiveBullet();
                if (doubleGun)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        bullet.transform.position = primaryBulletPose.transform.position;
                        gunFireBeam.transform.position = primaryBulletPose.transform.position;
                    }
                    else
                    {
                        bullet.transform.position = secondaryBulletPose.transform.position;
                        gunFireBeam.transform.position = secondaryBulletPose.transform.position;
                    }
                }
                else
                {
                    bullet.transform.position = primaryBulletPose.transform.position;
                    gunFireBeam.transform.position = primaryBulletPose.transform.position;
                }
            
                bullet.transform.rotation = gunHand.transform.rotation * bulletRotation;
            }

            Invoke("DisableGunLight", gunLightsDisableDelay);
        }
        
        // Counted once per shot, so a three-bullet shotgun blast uses one unit of capacity.
        shootedBullets++;

        if (gunData.hasAnimation)
        {
            // PlayAnim plays the fire clip, then returns to the before-fire clip after 0.4 s.
            StartCoroutine("PlayAnim");
        }
    }

    private IEnumerator PlayAnim()
    {
        animator.Play(gunData.FireAnimName);
        yield return new WaitForSeconds(0.4f);
        animator.Play(gunData.beforeFireAnimName);
    }

    private IEnumerator ShootLoop()
    {
        // The UI shows capacity minus shots, refreshed before every shot and when the reload
        // starts.
        SetRemainingBulletUI();

        // ShootLoop ends here and hands control to Reload, which starts ShootLoop again once the
        // count is reset.
        if (shootedBullets == capacity)
        {
            StartCoroutine("Reload");
            yield break;
        }

        // Wait per shot: 4 shots per second gives 0.25 s.
        yield return new WaitForSeconds(1 / shootInSecond);
        Shoot();

        // Each pass starts a new coroutine instead of looping, so StopAllCoroutines in OnDisable
        // is what ends the chain.
        StartCoroutine("ShootLoop");
    }

    private void SetRemainingBulletUI()
    {
        if(bulletStatSetter == null) return;
        // For example, capacity 10 with 3 shots fired shows 7.
        bulletStatSetter.SetBulletStat(itsFerri, capacity - shootedBullets);
    }

    private IEnumerator Reload()
    {
        if (!soundIsOff)
        {
            //There is a custom sound for minigun
            if (gunData.customReloadSound)
            {
                // A clip on the gun data replaces the shared reload sound.
                audioSource.PlayOneShot(gunData.customReloadSound);
            }
            //There is no custom sound so play the regular reload sound
            else
            {
                AudioManager.current.Play("Reload", this, true, false);
            }
        }
        
        reloadBar.gameObject.SetActive(true);
        // 360 divided by the delay: a 2 second reload fills at 180 per second, reaching 360 when
        // the wait ends.
        reloadBar.fillingSpeed = 360f / reloadDelay;
        yield return new WaitForSeconds(reloadDelay);
        // The count is reset only after the full delay, so no shots are fired during a reload.
        shootedBullets = 0;
        StartCoroutine("ShootLoop");
    }

    private void SetGunRotation()
    {
        // Uses the same side choice as Shoot, so the hand points at the enemy that would be shot.
        var targetEnemy = itsFerri ? targeter.rightSideClosestEnemy : targeter.leftSideClosestEnemy;
        
        if (targetEnemy == null)
        {
            // With no target, the hand returns to zero rotation.
            gunHand.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            return;
        }

        // This is the vector from this object to the enemy on the XY plane; an enemy 3 right and 3
        // up gives atan2(3,3) = 45 degrees.
        var toEnemy = targetEnemy.transform.position;
        toEnemy.z = 0;
        var fireCornerPos = (Vector2)transform.position;
        toEnemy.x -= fireCornerPos.x;
        toEnemy.y -= fireCornerPos.y;

        var angle = Mathf.Atan2(toEnemy.y, toEnemy.x) * Mathf.Rad2Deg;

        if (itsFerri)
        {
            gunHand.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
        else
        {
            // The extra 180 degrees turns the hand's x axis the opposite way for the left-side
            // gun.
            gunHand.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle + 180f));
        }
    }
        
    private void ActiveGunLights()
    {
        // Guns whose data has no fire effect never show the beam or light; DisableGunLight still
        // runs harmlessly.
        if(!gunData.HasFire) return;
        gunFireBeam.SetActive(true);
        gunFireLight.SetActive(true);
    }

    private void DisableGunLight()
    {
        gunFireBeam.SetActive(false);
        gunFireLight.SetActive(false);
    }

    private GameObject GiveRelativeBullet()
    {
        // Maps the bullet type to its shared pool entry; an unmatched type logs and returns null.
        switch (gunData.bulletType)
        {
            case GunData.BulletType.Normal :
                return UniversalPool.current.GiveMeObject(PooledObject.Bullet);
           
            case GunData.BulletType.Explosive :
                return UniversalPool.current.GiveMeObject(PooledObject.ExplosiveBullet);
           
            case GunData.BulletType.Lazer :
                return UniversalPool.current.GiveMeObject(PooledObject.LazerBullet);
            
            case GunData.BulletType.Chaos:
                return   UniversalPool.current.GiveMeObject(PooledObject.Chaos);
            
            case GunData.BulletType.Arrow:
                return   UniversalPool.current.GiveMeObject(PooledObject.Arrow);
            
            default:
                Debug.Log("Nothing to give");
                return null;
        }
    }

}
