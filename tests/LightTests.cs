/*
 * Tests of the anxiety timer, the lamps that answer it and the light companion.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LightTests : Play
{
    /// <summary>
    /// Each read fetches the timer component from the AnxietyTimer object again.
    /// </summary>
    private AnxietyTimer Timer => Get<AnxietyTimer>("AnxietyTimer");

    /// <summary>
    /// Joins the names of all stage flags that are set, so "" means no stage and a result such as
    /// "R1R2" would mean two at once; the tests expect a single name or none.
    /// </summary>
    private string Stage()
    {
        return (Timer.OnR1Timer ? "R1" : "") + (Timer.OnR2Timer ? "R2" : "") + (Timer.OnR3Timer ? "R3" : "") + (Timer.AnxiousTimer ? "Anxious" : "");
    }

    [Fact]
    public void TheAnxietyTimerCountsDownAndRaisesOneStageAtATime()
    {
        // The meter falls one per frame, so ten frames leave it at 4990 with no stage raised yet.
        Run("10");
        Assert.Equal(4990, Timer.AnxietyMeter);
        Assert.Equal("", Stage());
        // Each start sits one above a stage's threshold, so the first frame raises no stage and
        // the second raises only that stage; getting one name back also shows the earlier flag was
        // cleared.
        foreach ((int start, string stage) in new[] { (4001, "R1"), (2501, "R2"), (1001, "R3"), (501, "Anxious") })
        {
            Timer.AnxietyMeter = start;
            Run("1");
            Assert.Equal("", Stage());
            Run("1");
            Assert.Equal(stage, Stage());
        }
        // At zero the meter stays at zero rather than going negative, and every stage flag is off.
        Timer.AnxietyMeter = 0;
        Run("1");
        Assert.Equal(0, Timer.AnxietyMeter);
        Assert.Equal("", Stage());
    }

    [Fact]
    public void EachLampLightsInTheFirstStageAndGoesDarkNearItsCreature()
    {
        Put("Player", 0, 1, 12);
        Run("1");
        Assert.False(On("LampOneLight"));
        // 3000 lies below the R1 start of 4000 and above the R2 start of 2500, so one frame
        // reaches R1 and all three lamps light.
        Timer.AnxietyMeter = 3000;
        Run("1");
        Assert.True(On("LampOneLight"));
        Assert.True(On("LampTwoLight"));
        Assert.True(On("LampThreeLight"));
        // Each creature is put beside its own lamp, and two frames switch those lamps off; moving
        // MonsterTwo far away lets LampTwo light again.
        Put("MonsterTwo", -20, 1, 26);
        Put("MonsterThree", 20, 1, 26);
        Run("2");
        Assert.False(On("LampTwoLight"));
        Assert.False(On("LampThreeLight"));
        Put("MonsterTwo", 60, 1, 60);
        Run("2");
        Assert.True(On("LampTwoLight"));
    }

    [Fact]
    public void TheStageSetsHowNearThePlayerMustBe()
    {
        // 2000 falls in R2, and three frames let LampOne enter OnR2, yet at z -10 its light stays
        // off while z 0 is near enough.
        Put("Player", 0, 1, -10);
        Timer.AnxietyMeter = 2000;
        Run("3");
        Assert.Equal(PartOneLamp.StateEnum.OnR2, Get<PartOneLamp>("LampOne").state);
        Assert.False(On("LampOneLight"));
        Put("Player", 0, 1, 0);
        Run("1");
        Assert.True(On("LampOneLight"));
    }

    [Fact]
    public void LampsFlickerWithTheirSoundWhenAnxious()
    {
        Put("Player", 0, 1, 10);
        // The meter is stepped through 2000, 900 and 400, one frame each, so R2, R3 and then
        // Anxious are raised in turn.
        foreach (int meter in new[] { 2000, 900, 400 })
        {
            Timer.AnxietyMeter = meter;
            Run("1");
        }
        // The flicker sound prints once, the light then switches every fifteen frames, and within
        // the next 110 frames the sound plays a second time.
        Run("5");
        Assert.Equal(1, Printed("LampOne plays LampOneFlicker"));
        Assert.True(On("LampOneLight"));
        Run("15");
        Assert.False(On("LampOneLight"));
        Run("15");
        Assert.True(On("LampOneLight"));
        Run("15");
        Assert.False(On("LampOneLight"));
        Run("110");
        Assert.Equal(2, Printed("LampOne plays LampOneFlicker"));
    }

    [Fact]
    public void TheOrbRoamsBesideThePlayerAndLeadsToANearPhotoUntilItIsTaken()
    {
        // The orb carries both the companion script and a NavMeshAgent, whose speed shows which
        // mode the orb is in.
        LightCompanion orb = Get<LightCompanion>("LightOrb");
        NavMeshAgent agent = Get<NavMeshAgent>("LightOrb");
        // After 100 frames the orb follows within one unit of the player at speed 1; moving the
        // player to z -10 raises the speed to 5 within one frame.
        Run("100");
        Assert.Equal(LightCompanion.StateEnum.Follow, orb.state);
        Assert.Equal(1, agent.speed);
        Assert.True(Vector3.Distance(At("LightOrb"), At("Player")) < 1);
        Put("Player", 0, 1, -10);
        Run("1");
        Assert.Equal(5, agent.speed);
        // From z 5 the orb finds photo one and, after 200 frames, sits on its image at speed 7;
        // taking the photo sends it back to Follow.
        Put("Player", 0, 1, 5);
        Run("200");
        Assert.Equal(LightCompanion.StateEnum.FoundMemoryOne, orb.state);
        Assert.Equal(7, agent.speed);
        Assert.True(Vector3.Distance(At("LightOrb"), At("PhotoOneImage")) < 0.01f);
        PickUpPhotoOne();
        Run("1");
        Assert.Equal(LightCompanion.StateEnum.Follow, orb.state);
    }
}
