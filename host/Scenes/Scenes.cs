using UnityEngine.SceneManagement;

/// <summary>
/// The build's scene list: index and name as src/ loads them, each with the builder that composes it.
/// </summary>
public static class Scenes
{
    public static void RegisterAll()
    {
        SceneManager.RegisterScene(0, "Intro", IntroScene.Build);
        SceneManager.RegisterScene(1, "MainMenu", MainMenuScene.Build);
        SceneManager.RegisterScene(2, "GamePlay", GamePlayScene.Build);
        SceneManager.RegisterScene(3, "Tutorial", TutorialScene.Build);
        SceneManager.RegisterScene(4, "Tools", ToolsScene.Build);
    }
}
