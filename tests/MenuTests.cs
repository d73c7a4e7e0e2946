using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void StartUpPlaysTheIntroThenLoadsTheMainMenu()
    {
        Load(0);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Assert.True(Object.FindObjectOfType<UnityEngine.Video.VideoPlayer>().isPlaying);
        Run("wait 10");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
