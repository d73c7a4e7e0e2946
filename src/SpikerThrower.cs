/// <summary>
/// Upgradable item that throws pooled spikes at the farthest enemy from its own position; with no
/// farthest enemy a spike switches itself off at once.
/// </summary>
public class SpikerThrower : ItemThrower
{
    // Level 1 throws one spike every 2 seconds; level 6 throws three every 1 second.
    protected override float[] Delays => new[] { 2f, 1.8f, 1.8f, 1.5f, 1.2f, 1f };

    protected override int[] Counts => new[] { 1, 1, 2, 2, 3, 3 };

    protected override PooledObject Projectile => PooledObject.Spike;
}
