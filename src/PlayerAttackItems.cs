/*
 * Grants or levels up the player's attack and support items, and applies percentage upgrades to
 * the guns. Each item method searches the scene for a component of that item's type: if none is
 * found it instantiates the matching prefab, otherwise it calls that component's Upgrade. The
 * three gun methods raise a level counter and add a share of each gun's base values from gunData
 * to its live values, for the guns gathered once in Awake. Most item prefabs are created as
 * children of DisableOnJellyItemsParent, so they share that object's active state.
 */
using UnityEngine;

public class PlayerAttackItems : MonoBehaviour
{
    [Header("~Attack Items~")]
    [SerializeField] private GameObject mineDropper;
    [SerializeField] private GameObject bird;
    [SerializeField] private GameObject molotovDropper;
    [SerializeField] private GameObject hulaHoop;
    [SerializeField] private GameObject spikeThrower;
    [SerializeField] private GameObject ballShooter;
    [SerializeField] private GameObject drone;
    [SerializeField] private GameObject lightningMaker;
    [SerializeField] private GameObject fireTrail;
    [SerializeField] private GameObject bruceThrower;
    [SerializeField] private GameObject devotedDropper;
    [Header("~Support Items~")]
    [SerializeField] private Gun[] guns;
    [SerializeField] private GameObject magnet;
    [SerializeField] private GameObject energyShieled;

    /// <summary>
    /// These count calls to ShootSpeed, ShootDamage and ReloadSpeed, and they keep rising past 6,
    /// where those methods only print.
    /// </summary>
    public int gunSpeedLevel;
    public int gunDamageLevel;
    public int gunReloadSpeedLevel;

    /// <summary>
    /// Each flag is set true by the first matching upgrade and is never cleared here.
    /// </summary>
    public bool hasShootSpeed;
    public bool hasShootDamage;
    public bool hasReloadSpeed;

    [Tooltip("Items that has to be disabled on jell stuck, should be instantiated as child of this gameObject")]
    [SerializeField] private Transform DisableOnJellyItemsParent;

    private void Awake()
    {
        if (DisableOnJellyItemsParent == null)
        {
            Debug.LogWarning("Please Drag DisableOnJellyItem GameObject");
        }
        // FindObjectsOfType returns only active Gun components, so a gun created or enabled after
        // this Awake gets no upgrades from this component.
        guns = FindObjectsOfType<Gun>();
    }

    public void Bird()
    {
        // The local variable shadows the prefab field, so the prefab is reached below through
        // this.bird.
        Bird bird = FindObjectOfType<Bird>();

        if (bird == null)
        {
            // Spawned at the player's position with no parent, so it is not under the jelly
            // parent.
            Instantiate(this.bird, transform.position, Quaternion.identity);
        }
        else
        {
            bird.Upgrade();
        }
    }

    public void Mine()
    {
        MineDropper mineFinder = FindObjectOfType<MineDropper>();

        if (mineFinder == null)
        {
            // The first call creates the dropper under the jelly parent; later calls upgrade
            // whichever instance the scene search returns.
            Instantiate(mineDropper, DisableOnJellyItemsParent);
        }
        else
        {
            mineFinder.Upgrade();
        }
    }

    public void Molotov()
    {
        MolotovDopper GrenadeFinder = FindObjectOfType<MolotovDopper>();

        if (GrenadeFinder == null)
        {
            Instantiate(molotovDropper, DisableOnJellyItemsParent);
        }
        else
        {
            GrenadeFinder.Upgrade();
        }
    }

    public void Spike()
    {
        SpikerThrower SpikeFinder = FindObjectOfType<SpikerThrower>();

        if (SpikeFinder == null)
        {
            Instantiate(spikeThrower, DisableOnJellyItemsParent);
        }
        else
        {
            SpikeFinder.Upgrade();
        }
    }

    public void Ball()
    {
        BallShooter BallFinder = FindObjectOfType<BallShooter>();

        if (BallFinder == null)
        {
            Instantiate(ballShooter, DisableOnJellyItemsParent);
        }
        else
        {
            BallFinder.Upgrade();
        }
    }

    public void Hoop()
    {
        HulaHoop HoopFinder = FindObjectOfType<HulaHoop>();

        if (HoopFinder == null)
        {
            Instantiate(hulaHoop, DisableOnJellyItemsParent);
        }
        else
        {
            HoopFinder.Upgrade();
        }
    }

    public void Drone()
    {
        Drone DroneFinder = FindObjectOfType<Drone>();

        if (DroneFinder == null)
        {
            // Created with no parent at the prefab's own position, so switching off the jelly
            // parent does not affect it.
            Instantiate(drone);
        }
        else
        {
            DroneFinder.Upgrade();
        }
    }

    public void LightningMaker()
    {
        LightningMaker lightningMakerFinder = FindObjectOfType<LightningMaker>();

        if (lightningMakerFinder == null)
        {
            // Also created with no parent, outside the jelly parent.
            Instantiate(lightningMaker);
        }
        else
        {
            lightningMakerFinder.Upgrade();
        }
    }


    public void FireTrail()
    {
        FireTrail fireTrailFinder = FindObjectOfType<FireTrail>();

        if (fireTrailFinder == null)
        {
            Instantiate(fireTrail, DisableOnJellyItemsParent);
        }
        else
        {
            fireTrailFinder.Upgrade();
        }
    }

    public void BruceThrower()
    {
        BruceThrower bruceThrowerFinder = FindObjectOfType<BruceThrower>();

        if (bruceThrowerFinder == null)
        {
            Instantiate(bruceThrower, DisableOnJellyItemsParent);
        }
        else
        {
            bruceThrowerFinder.Upgrade();
        }
    }

    public void DevotedDropper()
    {
        DevotedDropper dropper = FindObjectOfType<DevotedDropper>();

        if (dropper == null)
        {
            Instantiate(devotedDropper, DisableOnJellyItemsParent);
        }
        else
        {
            dropper.Upgrade();
        }
    }

    public void EnergyShieldMaker()
    {
        EnergyShield energyShieldFinder = FindObjectOfType<EnergyShield>();
        if (energyShieldFinder == null)
        {
            Instantiate(energyShieled, DisableOnJellyItemsParent);
        }
        else
        {
            energyShieldFinder.Upgrade();

        }
    }
    public void MagnetFunction()
    {
        Magnet finder = FindObjectOfType<Magnet>();
        if (finder == null)
        {
            // Created with no parent, unlike the energy shield above.
            Instantiate(magnet);

        }
        else
        {
            finder.Upgrade();
        }
    }

    /// <summary>
    /// Levels 1 to 5 each add 10% of the gun's base ShootInSecond, level 6 adds 50% at once, and
    /// later calls only print. With a base of 4 and a gun starting at 4, each of the five levels
    /// adds 0.4 to reach 6.0, and level 6 adds 2.0 to reach 8.0.
    /// </summary>
    public void ShootSpeed()
    {
        if (!hasShootSpeed)
        {
            hasShootSpeed = true;
        }
        gunSpeedLevel++;

        if (gunSpeedLevel <= 5)
        {
            foreach (Gun gun in guns)
            {
                float speedToAdd = (gun.gunData.ShootInSecond * 10f / 100f);
                gun.shootInSecond = gun.shootInSecond + speedToAdd;
            }
        }
        else if (gunSpeedLevel == 6)
        {
            foreach (Gun gun in guns)
            {
                float speedToAdd = (gun.gunData.ShootInSecond * 10f / 100f) * 5f;
                gun.shootInSecond = gun.shootInSecond + speedToAdd;
            }
        }
        else
        {
            print("Gun speed maximised");
        }
    }

    /// <summary>
    /// Follows the same 10% and 50% schedule as ShootSpeed on gunData.Damage, and calls
    /// UpdatePooledBulletsDamageValue on each gun right after its damage changes.
    /// </summary>
    public void ShootDamage()
    {
        if (!hasShootDamage)
        {
            hasShootDamage = true;
        }
        gunDamageLevel++;

        if (gunDamageLevel <= 5)
        {
            foreach (Gun gun in guns)
            {
                float damageToAdd = (gun.gunData.Damage * 10f / 100f);
                gun.damage = gun.damage + damageToAdd;
                gun.UpdatePooledBulletsDamageValue();
            }
        }
        else if (gunDamageLevel == 6)
        {
            foreach (Gun gun in guns)
            {
                float damageToAdd = (gun.gunData.Damage * 10f / 100f) * 5f;
                gun.damage = gun.damage + damageToAdd;
                gun.UpdatePooledBulletsDamageValue();
            }
        }
        else
        {
            print("Gun Damage maximised");
        }

        // Runs on every call, including calls past the cap.
        UpgradeEventSystem.current.OnEventOver();
    }


    /// <summary>
    /// Subtracts from reloadDelay on the same schedule, based on gunData.ReloadDuration. With a
    /// duration of 2 and a delay starting at 2, five levels each remove 0.2 to reach 1.0, and level
    /// 6 removes 1.0 more to reach 0.
    /// </summary>
    public void ReloadSpeed()
    {
        if (!hasReloadSpeed)
        {
            hasReloadSpeed = true;
        }
        gunReloadSpeedLevel++;

        if (gunReloadSpeedLevel <= 5)
        {
            foreach (Gun gun in guns)
            {
                float reloadSpeedToRemove = (gun.gunData.ReloadDuration * 10f / 100f);
                gun.reloadDelay = gun.reloadDelay - reloadSpeedToRemove;
            }
        }
        else if (gunReloadSpeedLevel == 6)
        {
            foreach (Gun gun in guns)
            {
                float reloadSpeedToRemove = (gun.gunData.ReloadDuration * 10f / 100f) * 5f;
                gun.reloadDelay = gun.reloadDelay - reloadSpeedToRemove;
            }
        }
        else
        {
            print("Gun reload Delay maximised");
        }
    }
}
