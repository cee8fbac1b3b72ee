/*
 * Plays the care tasks one at a time as a player would. Each fact builds its scene objects with
 * shared helpers, sets the task script's public fields, then drives it with presses, drags,
 * touches and timed engine runs. Most tasks follow the same path. A first press shows a hint
 * point. A release short of the target sends the tool home and hides the hint. A second press
 * carries the task to its end, where the tools unlock and AssertFinished closes the fact. Static
 * flags and counters on the task scripts carry state between steps, so the assertions read them in
 * order of play.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The care tasks from the picker to the wake-up, each played as a player would from four finished tasks.</summary>
public partial class CareTaskTests
{
    [Fact]
    public void PickerCarriesBothDirtsToTheBrushHand()
    {
        Level(1);
        var point = Inactive("pickerpoint");
        var picker = Make<PickerScript>("4");
        // Each tool gets dragscriptgenaric beside its task script; the rub fact later expects that
        // component to be gone once the task ends.
        picker.gameObject.AddComponent<dragscriptgenaric>();
        picker.point = point;
        picker.StarParticle = star;
        var dirts = Many("d-1", "d-2");
        var brushhand = Make("brushhand");
        // These objects are only looked up by name during play: 04 shows while a dirt is carried,
        // and p1 or p2 hides as its dirt is picked.
        Many("04", "p1", "p2");

        // The first press shows the hint point and sets neither the hammer nor the scissor flag;
        // the release sets both and hides the point.
        Press(picker.gameObject);
        Assert.False(HorseScene.flaghammer || ScissorScript.scissortouch);
        Assert.True(point.activeSelf);
        Release();
        // A release that touched nothing puts the picker at local (0, -2.03), the same spot it
        // must hold once the task ends.
        AssertAt(0, -2.03f, Local(picker.gameObject));
        Assert.True(HorseScene.flaghammer && ScissorScript.scissortouch);
        Assert.False(point.activeSelf);

        Press(picker.gameObject);
        for (int i = 0; i < 2; i++)
        {
            // Touching dirt i shows 04 and hides its p mark, so dirt 0 hides p1 and dirt 1 hides
            // p2.
            Touch(picker.gameObject, dirts[i]);
            Assert.Equal(1f, Alpha(Find("04")));
            Assert.Equal(0f, Alpha(Find("p" + (i + 1))));
            // The carried dirt follows the drag with an offset: a drag to (3, 3) leaves it at
            // (3.01, 2.95), that is (0.01, -0.05) away.
            DragTo(3, 3);
            AssertAt(3.01f, 2.95f, dirts[i].transform.position);
            // Dropping the dirt on the brush hand hides 04 again.
            Touch(picker.gameObject, brushhand);
            Assert.Equal(0f, Alpha(Find("04")));
            if (i == 0)
            {
                // The hand touched again with nothing carried takes nothing.
                Touch(picker.gameObject, brushhand);
                Assert.Equal(1, PickerScript.itemcount);
            }
        }

        // After the first drop the count is 1, and after both drops it is 3, not 2.
        Assert.Equal(3, PickerScript.itemcount);
        // Finishing locks both the picker and the hand, gives the hand a CCMoveTo, returns the
        // picker home, and sets flagnecklace and flagpicker.
        Assert.False(Unlocked(picker.gameObject) || Unlocked(brushhand));
        Assert.NotNull(brushhand.GetComponent<CCMoveTo>());
        AssertAt(0, -2.03f, Local(picker.gameObject));
        Assert.True(HorseScene.flagnecklace && PickerScript.flagpicker);
        AssertFinished();
    }

    [Fact]
    public void DirtPickerDropsEveryDirtInTheHandOnLevel2()
    {
        Level(2);
        var tools = Many("2", "4", "5");
        var point = Inactive("dirtpoint");
        // On level 2 PickerScript2 holds its dirts and marks in lists instead of finding named
        // children.
        var picker = Make<PickerScript2>("3");
        picker.gameObject.AddComponent<dragscriptgenaric>();
        picker.point = point;
        picker.StarParticle = star;
        picker.dirtList = Many("dirt1", "dirt2");
        picker.pointList = Many("mark1", "mark2");
        var hand = Make("hand");
        Make("dirtarr");

        Press(picker.gameObject);
        // Here the first press also starts the hand's animation and leaves tool 2 locked.
        Assert.True(point.activeSelf && Animating(hand));
        Assert.False(Unlocked(tools[0]));
        Release();
        // This picker's home is local (-0.05, -0.27).
        AssertAt(-0.05f, -0.27f, Local(picker.gameObject));
        Assert.False(point.activeSelf);

        Press(picker.gameObject);
        for (int i = 0; i < 2; i++)
        {
            Touch(picker.gameObject, picker.dirtList[i]);
            // Touching dirt i hides mark i.
            Assert.False(picker.pointList[i].activeSelf);
            DragTo(2, 2);
            // The same (0.01, -0.05) offset as on level 1: a drag to (2, 2) puts the dirt at
            // (2.01, 1.95).
            AssertAt(2.01f, 1.95f, picker.dirtList[i].transform.position);
            Touch(picker.gameObject, hand);
        }

        // After both drops dirtitemcount is 0, the hand and picker are locked, dirtarr has a
        // CCMoveTo, and tools 2, 4 and 5 unlock.
        Assert.Equal(0, PickerScript2.dirtitemcount);
        Assert.False(Unlocked(hand) || Unlocked(picker.gameObject));
        Assert.NotNull(Find("dirtarr").GetComponent<CCMoveTo>());
        Assert.True(tools.TrueForAll(Unlocked));
        AssertFinished();
    }

    /// <summary>Rubs each spot six times: five to fade it to -45, one to clear it.</summary>
    RubScript RubScene(int level, string toolName)
    {
        Level(level);
        var tools = Many("1", "2", "3", "4", "5", "03");
        var tool = tools.Find(t => t.name == toolName);
        // Every tool starts locked. Only the chosen one gets its collider back, the drag component
        // and RubScript, so the rub acts through that tool alone.
        Lock(tools.ToArray());
        tool.GetComponent<Collider2D>().enabled = true;
        tool.AddComponent<dragscriptgenaric>();
        var rub = tool.AddComponent<RubScript>();
        rub.StarParticle = star;
        rub.itemsList = Many("spot1", "spot2");
        rub.pointList = Many("mark1", "mark2");
        // The marks start hidden so that the first press can be seen to show them.
        foreach (var mark in rub.pointList) mark.SetActive(false);
        return rub;
    }

    [Fact]
    public void RubbingClearsEverySpotThenUnlocksTheOtherTools()
    {
        var rub = RubScene(3, "3");
        // Copies are taken because cleared spots are removed from itemsList, and spot 1 must stay
        // reachable after spot 0 is gone.
        var spots = new List<GameObject>(rub.itemsList);
        var marks = new List<GameObject>(rub.pointList);
        Press(rub.gameObject);
        // While the tool is held, 03 is hidden and every mark shows. After the release 03 is back,
        // mark 0 is hidden and the tool sits at local (-0.17, -0.17).
        Assert.Equal(0f, Alpha(Find("03")));
        Assert.True(marks.TrueForAll(m => m.activeSelf));
        Release();
        AssertAt(-0.17f, -0.17f, Local(rub.gameObject));
        Assert.Equal(1f, Alpha(Find("03")));
        Assert.False(marks[0].activeSelf);

        Press(rub.gameObject);
        // Five touches leave spot 0 in the list at alpha -45/255, checked to four places. The
        // sixth touch removes it, so the list drops from 2 to 1.
        for (int i = 0; i < 5; i++) Touch(rub.gameObject, spots[0]);
        Assert.Equal(-45f / 255, Alpha(spots[0]), 4);
        Assert.Equal(2, rub.itemsList.Count);
        Touch(rub.gameObject, spots[0]);
        Assert.Single(rub.itemsList);
        Assert.False(marks[0].activeSelf);
        // Spot 1 takes the same six touches. Then the list is empty, the rub tool is locked
        // without its drag component, and tools 1 and 5 unlock.
        for (int i = 0; i < 6; i++) Touch(rub.gameObject, spots[1]);

        Assert.Empty(rub.itemsList);
        Assert.False(Unlocked(rub.gameObject));
        Assert.True(Unlocked(Find("1")) && Unlocked(Find("5")));
        Assert.Null(rub.GetComponent<dragscriptgenaric>());
        AssertFinished();

        // The engine is reset so that level 9 with tool 2 starts fresh and the rub sound can be
        // checked.
        EngineHost.Reset();
        rub = RubScene(9, "2");
        Press(rub.gameObject);
        Touch(rub.gameObject, rub.itemsList[0]);
        // Rubbing plays the tool's AudioSource at volume 1. Once the sixth touch clears the spot,
        // the volume is 0.
        Assert.True(Playing(rub.gameObject));
        Assert.Equal(1f, rub.GetComponent<AudioSource>().volume);
        for (int i = 0; i < 5; i++) Touch(rub.gameObject, rub.itemsList[0]);
        Assert.Equal(0f, rub.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void CottonCleansTheWoundInItsCloseUp()
    {
        Level(3);
        var tools = Many("1", "3", "4", "5");
        var popup = Inactive("popup");
        var wound = Child(popup, "wound");
        var cotton = Make<CottonRubScript>("2");
        cotton.gameObject.AddComponent<dragscriptgenaric>();
        cotton.popup = popup;
        cotton.StarParticle = star;
        var woundpoint = Make("woundpoint");
        Hide(woundpoint);
        var bodywound = Make("bodywound");

        Press(cotton.gameObject);
        // While held, the cotton draws at sortingOrder 20 and woundpoint shows. Released short of
        // the wound, it goes to local (-0.01, 1.49) and woundpoint hides. At the end the order is
        // back to 6.
        Assert.Equal(20, cotton.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(1f, Alpha(woundpoint));
        Release();
        AssertAt(-0.01f, 1.49f, Local(cotton.gameObject));
        Assert.Equal(0f, Alpha(woundpoint));

        Press(cotton.gameObject);
        // Touching the body wound opens the close-up popup. While it is open, flagcottonpopup
        // stays false and bodywound and tool 1 stay locked.
        Touch(cotton.gameObject, bodywound);
        Assert.True(popup.activeSelf);
        Assert.False(CottonRubScript.flagcottonpopup);
        Assert.False(Unlocked(bodywound) || Unlocked(tools[0]));
        // Five rubs and a release silence the wound's sound but keep the popup open. A sixth rub
        // closes it, hides bodywound, unlocks all four tools, locks the cotton and sets
        // flagcottonpopup.
        for (int i = 0; i < 5; i++) Touch(cotton.gameObject, wound);
        Release();
        Assert.Equal(0f, wound.GetComponent<AudioSource>().volume);
        Assert.True(popup.activeSelf);
        Press(cotton.gameObject);
        Touch(cotton.gameObject, wound);

        Assert.False(popup.activeSelf);
        Assert.Equal(0f, Alpha(bodywound));
        Assert.True(tools.TrueForAll(Unlocked));
        Assert.False(Unlocked(cotton.gameObject));
        Assert.True(CottonRubScript.flagcottonpopup);
        Assert.Equal(6, cotton.GetComponent<SpriteRenderer>().sortingOrder);
        AssertFinished();
    }

    [Fact]
    public void ScissorTrimsTheThreeBushes()
    {
        Level(1);
        var tools = Many("1", "2", "3", "4");
        // All four tools start locked, and only finishing the three bushes unlocks them.
        Lock(tools.ToArray());
        var point = Inactive("scissorpoint");
        // Two ScissorScript instances share one scissor, point and star: the button named 5, and
        // the draggable scissor, which starts inactive.
        var scissor = Make("scissor", typeof(ScissorScript), typeof(dragscriptgenaric));
        scissor.SetActive(false);
        var button = Make("5", typeof(ScissorScript));
        foreach (var script in new[] { scissor.GetComponent<ScissorScript>(), button.GetComponent<ScissorScript>() })
        {
            script.scissor = scissor;
            script.point = point;
            script.StarParticle = star;
        }
        var bushes = Many("b1", "b2", "b3");
        Many("bushes-1", "bushes-2", "bushes-3");

        // Pressing the button shows the scissor and hides the button; flaghammer is still false at
        // this point.
        Press(button);
        Assert.True(scissor.activeSelf);
        Assert.Equal(0f, Alpha(button));
        Assert.False(HorseScene.flaghammer);
        Press(scissor);
        Assert.True(point.activeSelf);
        // A release with no bush touched hides the scissor again at world (-2.04, -2.86) and sets
        // scissorflag and showertouch.
        Release();
        Assert.False(scissor.activeSelf);
        AssertAt(-2.04f, -2.86f, scissor.transform.position);
        Assert.True(ScissorScript.scissorflag && HorseScene.showertouch);

        Press(button);
        Press(scissor);
        for (int i = 0; i < 3; i++)
        {
            // Touching bush i hides it and starts the animation of bushes-(i+1).
            Touch(scissor, bushes[i]);
            Assert.Equal(0f, Alpha(bushes[i]));
            Assert.True(Animating(Find("bushes-" + (i + 1))));
        }
        // After the third bush nextcount is 4. The end state, with bushcount at 4 and the button
        // shown but locked, is checked after a 1.1 second run and a release.
        Assert.Equal(4, nextgenralscript.nextcount);
        EngineHost.Run(1.1f);
        Release();

        Assert.False(scissor.activeSelf || point.activeSelf);
        Assert.True(ScissorScript.scissorflag && HorseScene.flaghammer && HorseScene.flagnecklace && HorseScene.showertouch);
        Assert.Equal(1f, Alpha(button));
        Assert.False(Unlocked(button));
        Assert.Equal(4, ScissorScript.bushcount);
        Assert.True(tools.TrueForAll(Unlocked));
        AssertFinished();
    }

    [Fact]
    public void SoupTakesItsThreeIngredientsIsStirredAndServed()
    {
        Level(1);
        var popup = Make("souppopup");
        // The pot is a child of the popup. The bowl and the mouth collider carry their own
        // SoupScript and start locked.
        var pot = Child(popup, "pot", typeof(SoupScript));
        pot.GetComponent<SoupScript>().StarParticle = star;
        var ingredients = Many("f-1", "f-2", "f-3", "f-4", "f-5", "f-6", "f-7", "f-8");
        Many("spone", "syrb-0", "syrb-1", "syrb-2", "syrb", "05", "5", "hand1");
        var bowl = Make("liquidbowl", typeof(SoupScript), typeof(dragscriptgenaric));
        Lock(bowl);
        var mouth = Make("mouthcollider", typeof(SoupScript));
        mouth.GetComponent<SoupScript>().StarParticle = star;
        Lock(mouth);

        // f-2 is not taken: it stays visible and soupitemcount stays 0. The three taken are f-1,
        // f-5 and f-8, and f-8 hides when touched.
        Touch(pot, ingredients[1]);
        Assert.Equal(1f, Alpha(ingredients[1]));
        Assert.Equal(0, SoupScript.soupitemcount);
        foreach (var i in new[] { 0, 4, 7 }) Touch(pot, ingredients[i]);
        Assert.Equal(0f, Alpha(ingredients[7]));
        // Timeline after the last ingredient: at 1.1 s f-2 is locked and spone is at order 18. At
        // 3.1 s spone and syrb-0 animate. At 9.0 s the popup is hidden, the bowl and mouth unlock,
        // hand1 shows and spone rests at local (-0.62, -1.76).
        EngineHost.Run(1.1f);
        Assert.False(Unlocked(ingredients[1]));
        Assert.Equal(18, Find("spone").GetComponent<SpriteRenderer>().sortingOrder);
        EngineHost.Run(2);
        Assert.True(Animating(Find("spone")) && Animating(Find("syrb-0")));
        EngineHost.Run(5.9f);
        Assert.False(popup.activeSelf);
        Assert.True(Unlocked(bowl) && Unlocked(mouth));
        Assert.Equal(1f, Alpha(Find("hand1")));
        AssertAt(-0.62f, -1.76f, Local(Find("spone")));

        // A drag that misses the mouth returns the bowl to local (-2.68, -2.72) and hides hand1.
        Press(bowl);
        DragTo(1, 1);
        Release();
        AssertAt(-2.68f, -2.72f, Local(bowl));
        Assert.Equal(0f, Alpha(Find("hand1")));
        Press(bowl);
        // Feeding the bowl to the mouth does not set flagsoup at once; 2.1 s later the bowl is
        // hidden and 05 shows.
        Touch(mouth, bowl);
        Release();
        Assert.False(SoupScript.flagsoup);
        EngineHost.Run(2.1f);

        Assert.Equal(0f, Alpha(bowl));
        Assert.Equal(1f, Alpha(Find("05")));
        AssertFinished();
    }

    [Fact]
    public void TeethAreBrushedAfterThePasteIsPut()
    {
        Level(1);
        var tools = Many("1", "2", "3", "4");
        var point = Inactive("brushpoint");
        var popup = Inactive("popup");
        // The brush (5) and the paste tube (p4 in the popup) each carry a TeethBrushScript sharing
        // one point, popup and star. teeth2 starts locked.
        var brush = Make("5", typeof(TeethBrushScript), typeof(dragscriptgenaric));
        var tube = Child(popup, "p4", typeof(TeethBrushScript));
        Child(popup, "p3");
        Hide(Child(popup, "p2"));
        foreach (var script in new[] { brush.GetComponent<TeethBrushScript>(), tube.GetComponent<TeethBrushScript>() })
        {
            script.point = point;
            script.popup = popup;
            script.StarParticle = star;
        }
        var teeth = Make("teethpoint");
        var teeth2 = Make("teethpoint2");
        Lock(teeth2);
        Many("teethhand", "paste");

        // While held, the brush shows the hint and tool 1 stays locked. Released short of the
        // teeth, it goes to local (0, -3.58).
        Press(brush);
        Assert.True(point.activeSelf);
        Assert.False(Unlocked(tools[0]));
        DragTo(1, 1);
        Release();
        AssertAt(0, -3.58f, Local(brush));
        Assert.False(point.activeSelf);

        Press(brush);
        // Touching the teeth opens the paste popup, locks the brush and removes the teeth's
        // BoxCollider2D.
        Touch(brush, teeth);
        Release();
        Assert.True(popup.activeSelf);
        Assert.False(Unlocked(brush));
        Assert.Null(teeth.GetComponent<BoxCollider2D>());
        // Pressing the tube animates it. p2, hidden at the start, shows at 1.1 s. At 2.1 s the
        // popup closes and teeth2 and the brush unlock.
        Press(tube);
        Assert.True(Animating(tube));
        EngineHost.Run(1.1f);
        Assert.Equal(1f, Alpha(Find("p2")));
        EngineHost.Run(1);
        Assert.False(popup.activeSelf);
        Assert.True(Unlocked(teeth2) && Unlocked(brush));

        Press(brush);
        // Brushing teeth2 animates the brush, plays its sound and hides paste. 3.1 s later the
        // brush stops, its volume is 0, all tools unlock and the drag component is gone.
        Touch(brush, teeth2);
        Assert.True(Animating(brush) && Playing(brush));
        Assert.Equal(0f, Alpha(Find("paste")));
        EngineHost.Run(3.1f);

        Assert.False(Animating(brush));
        Assert.Equal(0f, brush.GetComponent<AudioSource>().volume);
        Assert.True(tools.TrueForAll(Unlocked));
        Assert.Null(brush.GetComponent<dragscriptgenaric>());
        AssertFinished();
    }

    [Fact]
    public void WakeUpRingsTheHammerOpensTheEyesAndUnlocksTheTools()
    {
        // Level 10 takes a different eye path from level 1, so each level runs on a reset engine
        // with Levelnumber set directly.
        foreach (var level in new[] { 1, 10 })
        {
            EngineHost.Reset();
            SelectionScene.Levelnumber = level;
            var tools = Many("1", "2", "3", "4", "5");
            Lock(tools.ToArray());
            // No press is made here; the wake-up plays on engine time alone.
            var wakeup = Make("wakeup", typeof(WakeupScript));
            var hammer = Child(wakeup, "hammer");
            var water = Child(wakeup, "water");
            Hide(water);
            var eyes = Many("eye-close", "c-1-eye-close", "c-2-close-eye", "sleeplips", "smile1");
            Hide(eyes[4]);

            // Timeline: by 3.1 s the hammer animates and sounds. By 4.1 s the water shows and the
            // eyes react. By 5.6 s the water hides and all five tools unlock.
            EngineHost.Run(3.1f);
            Assert.True(Animating(hammer) && Playing(hammer));
            EngineHost.Run(1);
            Assert.Equal(1f, Alpha(water));
            // Outside level 10, eye-close animates and smile1, hidden at the start, shows. On
            // level 10, c-1-eye-close and c-2-close-eye animate and smile1 stays hidden.
            Assert.Equal(level != 10, Animating(eyes[0]));
            Assert.Equal(level == 10, Animating(eyes[1]) && Animating(eyes[2]));
            Assert.Equal(level != 10 ? 1f : 0f, Alpha(eyes[4]));
            Assert.False(Unlocked(tools[0]));
            EngineHost.Run(1.5f);

            Assert.Equal(0f, Alpha(water));
            Assert.True(tools.TrueForAll(Unlocked));
        }
    }
}
