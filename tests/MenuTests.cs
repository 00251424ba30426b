/*
 * Drives the main menu and level-select scenes with script commands and the press and release
 * halves of a click. It checks scene changes, sprite colours, the enemy total and how many ad and
 * store-link lines reach the captured console. Each test opens its scene through the base class,
 * and each test instance has its own output writer, so every count starts at zero.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuActsOnReleaseAndOpensLevels()
    {
        Open("ManuScene");
        Run("click More", "click Rate", "key escape");
        Assert.Equal(1, Count("OpenURL market://search?q="));
        Assert.Equal(1, Count("OpenURL market://details?id="));
        // Escape on the main menu writes one loadAd line, and the release of Play below writes the
        // second.
        Assert.Equal(1, Count("loadAd"));

        GameObject play = Find("Play");
        // Pressing alone greys the button and starts the menu audio but leaves the scene
        // unchanged; only the release restores white and opens LevelsScene.
        Press("Play");
        Assert.Equal(Color.gray, play.GetComponent<SpriteRenderer>().color);
        Assert.True(Find("ManuScene").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("ManuScene", Host.scene);
        Release();
        Assert.Equal(Color.white, play.GetComponent<SpriteRenderer>().color);
        Assert.Equal("LevelsScene", Host.scene);
        Assert.Equal(2, Count("loadAd"));
    }

    [Fact]
    public void LevelSelectOpensUnlockedLevelsWithTheirEnemies()
    {
        // With opl at 2, levels 0 to 2 are white with enabled colliders and levels 3 to 9 are
        // neither.
        Open("LevelsScene", opl: 2);
        for (int n = 0; n < 10; n++)
        {
            GameObject level = Find(n.ToString());
            Assert.Equal(n <= 2, level.GetComponent<SpriteRenderer>().color.Equals(Color.white));
            Assert.Equal(n <= 2, level.GetComponent<BoxCollider>().enabled);
        }
        GameObject bg = Find("LevelsScene/bg"), loading = Find("LevelsScene/loading");
        // Level 3 is locked, so the enemy total stays at the Open default of 6 and the loading
        // screen stays hidden.
        Run("click 3");
        Assert.Equal(6, DeadEnemyCountScritp.totalEnimies);
        Assert.True(bg.activeSelf);
        Assert.False(loading.activeSelf);

        // Level 2 sets 10 enemies, swaps bg for loading and opens Demo 1.
        Run("click 2");
        Assert.Equal(10, DeadEnemyCountScritp.totalEnimies);
        Assert.False(bg.activeSelf);
        Assert.True(loading.activeSelf);
        Assert.Equal("Demo 1", Host.scene);

        // The reloaded scene gets one frame before the click, and level 0 gives a total of 6.
        Run("load LevelsScene", "frames 1", "click 0");
        Assert.Equal(6, DeadEnemyCountScritp.totalEnimies);
    }

    [Fact]
    public void BackAndEscapeReturnToTheMenuWithOneAd()
    {
        Open("LevelsScene");
        Run("click back");
        Assert.Equal("ManuScene", Host.scene);
        // Back and escape each return to the menu, and together they make two loadAd lines.
        Run("load LevelsScene", "frames 1", "key escape");
        Assert.Equal("ManuScene", Host.scene);
        Assert.Equal(2, Count("loadAd"));
    }
}
