/*
 * Plays the tutorial scene to its end in 0.1 s steps, at most 1200 of them. Each guide is answered
 * with OK, a stuck player is freed with space, and the first upgrade offered is taken. Every guide
 * text and the name of every object seen are recorded along the way. At the end the test checks
 * that 13 distinct guides appeared, that each enemy kind spawned, that the tutorial flag was saved
 * and that the main menu loaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : HostTest
{
    [Fact]
    public void TheGuidePausesUntilOkShowsEachEnemyTypeThenMarksTheTutorialDoneAndLoadsTheMenu()
    {
        Load(3);
        var guns = Object.FindObjectsOfType<Gun>();
        var guides = new List<string>();
        var seen = new HashSet<string>();
        // The loop ends as soon as the active scene is no longer Tutorial.
        for (int i = 0; i < 1200 && SceneManager.GetActiveScene().name == "Tutorial"; i++)
        {
            // Commands.All() is scanned on every step, so even short-lived spawns are recorded by
            // their clone names.
            foreach (var go in Commands.All()) seen.Add(go.name);
            var guide = Find("Guide");
            if (guide != null)
            {
                string text = Find("Guide/Text").GetComponent<TMPro.TMP_Text>().text;
                guides.Add(text);
                Assert.Equal(0f, Time.timeScale);
                if (guides.Count == 1)
                {
                    // Time stands still until OK; the guns wait for the guide that tells of them.
                    float time = Time.time;
                    Run("wait 1");
                    Assert.Equal(time, Time.time);
                    Assert.All(guns, g => Assert.False(g.enabled));
                }
                Run("click OK");
                Assert.Equal(1f, Time.timeScale);
                // The guns switch on after the OK on the guide that begins "Get close".
                if (text.StartsWith("Get close")) Assert.All(guns, g => Assert.True(g.enabled));
                // Move off the dive zombie's mark and off the gerd line's row.
                if (text.StartsWith("A dive") || text.StartsWith("Watch")) Run("touch 400 400", "drag 400 600", "wait 0.6", "release");
            }
            // A stuck player gets one space press per step until freed.
            if (Refrences.current.player.GetComponent<PlayerStuck>().stucked) Run("press space");
            if (Find("UpgradeMenu") != null) Run("click Item1");
            Run("wait 0.1");
        }
        Assert.Equal(13, guides.Distinct().Count());
        Assert.Subset(seen, new HashSet<string> { "ThinZombie(Clone)", "JellZombie(Clone)", "DiveZombie(Clone)", "GerdZombie(Clone)",
            "HugZombie(Clone)", "RichZombie(Clone)", "BabyBox(Clone)" });
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
