/*
 * Tests the motion scripts frame by frame. CCMoveTo is checked in world and local space, the hint
 * hand's repeating sweep and the marker's bob range and phase. The drag script must follow the
 * pointer only while pressed, and a spawned star must draw at order 120 and count a finished task.
 */
using UnityEngine;
using Xunit;

/// <summary>Move-to, the hint hand, the bobbing marker, drag and the stars.</summary>
public class MotionTests : GameTest
{
    [Fact]
    public void MoveToEndsExactlyOnItsTargetInWorldOrLocalSpace()
    {
        var parent = Make("parent");
        parent.transform.position = new Vector2(1, 1);
        var world = Make("world");
        // After 0.3 of the 0.5 s, world x lies between start and target; by 0.6 s both movers sit
        // exactly on target. The local mover's world result is parent (1, 1) plus local (2, 0),
        // which is (3, 1).
        world.AddComponent<CCMoveTo>().create(new Vector2(3, 4), 0.5f, false);
        var local = Child(parent, "local");
        local.AddComponent<CCMoveTo>().create(new Vector2(2, 0), 0.5f, true);

        EngineHost.Run(0.3f);
        Assert.InRange(world.transform.position.x, 1f, 2.5f);
        EngineHost.Run(0.3f);

        Assert.Equal(new Vector2(3, 4), (Vector2)world.transform.position);
        Assert.Equal(new Vector2(2, 0), (Vector2)local.transform.localPosition);
        AssertAt(3, 1, local.transform.position);
    }

    [Fact]
    public void HintHandMovesToTheEndJumpsBackAndRepeats()
    {
        var hand = Make<HandMoveScript>("hand");
        hand.endpointx = 2;
        hand.endpointy = 1;

        // The hand reaches (2, 1) at about 1.02 s, jumps back to (0, 0) on the next step, is
        // midway 0.5 s later and is back at the end after about one more second.
        EngineHost.Run(1.02f);
        AssertAt(2, 1, hand.transform.position);
        EngineHost.Run(0.02f);
        AssertAt(0, 0, hand.transform.position);
        EngineHost.Run(0.5f);
        Assert.InRange(hand.transform.position.x, 0.5f, 1.5f);
        EngineHost.Run(0.52f);
        AssertAt(2, 1, hand.transform.position);
    }

    [Fact]
    public void MarkerBobsBetweenPointyAndHalfAUnitAbove()
    {
        var marker = Make<PointGeneralScript>("point");
        marker.pointy = 1;
        marker.transform.position = new Vector2(0, 1);
        float lowest = 9, highest = -9;

        // With pointy 1 the marker must stay between y 1 and 1.5. At frame 95 it is near the top
        // and at frame 145 near the bottom.
        for (int frame = 0; frame < 200; frame++)
        {
            EngineHost.Step();
            lowest = System.Math.Min(lowest, marker.transform.position.y);
            highest = System.Math.Max(highest, marker.transform.position.y);
            if (frame == 95) Assert.True(marker.transform.position.y > 1.4f);
            if (frame == 145) Assert.True(marker.transform.position.y < 1.1f);
        }
        Assert.InRange(lowest, 1f, 1.01f);
        Assert.InRange(highest, 1.4f, 1.5f);
    }

    [Fact]
    public void DraggedObjectFollowsThePointerUntilReleased()
    {
        var item = Make<dragscriptgenaric>("item");

        Assert.True(Press(item.gameObject));
        DragTo(2, 3);
        // The test compares formatted strings rather than exact floats.
        Assert.Equal(new Vector3(2, 3, 0).ToString(), item.transform.position.ToString());
        Release();
        // Once released, further drags must leave the item where it was dropped.
        DragTo(5, 5);

        Assert.False(item.isdraggging);
        AssertAt(2, 3, item.transform.position);
    }

    [Fact]
    public void SpawnedStarDrawsAtOrder120()
    {
        var star = Star();
        var dog = Make<DogScript>("dog");
        dog.StarParticle = star;

        // The clone draws at order 120 while the prefab stays at 0, and showParticle also counts
        // one finished task, taking nextcount from 0 to 1.
        dog.showParticle();
        EngineHost.Step();

        Assert.Equal(120, Find("star(Clone)").GetComponent<ParticleRenderer>().sortingOrder);
        Assert.Equal(0, star.GetComponent<ParticleRenderer>().sortingOrder);
        Assert.Equal(1, nextgenralscript.nextcount);
    }
}
