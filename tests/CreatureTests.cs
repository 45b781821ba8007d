/*
 * Tests of the creatures: the first one's wandering and chase, and the patrols and chases of the
 * second and third.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CreatureTests : Play
{
    [Fact]
    public void TheFirstCreatureWandersNearHome()
    {
        PickUpPhotoOne();
        Put("Player", 0, 1, -60);
        Run("1", "500");
        Assert.Equal(1, Printed("MonsterOne plays MonsterOneRoam"));
        // (16, 1, 32) is where MakeCreature placed MonsterOne.
        Assert.NotEqual(new Vector3(16, 1, 32), At("MonsterOne"));
        Assert.True(Vector3.Distance(At("MonsterOneHome"), At("MonsterOne")) <= 50);
    }

    [Fact]
    public void TheFirstCreatureHeadsHomeFromBeyondItsWanderRange()
    {
        PickUpPhotoOne();
        Put("Player", 0, 1, -60);
        Run("1");
        Put("MonsterOne", 16, 1, 100);
        Run("10");
        // The agent's velocity is the unit direction times speed. Home is straight down z from
        // (16, 1, 100), and MonsterOne's wanderSpeed is 2, so the z velocity is -2.
        Assert.Equal(-2, Get<NavMeshAgent>("MonsterOne").velocity.z, 3);
    }

    [Fact]
    public void TheFirstCreatureChasesHaltsBesideThePlayerThenMovesOnAndGivesUpFarAway()
    {
        PickUpPhotoOne();
        Run("1");
        Vector3 creature = At("MonsterOne");
        Put("Player", creature.x, 1, creature.z + 3);
        Chase("MonsterOne");
    }

    [Fact]
    public void TheSecondCreaturePatrolsEveryPointInALoop()
    {
        Run("1");
        Assert.Equal(1, Printed("MonsterTwo plays MonsterTwoRoam"));
        // At wanderSpeed 4 the agent covers 4 × 0.02 = 0.08 units a frame. The 30 units from (60,
        // 1, 60) to (60, 1, 90) take 375 frames, which is the earlier single frame plus these 374.
        Run("374");
        Assert.Equal(new Vector3(60, 1, 90), At("MonsterTwo"));
        // The 120 units to (-60, 1, 90) take 120 / 0.08 = 1500 frames.
        Run("1500");
        Assert.Equal(new Vector3(-60, 1, 90), At("MonsterTwo"));
        Run("375", "1500");
        // After 1875 more frames the float steps build up rounding error, so the check allows 0.01
        // rather than requiring equality.
        Assert.True(Vector3.Distance(new Vector3(60, 1, 60), At("MonsterTwo")) < 0.01f);
        Run("10");
        Assert.True(At("MonsterTwo").z > 60);
    }

    [Theory]
    [InlineData("MonsterTwo")]
    [InlineData("MonsterThree")]
    public void ThePatrollingCreaturesChaseHaltThenMoveOn(string name)
    {
        Run("1");
        Vector3 creature = At(name);
        Put("Player", creature.x, 1, creature.z + 3);
        Chase(name);
    }

    [Theory]
    [InlineData("MonsterOne")]
    [InlineData("MonsterTwo")]
    [InlineData("MonsterThree")]
    public void ACreatureHaltedBesideAPlayerWhoFleesWalksOnWhenItGoesBackToWandering(string name)
    {
        PickUpPhotoOne();
        Vector3 creature = At(name);
        Put("Player", creature.x, 1, creature.z + 3);
        // After 62 frames the creature has reached the player and halted. Chase shows the same
        // halt after 2 + 60 frames.
        Run("62");
        Assert.True(Get<NavMeshAgent>(name).isStopped);
        Put("Player", At(name).x, 1, At(name).z + 40);
        Run("2");
        Vector3 halted = At(name);
        Run("10");
        Assert.NotEqual(halted, At(name));
    }

    // The player stands 3 units from the creature, which walks at its wander speed until it halts.
    private void Chase(string name)
    {
        NavMeshAgent agent = Get<NavMeshAgent>(name);
        Run("2");
        Assert.Equal(1, Printed(name + " plays " + name + "Attack"));
        Run("60");
        Assert.True(agent.isStopped);
        Vector3 halted = At(name);
        Assert.True(Vector3.Distance(halted, At("Player")) < 2);
        Run("10");
        Assert.Equal(halted, At(name));
        Run("70");
        Assert.False(agent.isStopped);
        // 3 is the attackSpeed that MakeCreature gives every creature.
        Assert.Equal(3, agent.speed);
        Assert.True(Vector3.Distance(At(name), At("Player")) < 0.5f);
        // Moving the player 40 units along z puts it well past the attackdistance of 12 that
        // MakeCreature sets, and the second Roam line shows the creature has gone back to
        // wandering.
        Put("Player", At(name).x, 1, At(name).z + 40);
        Run("2");
        Assert.Equal(2, Printed(name + " plays " + name + "Roam"));
    }
}
