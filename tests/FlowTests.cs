/*
 * Drives the flow between scenes: the nextgenralscript button, the SpinScript wheel, the
 * CharactersMoveScript guests, and the menu and level buttons. NextAtFour, Wheel and Spin build
 * and play the shared pieces. The last fact chains them all, so the static Levelnumber, nextcount
 * and loaded level name carry from the menu through a level and the wheel back to selection.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The next button, the prize wheel, serving, and the level flow once.</summary>
public class FlowTests : GameTest
{
    [Fact]
    public void FifthTaskShowsNextWhichUnlocksALevelAndOpensTheWheel()
    {
        var next = NextAtFour();
        var dog = Make<DogScript>("dog");
        dog.StarParticle = Star();
        // With four tasks done, the next button cannot be pressed. The dog's showParticle makes
        // the fifth task, and then the press succeeds.
        Assert.False(Press(next));

        dog.showParticle();
        AssertNextShown(next);
        var click = next.GetComponent<AudioSource>();
        Assert.True(Press(next));

        // The press plays the click, resets nextcount to 0, sets Levelnumber to 2 and loads
        // SpinScene.
        Assert.True(click.isPlaying);
        Assert.Equal(0, nextgenralscript.nextcount);
        Assert.Equal(2, SelectionScene.Levelnumber);
        Assert.Equal("SpinScene", Application.loadedLevelName);

        // At level 10, pressing next leaves Levelnumber at 10.
        SelectionScene.Levelnumber = 10;
        Press(Make("next", typeof(nextgenralscript)));
        Assert.Equal(10, SelectionScene.Levelnumber);
    }

    /// <summary>The wheel as the spin scene holds it; the pointer that touches a prize has its own script.</summary>
    static (SpinScript handle, SpinScript pointer, List<GameObject> prizes) Wheel()
    {
        var prizes = Many("gift1", "gift2", "gift3");
        // All prizes start locked and unlock only when the wheel stops. gift2 gets a named sprite
        // so the reward can be matched by name.
        foreach (var prize in prizes) Lock(prize);
        prizes[1].GetComponent<SpriteRenderer>().sprite = EngineHost.BlankSprite("gift2");
        Many("spinhand", "circle", "bar", "Reward", "rewardsprite");
        var handle = Make<SpinScript>("handle");
        var pointer = Make<SpinScript>("pointer");
        // Handle and pointer share one prize list and one star. The handle is spun, and the
        // pointer is the one that touches a prize.
        handle.itemsList = pointer.itemsList = prizes;
        handle.StarParticle = pointer.StarParticle = Star();
        return (handle, pointer, prizes);
    }

    static void Spin(SpinScript handle)
    {
        Press(handle.gameObject);
        DragTo(1, 1);
        Release();
    }

    [Fact]
    public void WheelSlowsToAStopAndTheTouchedPrizeBecomesTheReward()
    {
        var (handle, pointer, prizes) = Wheel();
        var circle = Find("circle");

        Spin(handle);
        // The first spin hides spinhand and starts the circle. After spinhand is shown again, a
        // second spin leaves it visible.
        Assert.Equal(0f, Alpha(Find("spinhand")));
        Assert.True(Animating(circle));
        Find("spinhand").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        Spin(handle);
        Assert.Equal(1f, Alpha(Find("spinhand")));
        // At 7 s the circle runs below speed 1 and the prizes are still locked. By 32 s it has
        // stopped, SpinScript.speed is back to 1 and every prize is unlocked.
        EngineHost.Run(7);
        Assert.True(circle.GetComponent<Animator>().speed < 1);
        Assert.False(Unlocked(prizes[0]));
        EngineHost.Run(25);

        Assert.False(Animating(circle));
        Assert.Equal(1f, SpinScript.speed);
        Assert.True(prizes.TrueForAll(Unlocked));
        // Touching gift2 locks the pointer and puts gift2's sprite on rewardsprite. 2.1 s later
        // the circle hides and Reward shows; 2 s after that SelectionScene loads.
        Touch(pointer.gameObject, prizes[1]);
        Assert.False(Unlocked(pointer.gameObject));
        Assert.Equal("gift2", Find("rewardsprite").GetComponent<SpriteRenderer>().sprite.name);
        EngineHost.Run(2.1f);
        Assert.False(circle.activeSelf);
        Assert.Equal(1f, Alpha(Find("Reward")));
        Assert.True(Animating(Find("rewardsprite")));
        AssertStar(pointer.StarParticle);
        EngineHost.Run(2);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
    }

    [Fact]
    public void ServingWalksFiveGuestsInAndOutThenShowsNext()
    {
        var next = NextAtFour();
        var serving = Serving();
        // While the script is disabled, the first guest stays at the origin for a second; enabling
        // it starts the walk.
        serving.pointx = 1;
        serving.pointy = 2;
        EngineHost.Run(1);
        // The positions are compared as their printed strings.
        Assert.Equal(Vector3.zero.ToString(), serving.characters[0].transform.position.ToString());

        serving.enabled = true;
        EngineHost.Run(1.1f);
        // Timeline from enabling: at 1.1 s guest 0 is at local (5.44, -1.5). At 2.02 s food 0 is
        // at (1, -1). At 17.92 s next is still hidden. At 19.92 s guest 4 is at local (-1.47,
        // -1.5), foods 4 and 1 are at (-8, 1) and (-8, 4), and next shows, unlocked and enabled.
        AssertAt(5.44f, -1.5f, Local(serving.characters[0]));
        EngineHost.Run(0.92f);
        AssertAt(1, -1, serving.foodlist[0].transform.position);
        EngineHost.Run(15.9f);
        Assert.Equal(0f, Alpha(next));
        EngineHost.Run(2);

        AssertAt(-1.47f, -1.5f, Local(serving.characters[4]));
        AssertAt(-8, 1, serving.foodlist[4].transform.position);
        AssertAt(-8, 4, serving.foodlist[1].transform.position);
        Assert.Equal(1f, Alpha(next));
        Assert.True(Unlocked(next));
        Assert.True(next.GetComponent<nextgenralscript>().enabled);
    }

    [Fact]
    public void PlayerGoesFromTheMenuThroughALevelAndTheWheelToTheNextLevel()
    {
        var play = Make("play-button", typeof(MainScene));
        play.GetComponent<MainScene>().enabled = false;
        Press(play);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
        var buttons = LevelSelect().LevelsList;
        // One step runs after selection loads, before the buttons are read; at the start the
        // second level button is inactive.
        EngineHost.Step();
        Assert.False(buttons[1].activeSelf);
        Press(buttons[0]);
        Assert.Equal("HorseScene", Application.loadedLevelName);

        var next = NextAtFour();
        // nextcount is zeroed after NextAtFour, so the five tasks below are what make the next
        // button pressable.
        nextgenralscript.nextcount = 0;
        var star = Star();
        var tasks = new List<MonoBehaviour> { Make<DogScript>("dog"), Make<BasketScript>("basket"), Make<BucketScript>("bucket"), Make<NeedleScript>("needle"), Make<ScissorScript>("scissor") };
        // Reflection reaches the public StarParticle field and showParticle method by name on all
        // five task types. A type lacking either would make GetField or GetMethod return null, and
        // the call would throw.
        foreach (var task in tasks) task.GetType().GetField("StarParticle").SetValue(task, star);
        foreach (var task in tasks) task.GetType().GetMethod("showParticle").Invoke(task, null);
        Press(next);
        Assert.Equal("SpinScene", Application.loadedLevelName);

        var (handle, pointer, prizes) = Wheel();
        Spin(handle);
        EngineHost.Run(30);
        Touch(pointer.gameObject, prizes[0]);
        // After the prize is touched, 4.1 s brings back SelectionScene. There the finished level
        // has opened the second button but not the third.
        EngineHost.Run(4.1f);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
        buttons = LevelSelect().LevelsList;
        EngineHost.Step();
        Assert.True(buttons[0].activeSelf && buttons[1].activeSelf);
        Assert.False(buttons[2].activeSelf);
    }
}
