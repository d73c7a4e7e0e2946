/// <summary>
/// Scene 2, GamePlay: the objects the game's scene holds, composed in code.
/// </summary>
public static class GamePlayScene
{
    public static void Build()
    {
        RunWorld.Compose(false, out _);
    }
}
