/*
 * Tests of the start and the player: walking, looking, footsteps, the intro and the cutscene.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void TheFirstFrameWakesAndStartsEveryScriptThenFramesFollowTheKeys()
    {
        // The cutscene is on before any frame runs; the first frame hides it, MonsterOne and the
        // photo text, locks the cursor and starts MonsterTwo's roam sound.
        Assert.True(On("Cutscene"));
        Run("1");
        Assert.False(On("Cutscene"));
        Assert.False(On("MonsterOne"));
        Assert.False(On("PhotoOneText"));
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1, Printed("MonsterTwo plays MonsterTwoRoam"));
        // Ten frames holding W move the player towards positive z, so walking starts along +z.
        Run("10 W");
        Assert.True(At("Player").z > 0);
    }

    [Fact]
    public void WalkingPushesAlongTheViewUpToMoveSpeedWithGroundDrag()
    {
        // Sixty frames of W bring the speed to 7 with a drag of 5, the drag used on the ground; D
        // then moves the player along +x.
        Run("60 W");
        Rigidbody body = Get<Rigidbody>("Player");
        Assert.True(At("Player").z > 5);
        Assert.Equal(7, body.velocity.magnitude, 3);
        Assert.Equal(5, body.drag);
        Run("30 D");
        Assert.True(At("Player").x > 1);
    }

    [Fact]
    public void DragIsOffAwayFromTheGround()
    {
        // At height 5 the player is off the ground, and a single frame drops the drag to 0.
        Put("Player", 0, 5, 0);
        Run("1");
        Assert.Equal(0, Get<Rigidbody>("Player").drag);
    }

    [Fact]
    public void TheMouseTurnsTheCameraAndTheWalkAndTheHolderFollowsTheHead()
    {
        // Forty-five frames of sideways mouse turn the orientation to face +x, so W then moves
        // only along x; a hundred frames of upward mouse make the camera look straight up.
        Run("45 mouse 1 0");
        Assert.Equal(1, level["Orientation"].transform.forward.x, 3);
        Run("40 W");
        Assert.True(At("Player").x > 3);
        Assert.Equal(0, At("Player").z, 3);
        // After the walk the camera holder sits exactly at CameraPos.
        Assert.Equal(At("CameraPos"), At("CameraHolder"));
        Run("100 mouse 0 1");
        Assert.Equal(1, level["Camera"].transform.forward.y, 3);
    }

    [Fact]
    public void FootstepsLastWhileAnyWalkingKeyIsHeld()
    {
        // FootStep is off with no keys held and on with W; moving from W to D through a frame that
        // holds both keeps it on, and the first frame with no key turns it off.
        Run("1");
        Assert.False(On("FootStep"));
        Run("1 W");
        Assert.True(On("FootStep"));
        Run("1 W D", "1 D");
        Assert.True(On("FootStep"));
        Run("1");
        Assert.False(On("FootStep"));
    }

    [Fact]
    public void SpaceHidesTheIntroAndShowsTheCutscene()
    {
        // After the first frame the intro shows and the cutscene is hidden, and one frame with
        // Space swaps them.
        Run("1");
        Assert.True(On("Intro"));
        Assert.False(On("Cutscene"));
        Run("1 Space");
        Assert.False(On("Intro"));
        Assert.True(On("Cutscene"));
    }
}
