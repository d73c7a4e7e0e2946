/*
 * Exercises the menu side: the intro leading to the main menu, the main menu's panels and buttons,
 * and the music and sound switches kept in PlayerPrefs. It also checks saved progress across a
 * restart and every sound name the source code uses. Tests load a scene, drive it with Run command
 * strings and Restart, then check scenes, audio sources, prefs and the save file.
 * SoundNamesInSource scans the src folder, so new sound calls are covered without editing the
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void StartUpPlaysTheIntroThenLoadsTheMainMenu()
    {
        Load(0);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        // The intro video must be playing on load and must hand over to MainMenu within ten
        // seconds.
        Assert.True(UnityEngine.Object.FindObjectOfType<UnityEngine.Video.VideoPlayer>().isPlaying);
        Run("wait 10");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainMenuOpensItsPanelsPlaysTheTutorialFirstAndExitQuits()
    {
        Load(1);
        Run("click Setting");
        Assert.NotNull(Find("Settings/Music"));
        Assert.Null(Find("MainMenu/Play"));
        Run("click SettingBack");
        Assert.NotNull(Find("MainMenu/Play"));
        // Hidden mid-entrance, the panel still comes back to its place.
        Run("wait 1.5");
        Assert.Equal(0f, Find("MainMenu").transform.position.y);
        Run("click Shop");
        Assert.NotNull(Find("Shop/Next"));
        // Without the Tutorial pref, Play opens the Tutorial scene; once it is set to 1, Play goes
        // straight to GamePlay.
        Run("click ShopBack", "click Play", "wait 0.1");
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);

        PlayerPrefs.SetInt("Tutorial", 1);
        Restart(1);
        Run("click Play", "wait 0.1");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);

        Restart(1);
        // Clicking Exit quits: Execute returns false and HasQuit is set.
        Assert.False(Commands.Execute("click Exit"));
        Assert.True(Commands.HasQuit);
    }

    [Fact]
    public void SettingsSwitchMusicAndSoundKeepTheChoiceAndOpenTheSite()
    {
        Load(1);
        Run("wait 0.1");
        Assert.True(Source(Shared.Music).isPlaying);
        Run("click Setting", "click Music", "click Sound");
        // Music stops the music source, while Sound mutes effects such as Coin but not the music
        // source, and both check marks hide. Each pref stores 1 for off, and a restart keeps it.
        Assert.False(Source(Shared.Music).isPlaying);
        Assert.True(Source("Coin").mute);
        Assert.False(Source(Shared.Music).mute);
        Assert.False(Check("Music").enabled || Check("Sound").enabled);

        Restart(1);
        Run("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.False(Source(Shared.Music).isPlaying);
        Run("click Setting");
        Assert.False(Check("Music").enabled || Check("Sound").enabled);
        // Pressing both again restores them and stores 0 in each pref.
        Run("click Music", "click Sound");
        Assert.True(Source(Shared.Music).isPlaying);
        Assert.False(Source("Coin").mute);
        Assert.True(Check("Music").enabled && Check("Sound").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));

        Assert.Contains("[log] OpenURL " + MainMenuScene.SiteAddress, Run("click Site"));
    }

    [Fact]
    public void SavedProgressSurvivesARestartInTheEncodedFileAndAFirstStartAddsTheDefaultGuns()
    {
        Load(1);
        var data = PlayerData.current;
        // A first start owns exactly the two default guns, in this order.
        Assert.Equal(new[] { "FeriColt", "MiniFeriPistol" }, data.boughtGunsIds);
        data.boughtGunsIds.Add("MiniFeriBow");
        data.miniFeriGun = Guns.MiniFeri[2];
        data.AddCoinAndSave(120);
        PlayerPrefs.SetInt("Tutorial", 1);
        Run("click Play", "wait 0.5");
        // A checkpoint is saved during play, then the menu is reloaded, so the save holds both the
        // checkpoint and the earlier purchases.
        PlayerData.current.SaveCheckPoint();
        Run("load 1", "wait 0.1");

        Restart(1);
        data = PlayerData.current;
        Assert.Equal(120, data.coins);
        Assert.Equal(new[] { "FeriColt", "MiniFeriPistol", "MiniFeriBow" }, data.boughtGunsIds);
        Assert.Equal("MiniFeriBow", data.miniFeriGun.ID);
        Assert.True(data.hasCheckPoint && !data.checkPointUsed);
        // The save file, inside the data folder, is encoded.
        Assert.DoesNotContain("MiniFeriBow", File.ReadAllText(Path.Combine(dataDir, "SaveFile.json")));
    }

    [Fact]
    public void EveryNamedSoundPlaysAndStopsAndEffectsStaySilentWhileSoundIsOff()
    {
        Load(1);
        Run("wait 0.1", "click Setting", "click Sound", "click SettingBack", "click Shop");
        // With sound off, the shop's Treadmill stays silent while music still plays. With sound
        // back on it plays in the shop and stops on leaving.
        Assert.False(Source("Treadmill").isPlaying);
        Assert.True(Source(Shared.Music).isPlaying);
        Run("click ShopBack", "click Setting", "click Sound", "click SettingBack", "click Shop");
        Assert.True(Source("Treadmill").isPlaying);
        Run("click ShopBack");
        Assert.False(Source("Treadmill").isPlaying);

        var names = SoundNamesInSource();
        Assert.True(names.Length > 25);
        // Each name is played and stopped directly, and the log must never report a name as not
        // found.
        foreach (var name in names)
        {
            AudioManager.current.Play(name);
            Assert.True(Source(name)?.isPlaying == true, name);
            AudioManager.current.Stop(name);
            Assert.False(Source(name).isPlaying, name);
        }
        Assert.DoesNotContain("not found", output.ToString());
    }

    /// <summary>
    /// The check-mark Image under a settings button; it is enabled only while that setting is on.
    /// </summary>
    static Image Check(string button) => Find(button + "/Check").GetComponent<Image>();

    // Every literal name src/ plays or stops, and EnemyMove's "Zombie" + 1..6.
    static string[] SoundNamesInSource()
    {
        // Climbs from the test binaries' folder until a parent holds src, then joins every .cs
        // file directly inside it. The regex captures the quoted name in each literal Play or Stop
        // call, and Distinct drops repeats.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "src"))) dir = dir.Parent;
        var code = string.Concat(Directory.GetFiles(Path.Combine(dir.FullName, "src"), "*.cs").Select(File.ReadAllText));
        return Regex.Matches(code, @"AudioManager\.current\.(?:Play|Stop)\(""(\w+)""")
            .Select(m => m.Groups[1].Value)
            .Concat(Enumerable.Range(1, 6).Select(i => "Zombie" + i))
            .Distinct().ToArray();
    }
}
