/*
 * Plays Demo 1 through console commands of the form Program.Run accepts and checks the game's
 * static counters and the objects that Find returns. Each test opens the scene through GameTest's
 * Open, in two tests twice, then advances it by frames, clicks and method calls. The frame counts
 * rest on the stub engine's fixed 0.02 s step, which makes 50 frames a second. The positions come
 * from the layout that Scenes builds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    [Fact]
    public void SoldiersTakeCoverFaceThePlayerAndHurtHimOnlyStanding()
    {
        Open("Demo 1");
        GameObject soldier = Find("soldier1");
        Run("frames 10");
        // soldier1 starts at z = 30 and walks toward its cover at z = 34, so after 10 frames it is
        // under way but short of it.
        Assert.InRange(soldier.transform.position.z, 30.5f, 33f);
        Run("frames 60");
        Vector3 d = Find("Player").transform.position - soldier.transform.position;
        Assert.Equal("combat", soldier.GetComponent<Animator>().runtimeAnimatorController.name);
        // With the player at (0, 0, -5) and the soldier near (4, 0, 34), dx = -4 and dz is about
        // -39, so Atan2 gives about -174.1 degrees; adding 360 gives about 185.9, which matches
        // the 0 to 360 range of localEulerAngles.
        Assert.Equal(Math.Atan2(d.x, d.z) * 180 / Math.PI + 360, soldier.transform.localEulerAngles.y, 3);
        Assert.True(Find("soldier1/gun").GetComponent<AudioSource>().isPlaying);
        // issita is still false, so every shot plays its sound without taking health.
        Assert.Equal(200, PlayerHealthScript.playerhealth);

        Run("call GameManager issit", "frames 50");
        Assert.True(GAMEStates.issita);
        // 200 - 140 = 60 is six hits of 10.
        Assert.Equal(140, PlayerHealthScript.playerhealth);
    }

    [Fact]
    public void PausedSoldiersNeitherMoveNorFire()
    {
        Open("Demo 1");
        GAMEStates.issita = true;
        Run("frames 30", "call GameManager ispause true", "frames 100");
        Assert.Equal(200, PlayerHealthScript.playerhealth);
        Vector3 at = Find("soldier1").transform.position;
        Run("call GameManager ispause false", "frames 60");
        Assert.Equal(at, Find("soldier1").transform.position);
        Assert.Equal(140, PlayerHealthScript.playerhealth);
    }

    [Fact]
    public void HealthShowsHalvedAndFailsAtZero()
    {
        Open("Demo 1");
        TextMesh health = Find("healthtext").GetComponent<TextMesh>();
        PlayerHealthScript.playerhealth = 30;
        Run("frames 1");
        // The display shows half of playerhealth: 30 reads "15", and 10 reads "5" in red.
        Assert.Equal("15", health.text);
        Assert.Equal(Color.white, health.color);
        PlayerHealthScript.playerhealth = 10;
        Run("frames 1");
        Assert.Equal("5", health.text);
        Assert.Equal(Color.red, health.color);
        PlayerHealthScript.playerhealth = -10;
        Run("frames 1");
        Assert.Equal("0", health.text);
        Run("frames 9");
        // Pause comes on in the eleventh frame after health drops to -10, and the failed panel
        // shows ten frames after that.
        Assert.False(GAMEStates.ispauseActive);
        Run("frames 1");
        Assert.True(GAMEStates.ispauseActive);
        Run("frames 9");
        Assert.False(Find("failed").activeSelf);
        Run("frames 1");
        Assert.True(Find("failed").activeSelf);
    }

    [Fact]
    public void BodyAndLegHitsWearPowerDownUntilOneDeath()
    {
        Open("Demo 1");
        EnemyHealthScript enemy = Find("soldier1/health").GetComponent<EnemyHealthScript>();
        SpriteRenderer bar = Find("soldier1/health/bar-2").GetComponent<SpriteRenderer>();
        Run("click soldier1/body");
        // A body hit moves the bar by two sprites and a leg hit by one: 0 to 2, then 3, then 5.
        Assert.Same(enemy.enemypower[2], bar.sprite);
        Run("click soldier1/legs");
        Assert.Same(enemy.enemypower[3], bar.sprite);
        Run("click soldier1/body");
        Assert.Same(enemy.enemypower[5], bar.sprite);
        Assert.Equal(0, DeadEnemyCountScritp.deadEnemy);

        Run("click soldier1/body");
        Assert.Equal(1, DeadEnemyCountScritp.deadEnemy);
        Assert.False(bar.gameObject.activeSelf);
        Assert.False(Find("soldier1/health/Reference").activeSelf);
        Assert.False(Find("soldier1/meshbody").activeSelf);
        Assert.True(Find("soldier1/ragdoll").activeSelf);
        Assert.Equal("dead", enemy.audio.clip.name);
        Assert.True(enemy.audio.isPlaying);
        // A click on a dead soldier adds no second death, and the soldier is removed between 88
        // and 98 frames later.
        Run("click soldier1/body", "frames 88");
        Assert.Equal(1, DeadEnemyCountScritp.deadEnemy);
        Assert.NotNull(Find("soldier1"));
        Run("frames 10");
        Assert.Null(Find("soldier1"));
    }

    [Fact]
    public void HeadShotKillsButNotWhilePausedOrAfterOngamecomplete()
    {
        Open("Demo 1");
        // GunHanddle ignores the mouse while paused, so this click arms nothing.
        Run("call GameManager ispause true", "click soldier1/head", "call GameManager ispause false");
        Press("soldier1/head");
        // Ongamecomplete drops the armed press, so the release fires nothing and the health object
        // stays hidden.
        Run("call Player Ongamecomplete");
        Release();
        Assert.False(Find("soldier1/health").activeSelf);

        Run("click soldier1/head");
        Assert.Equal(1, DeadEnemyCountScritp.deadEnemy);
        Assert.Equal("headdead", Find("soldier1/health").GetComponent<AudioSource>().clip.name);
        Assert.True(Find("soldier1/ragdoll").activeSelf);
    }

    [Fact]
    public void KillingEveryEnemyCompletesAndUnlocksOnlyTheHighestLevel()
    {
        Open("Demo 1", opl: 0);
        // Each head click kills one soldier with one hit and takes two frames.
        for (int n = 1; n <= 6; n++) Run("click soldier" + n + "/head");
        Run("frames 15");
        // The complete panel shows between 16 and 25 frames after the last kill.
        Assert.False(Find("complete").activeSelf);
        Run("frames 10");
        Assert.True(Find("complete").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("opl"));

        Open("Demo 1", opl: 2);
        DeadEnemyCountScritp.deadEnemy = 6;
        Run("frames 25");
        Assert.True(Find("complete").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("opl"));
    }

    [Theory]
    [InlineData(14, "0")]
    [InlineData(16, "1")]
    [InlineData(20, "2")]
    public void LargerLevelsGiveMissiles(int enemies, string missiles)
    {
        // Level n has 6 + 2n enemies, so 14, 16 and 20 are levels 4, 5 and 7.
        Open("Demo 1", enemies: enemies);
        Assert.Equal(missiles, Find("mi").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void AirStrikeSpendsOneMissilePerSoldier()
    {
        Open("Demo 1", enemies: 20);
        Run("click airfire", "frames 13");
        // Two missiles strike soldiers 1 and 2 and leave soldier 3 alone.
        Assert.Equal(2, DeadEnemyCountScritp.deadEnemy);
        Assert.True(Find("soldier2/ArtilleryStrike").activeSelf);
        Assert.False(Find("soldier3/ArtilleryStrike").activeSelf);
        Assert.False(Find("group1/meshbody").activeSelf);
        Run("frames 15");
        Assert.Null(Find("soldier1"));
        Assert.NotNull(Find("soldier3"));
        Assert.Equal("0", Find("mi").GetComponent<TextMesh>().text);
        Run("click airfire");
        // With no missiles left, this 20-enemy level spawns no notice.
        Assert.Null(Find("notice(Clone)"));

        // A soldier already struck spends no second missile.
        Open("Demo 1", enemies: 20);
        // Nineteen head kills leave one soldier alive, and the second strike on it spends nothing.
        for (int n = 1; n < 20; n++) Run("click soldier" + n + "/head");
        Run("click airfire", "frames 5", "click airfire");
        Assert.Equal(1, GAMEStates.missiles);
    }

    [Fact]
    public void WithoutMissilesSmallLevelsShowTheNoticeForOneSecond()
    {
        Open("Demo 1");
        Run("click airfire");
        // The notice is cloned six times on this six-soldier level, and it lasts 50 frames, one
        // second at 0.02 s a frame.
        Assert.Equal(6, Host.objects.Count(o => o.name == "notice(Clone)"));
        Run("frames 40");
        Assert.NotNull(Find("notice(Clone)"));
        Run("frames 10");
        Assert.Null(Find("notice(Clone)"));
    }
}
