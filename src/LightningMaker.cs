/// <summary>
/// Upgradable item that strikes random untargeted enemies with pooled lightnings; a lightning
/// moves itself onto its enemy when enabled.
/// </summary>
public class LightningMaker : ItemThrower
{
    // Level 1 strikes once every 4 seconds; level 6 strikes three times every 2 seconds.
    protected override float[] Delays => new[] { 4f, 3.5f, 3.5f, 3f, 2.5f, 2f };

    protected override int[] Counts => new[] { 1, 1, 2, 2, 3, 3 };

    protected override PooledObject Projectile => PooledObject.Lightning;

    protected override bool NeedsUntargetedEnemy => true;

    protected override bool PlacedAtItem => false;
}
