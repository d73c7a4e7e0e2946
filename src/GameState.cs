/// <summary>
/// Phases of a run, set through GameFlow.ChangeGameState.
/// </summary>
public enum GameState
{
    EnemyAttacking,
    BossTime,
    BossDeath,
    LevelTransition
}
