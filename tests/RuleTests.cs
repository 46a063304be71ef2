/*
 * Checks the rules that play relies on, with no scene loaded: the range and clamp helpers of
 * Function, choosing the nearest touch, looking up a bag item by id, and finding players. Tests
 * that add touches or objects first call Engine.Open(-1). The assembly attribute turns off
 * parallel test runs, so these tests and PlayTests never touch the static engine state at the same
 * time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules that play rests on and that need no scene.
public class RuleTests
{
    [Fact]
    public void BetweenTakesTheMinAndLeavesOutTheMax()
    {
        // Half-open range: the minimum 0 counts, while 5 and -1 do not.
        Assert.True(Function.Between(0, 0, 5));
        Assert.False(Function.Between(5, 0, 5));
        Assert.False(Function.Between(-1, 0, 5));
    }

    [Fact]
    public void InMinusOneToOneClampsTheValue()
    {
        Assert.Equal(1, Function.InMinusOneToOne(3.2f));
        Assert.Equal(-0.4f, Function.InMinusOneToOne(-0.4f));
        Assert.Equal(-1, Function.InMinusOneToOne(-7f));
        Assert.Equal(1, Function.InMinusOneToOne(60));
        Assert.Equal(-1, Function.InMinusOneToOne(-3));
        Assert.Equal(0, Function.InMinusOneToOne(0));
    }

    [Fact]
    public void GetNearestTouchIsTheClosestTouchOrZero()
    {
        Engine.Open(-1);
        // With no touches the result is 0, which is also the index of the first touch, so 0 alone
        // cannot tell the two cases apart.
        Assert.Equal(0, Function.GetNearestTouch(new Vector3(100, 100, 0)));
        foreach (var (x, y) in new[] { (0f, 0f), (90f, 90f), (50f, 50f) })
            Engine.Touches.Add(new Touch { position = new Vector2(x, y) });
        // The touch at (90, 90) is about 14 from (100, 100), closer than (50, 50) at about 71, so
        // index 1 is returned.
        Assert.Equal(1, Function.GetNearestTouch(new Vector3(100, 100, 0)));
    }

    [Fact]
    public void GetItemIndexFindsTheFirstItemWithTheIdOrNull()
    {
        Engine.Open(-1);
        var bag = new PlayerBag(null);
        foreach (var id in new[] { 3, 0, 0 })
        {
            var item = new GameObject("item").AddComponent<ObjectInfo>();
            item.id = id;
            bag.bag.Add(item);
        }

        // With ids 3, 0, 0, the first match is index 1, not 2; an id that is absent gives null
        // rather than an index.
        Assert.Equal(1, bag.GetItemIndex(0));
        Assert.Null(bag.GetItemIndex(7));
    }

    [Fact]
    public void PlayersAreTheTaggedObjectsAndTheNearestIsFound()
    {
        Engine.Open(-1);
        // This object is nearest to the origin but has no PlayerInfo, so it is not counted. The
        // players stand at 30, 20 and 10, and players[2] is the nearest.
        new GameObject("nearer but untagged").transform.position = new Vector3(1, 0, 0);
        var players = new PlayerInfo[3];
        for (var i = 0; i < 3; i++)
        {
            players[i] = new GameObject("player").AddComponent<PlayerInfo>();
            players[i].transform.position = new Vector3(10 * (3 - i), 0, 0);
        }

        Assert.Equal(3, All.players.Length);
        Assert.Same(players[2], PlayerInfo.GetNearestPlayer(Vector3.zero));
        Assert.Equal(50, All.fps, 2);
    }
}
