/*
 * Tests of the level's course: the entrance, photo pickups, the level map, the exit and the photo
 * map.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void WalkingIntoTheEntranceShowsItsCinematic()
    {
        // One plain frame leaves the entrance cinematic off, so the later check shows that walking
        // turned it on and the start did not.
        Run("1");
        Assert.False(On("EntranceCinematic"));
        Run("60 W");
        Assert.True(On("EntranceCinematic"));
    }

    [Fact]
    public void PickingUpAPhotoWakesTheLevel()
    {
        // The walk passes into the photo's sound range and stops where its text shows, and the
        // sound prints only once on the way; the twenty idle frames come before E is pressed.
        Run("130 W", "20");
        Assert.Equal(1, Printed("PhotoOne plays PhotoOneSound"));
        Assert.True(On("PhotoOneText"));
        // A single frame pressing E is enough: everything checked after it, from the hidden photo
        // parts to the monster, exit and level map, follows from that one press.
        Run("1 E");
        Assert.False(On("PhotoOneImage"));
        Assert.False(On("PhotoOneBack"));
        Assert.False(On("PhotoOneText"));
        Assert.False(Get<BoxCollider>("PhotoOne").enabled);
        Assert.Equal(1, Get<PhotoCollecter>("Player").Totalpickups);
        Assert.True(On("MonsterOne"));
        Assert.Equal(new Vector3(16, 1, 32), At("MonsterOne"));
        Assert.True(On("ExitTrigger"));
        Assert.True(On("ExitOrb"));
        Assert.True(On("LevelMap"));
    }

    [Fact]
    public void APhotoSoundsOnceUntilThePlayerGoesFarAndItsTextShowsOnlyInside()
    {
        // At z 14 the photo's sound plays but its text stays hidden, so the sound reaches further
        // than the text; five frames there still print the sound only once.
        Put("Player", 0, 1, 14);
        Run("5");
        Assert.Equal(1, Printed("PhotoOne plays PhotoOneSound"));
        Assert.False(On("PhotoOneText"));
        // Moving in to z 19 puts the player inside the text's range.
        Put("Player", 0, 1, 19);
        Run("2");
        Assert.True(On("PhotoOneText"));
        // Going back to z 0 hides the text and counts as going far, since returning to z 14 then
        // prints the sound a second time.
        Put("Player", 0, 1, 0);
        Run("1");
        Assert.False(On("PhotoOneText"));
        Put("Player", 0, 1, 14);
        Run("1");
        Assert.Equal(2, Printed("PhotoOne plays PhotoOneSound"));
    }

    [Fact]
    public void SpaceTogglesTheLevelMapOnlyAfterAPickup()
    {
        // Before any pickup, Space and the plain frame after it leave the level map hidden.
        Run("1", "1 Space", "1");
        Assert.False(On("LevelMap"));
        PickUpPhotoOne();
        Assert.True(On("LevelMap"));
        // After a pickup each Space press flips the map, and the plain frame after the press shows
        // that the hidden state holds.
        Run("1 Space", "1");
        Assert.False(On("LevelMap"));
        Run("1 Space");
        Assert.True(On("LevelMap"));
    }

    [Fact]
    public void TheExitShowsItsCinematicOnlyAfterAPickup()
    {
        // The player is put back at z 43 before each walk, so both walks cover the same path to
        // the exit and differ only in whether a photo has been taken.
        Put("Player", 0, 1, 43);
        Run("30 W");
        Assert.False(On("ExitCinematic"));
        PickUpPhotoOne();
        Put("Player", 0, 1, 43);
        Run("30 W");
        Assert.True(On("ExitCinematic"));
    }

    [Fact]
    public void ThePhotoMapFreezesThePlayerAndEachPickupRevealsItsShard()
    {
        // Before any pickup, Space opens the photo map and its marker; the other test shows the
        // level map stays hidden then.
        Run("1", "1 Space");
        Assert.True(On("PhotoMap"));
        Assert.True(On("MapMarker"));
        // The position is saved so that thirty frames of W can show the player does not move while
        // the photo map is open.
        Vector3 before = At("Player");
        Run("30 W");
        Assert.Equal(before, At("Player"));
        Run("1", "1 Space");
        Assert.False(On("PhotoMap"));
        Assert.False(On("MapMarker"));
        Run("30 W");
        Assert.NotEqual(before, At("Player"));

        // Pressing E at (-20, 1, 30) takes the second photo and shows only shard two; shard one
        // appears only once photo one is taken, and that pickup also brings MonsterOne.
        Put("Player", -20, 1, 30);
        Run("1", "1 E", "1");
        Assert.True(On("MapShardTwo"));
        Assert.False(On("MapShardOne"));
        PickUpPhotoOne();
        Run("1");
        Assert.True(On("MapShardOne"));
        Assert.True(On("MonsterOne"));
    }
}
