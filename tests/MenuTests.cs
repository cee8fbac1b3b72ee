/*
 * Tests the menu flow: the main-menu intro's timing and its play button, and which buttons the
 * level select unlocks for a given Levelnumber. They also cover the statics the level select
 * resets, each level button's scene and which object survives a level load. Each test builds
 * objects under the names the scripts look up, steps time, then checks positions, alpha, animators
 * and the loaded level name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The main menu, the level select, the level buttons and the kept object.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuIntroMovesEvilInAndOutThenPlayLoadsTheLevelSelect()
    {
        Make<MainScene>("controller");
        var sky = Make("sky-light-1");
        var evil = Make("evil");
        var clouds = Many("1", "2");
        var play = Make("play-button", typeof(MainScene));
        play.GetComponent<MainScene>().enabled = false;
        var click = play.GetComponent<AudioSource>();

        // At 2 s evil is still at (-0.78, 1.5), the sky animates and the clouds do not. By 4.1 s
        // evil is at x 12.4, the sky is transparent, both clouds animate, and no CCMoveTo is left
        // on evil.
        EngineHost.Run(2);
        AssertAt(-0.78f, 1.5f, evil.transform.position);
        Assert.True(Animating(sky));
        Assert.False(Animating(clouds[0]));
        EngineHost.Run(2.1f);
        AssertAt(12.4f, 1.5f, evil.transform.position);
        Assert.Equal(0f, Alpha(sky));
        Assert.True(Animating(clouds[0]) && Animating(clouds[1]));
        Assert.Null(evil.GetComponent<CCMoveTo>());

        Assert.True(Press(play));
        Assert.True(click.isPlaying);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectUnlocksTheFirstLevelsAndResetsTheTaskStatics()
    {
        var select = LevelSelect();
        var buttons = select.LevelsList;
        var locks = select.LevelsList2;
        // With Levelnumber 3, buttons at indices 0..2 are shown and unlocked, and locks from index
        // 3 on are shown. The statics start at non-default values, so the checks prove the
        // select's frame reset them.
        SelectionScene.Levelnumber = 3;
        SoupScript.soupitemcount = 2;
        PizzaScript.flagpizza = false;
        SpinScript.speed = 0.3f;
        CharactersMoveScript.characterindex = 4;

        EngineHost.Step();

        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(i < 3, buttons[i].activeSelf);
            Assert.Equal(i < 3, Unlocked(buttons[i]));
            Assert.Equal(i >= 3, locks[i].activeSelf);
        }
        Assert.Equal(0, SoupScript.soupitemcount);
        Assert.True(PizzaScript.flagpizza);
        Assert.Equal(1f, SpinScript.speed);
        Assert.Equal(0, CharactersMoveScript.characterindex);
    }

    [Theory]
    [InlineData("1", "HorseScene")]
    [InlineData("2", "Scene2")]
    [InlineData("3", "Scene3")]
    [InlineData("4", "Scene4")]
    [InlineData("5", "Scene5")]
    [InlineData("6", "Scene6")]
    [InlineData("7", "HorseScene2")]
    [InlineData("8", "Scene8")]
    [InlineData("9", "Scene9")]
    [InlineData("10", "Scene10")]
    [InlineData("back", "")]
    public void LevelButtonLoadsItsScene(string name, string level)
    {
        // "back" maps to an empty scene name and plays no click.
        var button = Make(name, typeof(GotoNextScene));
        var click = button.GetComponent<AudioSource>();

        Assert.True(Press(button));

        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(level != "", click.isPlaying);
    }

    [Fact]
    public void KeptObjectSurvivesALevelLoad()
    {
        var kept = Make("music", typeof(DontDestroy));
        var other = Make("other");
        // One frame lets DontDestroy's start-up run before the load.
        EngineHost.Step();

        Application.LoadLevel("SelectionScene");
        EngineHost.Step();

        Assert.Same(kept, Find("music"));
        Assert.Null(Find("other"));
    }
}
