/*
 * Asset holding one gun's look, combat stats, bullet spawn and grab points, sounds, animation
 * names, left-hand placement and shop prices. Two setters write new grab-point and bullet-spawn
 * positions directly onto the asset, so every holder of this GunData sees the change.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="gunData",menuName ="GunData")]
public class GunData : ScriptableObject
{
    public Sprite LeftHandSprite;
    public float lefthandLenght;
    public Sprite GunSprite;

    [Header("Properties")]
    public float Damage;

    /// <summary>
    /// bossDamage comes paired with the bossCustomDamage flag and is kept separate from the general
    /// Damage value.
    /// </summary>
    public bool bossCustomDamage;
    public float bossDamage;

    public float Capacity;
    public float ReloadDuration;
    public float ShootInSecond;
    [Header("Bullet type")]
    public BulletType bulletType;

    public bool isShotGun;
    [Space]
    public Vector2 PrimaryBulletInstantiatePos;
    public Vector2 grabPointPos;

    [Header("Double Gun")]
    public bool doubleGun;

    /// <summary>
    /// This second spawn point sits under the Double Gun header next to doubleGun.
    /// </summary>
    public Vector2 SecondaryBulletInstantiatePos;

    [Space]

    [Header("Sound")]
    public AudioClip shootSound;
    public AudioClip customReloadSound;

    [Header("Animation")]
    public bool hasAnimation;

    public string FireAnimName;
    public string beforeFireAnimName;

    public string ID;

    public Vector3 rightHandPos;

    public Sprite GunPreviewSprite;

    [Header("LeftHand")]
    public Sprite leftHandShopSprite;
    public Vector2 leftHandPos;
    public float leftHandrotate;
    public Vector2 leftHandScale;

    /// <summary>
    /// HasFire starts as true on newly created assets.
    /// </summary>
    public bool HasFire = true;

    [Header("Shop")]
    public int priceInCoin = 1000;
    public int priceInToman = 1000;

    /// <summary>
    /// Because the enum is nested, code outside this class refers to it as GunData.BulletType.
    /// </summary>
    public enum BulletType
    {
        Normal,
        Explosive,
        Lazer,
        Chaos,
        Arrow
    }

    /// <summary>
    /// Writes straight into the ScriptableObject's field; in the editor, changes made to an asset
    /// at play time stay on the asset after play stops.
    /// </summary>
    public void SaveCurrentGrabPoint(Vector2 point)
    {
        grabPointPos = point;
    }

    /// <summary>
    /// Both positions are always replaced together, so a caller that wants to change only one must
    /// pass the current value of the other.
    /// </summary>
    public void SaveCurrentBulletPoses(Vector2 primary, Vector2 secondary)
    {
        PrimaryBulletInstantiatePos = primary;
        SecondaryBulletInstantiatePos = secondary;
    }
}
