/// <summary>
/// The objects UniversalPool hands out, in the order of its prefab fields.
/// </summary>
public enum PooledObject
{
    Bullet,
    LazerBullet,
    ExplosiveBullet,
    Chaos,
    Arrow,
    Coin,
    Baby,
    LostBaby,
    HugZombie,
    RichZombie,
    ThinZombie,
    JellZombie,
    DiveZombie,
    GerdZombie,
    BirdZombie,
    ThugZombie,
    SheepZombie,
    SmokeZombie,
    ScooterZombie,
    Molotov,
    Egg,
    Spike,
    Ball,
    Mine,
    Missile,
    Lightning,
    Bruce,
    Devoted,
    ExplotionObject
}
