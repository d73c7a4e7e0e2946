/// <summary>
/// Upgradable item that throws pooled bruces at the farthest enemy from its own position; with no
/// farthest enemy a bruce switches itself off at once.
/// </summary>
public class BruceThrower : ItemThrower
{
    // Level 1 throws one bruce every 2.5 seconds; level 6 throws three every 1.2 seconds.
    protected override float[] Delays => new[] { 2.5f, 2.2f, 2.2f, 1.8f, 1.5f, 1.2f };

    protected override int[] Counts => new[] { 1, 1, 2, 2, 3, 3 };

    protected override PooledObject Projectile => PooledObject.Bruce;
}
