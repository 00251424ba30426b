/*
 * Runs the Demo 1 level through GameManager and PlayerMovement2 calls, key and click commands and
 * frame steps. It asserts which panels and cameras are active, the shared GAMEStates, enemy and
 * health statics, and the player's position and yaw. Moving treats the player's FPSInputController
 * enabled flag as whether the player can move. Each test opens Demo 1 afresh, so the statics start
 * from the base class defaults.
 */
using UnityEngine;
using Xunit;

public class PanelAndMoveTests : GameTest
{
    static bool Moving() { return Find("Player").GetComponent<FPSInputController>().enabled; }

    [Fact]
    public void PauseAndResumeMoveOnlyWhileSitting()
    {
        Open("Demo 1");
        // Pausing hides the button bar, shows the pause panel, mutes the listener and stops
        // movement, and resuming undoes all four.
        Run("call GameManager ispause true", "frames 1");
        Assert.False(Find("butttons").activeSelf);
        Assert.True(Find("pause").activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Moving());
        Run("call GameManager ispause false", "frames 1");
        Assert.True(Find("butttons").activeSelf);
        Assert.False(Find("pause").activeSelf);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Moving());

        // Resuming while sitting must leave movement off.
        Run("call GameManager issit", "call GameManager ispause true", "call GameManager ispause false");
        Assert.False(Moving());
    }

    [Fact]
    public void ExitPanelResumesOnlyWithNoOtherPanelOpen()
    {
        Open("Demo 1");
        // The first escape opens exit, hides allmanus and sets pause active, and the second escape
        // reverses all three.
        Run("key escape");
        Assert.True(Find("exit").activeSelf);
        Assert.False(Find("allmanus").activeSelf);
        Assert.True(GAMEStates.ispauseActive);
        Run("key escape");
        Assert.False(Find("exit").activeSelf);
        Assert.True(Find("allmanus").activeSelf);
        Assert.False(GAMEStates.ispauseActive);

        // With the pause panel open, toggling exit on and off closes exit but leaves pause active.
        Run("call GameManager ispause true", "call GameManager isexit", "call GameManager isexit");
        Assert.False(Find("exit").activeSelf);
        Assert.True(GAMEStates.ispauseActive);
    }

    [Fact]
    public void SitAndStandToggle()
    {
        Open("Demo 1");
        // issit toggles: the first call hides the sit buttons, sets issita and stops movement, and
        // the second call restores them.
        Run("call GameManager issit");
        Assert.False(Find("sitbutttons").activeSelf);
        Assert.True(GAMEStates.issita);
        Assert.False(Moving());
        Run("call GameManager issit");
        Assert.True(Find("sitbutttons").activeSelf);
        Assert.False(GAMEStates.issita);
        Assert.True(Moving());
    }

    [Fact]
    public void ResetClearsTheLevelsStatics()
    {
        // Enemies, kills and health get non-default values so the reset has something to clear.
        Open("Demo 1", enemies: 20);
        DeadEnemyCountScritp.deadEnemy = 3;
        PlayerHealthScript.playerhealth = 40;
        // After sit and pause, reset clears both flags, missiles and kills, restores health to 200
        // and shows loading.
        Run("call GameManager issit", "call GameManager ispause true", "call GameManager resetvalue");
        Assert.False(GAMEStates.ispauseActive || GAMEStates.issita);
        Assert.Equal(0, GAMEStates.missiles + DeadEnemyCountScritp.deadEnemy);
        Assert.Equal(200, PlayerHealthScript.playerhealth);
        Assert.True(Find("loading").activeSelf);
    }

    [Fact]
    public void MovesWalkToTheCoverAndPlaceThePlayerAboveIt()
    {
        Open("Demo 1");
        // The press on the soldier's head is held through the walk, and its later release must not
        // count a kill.
        Press("soldier1/head");
        // LeftButton hides movebuttons, both cameras and movement, and shows walkgroup with the
        // walker at yaw 0.
        Run("call PlayerMovement2 LeftButton");
        Assert.False(Find("movebuttons").activeSelf || Find("ncam").activeSelf || Find("gcam").activeSelf || Moving());
        Assert.True(Find("walkgroup").activeSelf);
        Assert.Equal(0, Find("walker").transform.localEulerAngles.y);
        // After 31 frames the walk is over and the player stands at (-6, 2, -5) with movement back
        // on.
        Run("frames 31");
        Assert.False(Find("walkgroup").activeSelf);
        Assert.True(Find("movebuttons").activeSelf && Find("ncam").activeSelf && Find("gcam").activeSelf && Moving());
        Assert.True(new Vector3(-6, 2, -5) == Find("Player").transform.position);
        Release();
        Assert.Equal(0, DeadEnemyCountScritp.deadEnemy);

        // RightButton turns the walker to 180, and after 61 frames the player is at (6, 2, -5).
        Run("call PlayerMovement2 RightButton");
        Assert.Equal(180, Find("walker").transform.localEulerAngles.y);
        Run("frames 61");
        Assert.True(new Vector3(6, 2, -5) == Find("Player").transform.position);
    }

    [Fact]
    public void LeftWalksTheSoldierOutAndRightOnlyShowsItsCamera()
    {
        Open("Demo 1");
        // Right shows only the soldier camera and leaves soljer at (0, 0, -5); left turns it to
        // 270 and moves x to -1 within three decimals after 9 frames.
        Run("click right", "frames 9");
        Assert.False(Find("ncam").activeSelf || Find("gcam").activeSelf);
        Assert.True(Find("soljercam").activeSelf);
        Assert.Equal(new Vector3(0, 0, -5), Find("soljer").transform.position);
        Run("click left", "frames 9");
        Assert.Equal(270, Find("soljer").transform.localEulerAngles.y);
        Assert.Equal(-1, Find("soljer").transform.position.x, 3);
    }

    [Theory]
    [InlineData(150, 100)]
    [InlineData(300, 20)]
    [InlineData(10, 20)]
    [InlineData(60, 60)]
    public void PlayerYawStaysWithin20To100(float turn, float yaw)
    {
        Open("Demo 1");
        Run("turn Player " + turn, "frames 1");
        Assert.Equal(yaw, Find("Player").transform.localEulerAngles.y);
    }

    [Fact]
    public void LookatFacesOneOfItsTargets()
    {
        Open("Demo 1");
        // Any of the three yaws is accepted.
        Assert.Contains(Find("lookat").transform.localEulerAngles.y, new float[] { 90, 0, 270 });
    }
}
