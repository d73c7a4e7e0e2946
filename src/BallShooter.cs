/// <summary>
/// Upgradable turret that shoots pooled balls from its own position, each at a random untargeted
/// enemy; a ball indexes the untargeted list without a check, so it waits for one.
/// </summary>
public class BallShooter : ItemThrower
{
    // Level 1 shoots one ball every 2.5 seconds; level 6 shoots four every 1 second.
    protected override float[] Delays => new[] { 2.5f, 2f, 2f, 1.5f, 1.2f, 1f };

    protected override int[] Counts => new[] { 1, 1, 2, 2, 3, 4 };

    protected override PooledObject Projectile => PooledObject.Ball;

    protected override bool NeedsUntargetedEnemy => true;
}
