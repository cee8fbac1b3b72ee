/*
 * Each test builds its scene by name through helpers such as Make and Many, wires the scripts'
 * public fields by hand, then drives EngineHost with presses, drags, contacts and timed runs and
 * checks the scene that results. Touch reaches only active objects with enabled colliders and
 * otherwise returns false, which the tests ignore, so a target left inactive makes a step do
 * nothing. Host calls flush queued Destroys before returning, so asserts right after them already
 * see removed components. Static fields on the scripts are not cleared by EngineHost.Reset.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The care tasks from the basket to the stitches, each played as a player would from four finished tasks.</summary>
public partial class CareTaskTests : GameTest
{
    [Fact]
    public void BasketTakesTheClothesOnLevel4()
    {
        Level(4);
        // Tool "2" is the basket itself; the other four must be locked while it is in use and all
        // unlock when the task ends.
        var tools = Many("1", "3", "4", "5");
        var target = Make("basketpoint");
        var basket = Make("2", typeof(BasketScript), typeof(dragscriptgenaric));
        var popup = Inactive("popup");
        var clothes = Many("shirt", "sock", "cap");
        // The bin is a second BasketScript inside the popup that receives the clothes; it and the
        // basket point at the same popup and hold the same three items.
        var bin = Child(popup, "bin", typeof(BasketScript)).GetComponent<BasketScript>();
        bin.itemsList = clothes;
        bin.noofitems = 3;
        bin.StarParticle = star;
        basket.GetComponent<BasketScript>().popup = bin.popup = popup;
        basket.GetComponent<BasketScript>().itemsList = clothes;
        Make("dirty-clothes");

        // A press with no contact: the target shows at full alpha and tool "1" locks, then a
        // release away from the target puts the basket at (-0.01, 1.54) and hides the target
        // again.
        Press(basket);
        Assert.Equal(1f, Alpha(target));
        Assert.False(Unlocked(tools[0]));
        DragTo(3, 3);
        Release();
        AssertAt(-0.01f, 1.54f, Local(basket));
        Assert.Equal(0f, Alpha(target));

        // The contact must come between press and release; Touch sends OnTriggerEnter2D to both
        // objects, and after the release the popup is open and the basket locked.
        Press(basket);
        Touch(basket, target);
        Release();
        Assert.True(popup.activeSelf);
        Assert.False(Unlocked(basket));
        // The bin's own collider meets each item in turn; after the third, matching noofitems of
        // 3, the popup is closed and the task finished.
        foreach (var item in clothes) Touch(bin.gameObject, item);

        Assert.False(popup.activeSelf);
        Assert.True(tools.TrueForAll(Unlocked));
        // Null only because the host flushes the queued Destroy before Touch returns, so the drag
        // script is already gone from the components.
        Assert.Null(basket.GetComponent<dragscriptgenaric>());
        Assert.Equal(0f, Alpha(Find("dirty-clothes")));
        AssertFinished();
    }

    [Fact]
    public void BucketWashesAndOnLevel9BringsTheSmile()
    {
        Level(9);
        var bucket = Make("1", typeof(BucketScript), typeof(dragscriptgenaric));
        var face = Make("face", typeof(BucketScript));
        face.GetComponent<BucketScript>().StarParticle = star;
        var tools = Many("2", "3", "4", "5");
        // Locked first so that the final assert shows the washing unlocks them.
        Lock(tools.ToArray());
        var hand = Make("buckethand");
        Many("bucket2", "water-splash", "eye-close", "sleeplips", "smile1");
        Hide(Find("smile1"));

        // The first press hides the hand hint and starts the bucket playing; a release with no
        // contact puts it at (0, 3.28) and shows the hint again.
        Press(bucket);
        Assert.Equal(0f, Alpha(hand));
        Assert.True(Playing(bucket));
        DragTo(2, 2);
        Release();
        AssertAt(0, 3.28f, Local(bucket));
        Assert.Equal(1f, Alpha(hand));

        Press(bucket);
        DragTo(2, 2);
        // Passing the face first only decides which object hears OnTriggerEnter2D first; both
        // receive it.
        Touch(face, bucket);
        Release();
        Assert.Equal(0f, Alpha(bucket));
        Assert.True(Animating(Find("water-splash")));
        // 1.2 s is 60 frames of 20 ms, and every Invoke due within that time runs; afterwards the
        // bucket is back at full alpha and at (0, 3.28).
        EngineHost.Run(1.2f);

        Assert.Equal(1f, Alpha(bucket));
        AssertAt(0, 3.28f, Local(bucket));
        Assert.True(Animating(Find("eye-close")));
        // Find skips destroyed and inactive objects alike, so this null and the one for sleeplips
        // hold for either.
        Assert.Null(Find("water-splash"));
        Assert.True(tools.TrueForAll(Unlocked));
        Assert.Null(Find("sleeplips"));
        Assert.Equal(1f, Alpha(Find("smile1")));
        AssertFinished();
    }

    [Fact]
    public void DogEatsFromTheFoodThenDrinksFromTheBowl()
    {
        Level(1);
        var dogpoint = Inactive("dogpoint");
        var food = Make("5", typeof(DogScript), typeof(dragscriptgenaric));
        var bowl = Make("bowl", typeof(DogScript), typeof(dragscriptgenaric));
        // The bowl stays locked until the food task is done.
        Lock(bowl);
        foreach (var dog in new[] { food, bowl })
        {
            dog.GetComponent<DogScript>().dogpoint = dogpoint;
            dog.GetComponent<DogScript>().StarParticle = star;
        }
        Many("food", "doghand");
        var tongue = Make("tounge");
        Hide(tongue);

        Press(food);
        // dogpoint starts inactive and shows only while the food is held; a release with no
        // contact hides it and returns the food to (0, -3.61).
        Assert.True(dogpoint.activeSelf);
        DragTo(1, 1);
        Release();
        AssertAt(0, -3.61f, Local(food));
        Assert.False(dogpoint.activeSelf);

        Press(food);
        Touch(food, dogpoint);
        Release();
        Assert.False(Unlocked(food));
        // Transform keeps angles in 0..360, so a tilt of -60 degrees reads 300: (-60 % 360 + 360)
        // % 360 = 300.
        Assert.Equal(300f, food.transform.eulerAngles.z);
        Assert.True(Animating(food));
        // 2.1 s is 105 frames; after them the food has stopped animating, is back at (0, -3.61)
        // and the bowl is unlocked.
        EngineHost.Run(2.1f);
        Assert.False(Animating(food));
        AssertAt(0, -3.61f, Local(food));
        Assert.True(Unlocked(bowl));
        Assert.False(dogpoint.activeSelf);

        // The bowl finishes on contact alone, before any release.
        Press(bowl);
        Touch(bowl, tongue);
        Assert.False(Unlocked(bowl));
        Assert.Equal(0f, Alpha(Find("doghand")));
        Assert.Equal(1f, Alpha(tongue));
        AssertFinished();
    }

    [Fact]
    public void EatingTakesThreeItemsAndUnlocksTheLevelsTools()
    {
        foreach (var level in new[] { 3, 10 })
        {
            // Reset clears the host's scene and clock but no script statics, so the second level
            // starts with whatever the first left in EatingScript.eatingcount.
            EngineHost.Reset();
            Level(level);
            var tools = Many("1", "2", "3", "4", "5");
            Lock(tools.ToArray());
            Many("eatinghand", "tableplate");
            var mouth = Make<EatingScript>("mouth");
            mouth.StarParticle = star;
            mouth.itemList = new List<GameObject>();
            foreach (var name in new[] { "cake", "apple", "milk" }) mouth.itemList.Add(Make(name, typeof(dragscriptgenaric)));

            // A drag item that is not in itemList must leave the count at 0.
            Touch(mouth.gameObject, Make("stone", typeof(dragscriptgenaric)));
            Assert.Equal(0, EatingScript.eatingcount);
            foreach (var item in mouth.itemList) Touch(mouth.gameObject, item);

            Assert.True(mouth.itemList.TrueForAll(item => Animating(item) && !Unlocked(item)));
            Assert.Equal(0, EatingScript.eatingcount);
            // Which tools unlock depends on the level: on 10 tool "1" unlocks and "4" stays
            // locked, on 3 the reverse; "3" and "5" unlock on both, and the table plate shows only
            // on 10.
            Assert.Equal(level == 10, Unlocked(tools[0]));
            Assert.True(Unlocked(tools[2]) && Unlocked(tools[4]));
            Assert.Equal(level != 10, Unlocked(tools[3]));
            Assert.Equal(level == 10 ? 1f : 0f, Alpha(Find("tableplate")));
            AssertFinished();
        }
    }

    [Fact]
    public void HairDryerDriesTheHairInFiveContacts()
    {
        Level(2);
        var point = Inactive("dryerpoint");
        var hair = Make("rafhair");
        var spot = Make("hairpoint");
        var dryer = Make<HairDryerScript>("5");
        dryer.gameObject.AddComponent<dragscriptgenaric>();
        dryer.point = point;
        dryer.rafhair = hair;
        dryer.StarParticle = star;

        // The press shows the dryer point and starts the sound; two contacts within that press dim
        // the hair to 135/255, compared to four decimal places.
        Press(dryer.gameObject);
        Assert.True(point.activeSelf && Playing(dryer.gameObject));
        Touch(dryer.gameObject, spot);
        Touch(dryer.gameObject, spot);
        // Releasing puts the dryer back at (0, -3.67), silences it and hides the point again.
        Release();
        AssertAt(0, -3.67f, Local(dryer.gameObject));
        Assert.Equal(135f / 255, Alpha(hair), 4);
        Assert.Equal(0f, dryer.GetComponent<AudioSource>().volume);
        Assert.False(point.activeSelf);

        Press(dryer.gameObject);
        // Four more contacts make six in all; the final alpha of -40/255 lies below zero, which
        // Color keeps as given.
        for (int i = 0; i < 4; i++) Touch(dryer.gameObject, spot);
        Release();

        Assert.Equal(-40f / 255, Alpha(hair), 4);
        Assert.False(Unlocked(dryer.gameObject));
        Assert.Null(dryer.GetComponent<dragscriptgenaric>());
        Assert.Equal(0f, Alpha(point));
        AssertFinished();
    }

    /// <summary>Items are matched on targets of the same name inside the popup.</summary>
    List<GameObject> MatchScene(int level, out GameObject popup, out GameObject table)
    {
        Level(level);
        var tools = Many("1", "2", "3", "4", "5");
        // Tool "1" is the only draggable tool, while every tool carries an ItemsMatchScript.
        tools[0].AddComponent<dragscriptgenaric>();
        foreach (var tool in tools) tool.AddComponent<ItemsMatchScript>();
        Many("shoepoint", "sh3", "eatinghand");
        popup = Make("popup");
        table = Make("table");
        // Both start inactive, so the popup's children cannot be touched until MatchBoth activates
        // it.
        popup.SetActive(false);
        table.SetActive(false);
        var scripts = new List<ItemsMatchScript>(tools.ConvertAll(t => t.GetComponent<ItemsMatchScript>()));
        foreach (var name in new[] { "sock", "lace" })
        {
            Make(name, typeof(dragscriptgenaric));
            // Each target is a popup child named like its item; with the five tools the list holds
            // seven scripts, all set to two items.
            scripts.Add(Child(popup, name, typeof(ItemsMatchScript)).GetComponent<ItemsMatchScript>());
        }
        foreach (var script in scripts)
        {
            script.popup = popup;
            script.table = table;
            script.StarParticle = star;
            script.noofitems = 2;
        }
        return tools;
    }

    void MatchBoth(GameObject popup)
    {
        // Activating the popup makes its children active in the hierarchy; otherwise Touch would
        // return false and no match would happen.
        popup.SetActive(true);
        foreach (var name in new[] { "sock", "lace" })
        {
            var target = popup.transform.FindChild(name).gameObject;
            target.transform.localPosition = new Vector2(2, 2);
            var item = Find(name);
            Touch(target, item);
            Assert.False(Unlocked(item));
            // Each matched item must be locked and sit at world (2, 2).
            AssertAt(2, 2, item.transform.position);
        }
    }

    [Fact]
    public void ItemsMatchOnTheirTargetsAndFinishByLevel()
    {
        GameObject popup, table;
        var tools = MatchScene(3, out popup, out table);
        // On level 3 the first tool needs a drag: the press shows shoepoint and locks tool "2",
        // and a release with no contact returns it to (0, 3.28) and hides the point.
        Press(tools[0]);
        Assert.Equal(1f, Alpha(Find("shoepoint")));
        Assert.False(Unlocked(tools[1]));
        Release();
        AssertAt(0, 3.28f, Local(tools[0]));
        Assert.Equal(0f, Alpha(Find("shoepoint")));
        Press(tools[0]);
        // Contact alone, with no release, opens the popup.
        Touch(tools[0], Find("shoepoint"));
        Assert.True(popup.activeSelf);
        Assert.False(Unlocked(tools[0]));
        MatchBoth(popup);
        // The level-3 match clears flagbtnclick, which the second half sets again by hand.
        Assert.False(ItemsMatchScript.flagbtnclick);
        Assert.Equal(0f, Alpha(Find("sh3")));
        Assert.True(Unlocked(tools[1]) && Unlocked(tools[4]));
        AssertFinished();
        // 1.1 s is 55 frames; by then the table has replaced the popup.
        EngineHost.Run(1.1f);
        Assert.True(table.activeSelf);
        Assert.False(popup.activeSelf);

        EngineHost.Reset();
        // Statics survive Reset, so the values the level-3 run left are cleared here before level
        // 10.
        ItemsMatchScript.itemscount = 0;
        ItemsMatchScript.flagbtnclick = true;
        tools = MatchScene(10, out popup, out table);
        // On level 10 tool "4" opens the popup on the press itself, with no drag or contact.
        Press(tools[3]);
        Assert.True(popup.activeSelf);
        Assert.False(Unlocked(tools[0]));
        MatchBoth(popup);
        Assert.True(ItemsMatchScript.flageating);
        Assert.False(Unlocked(tools[3]));
        Assert.True(Unlocked(tools[0]));
        Assert.Equal(4, nextgenralscript.nextcount);
    }

    [Fact]
    public void MagnetPicksUpEveryNeedleOnLevel4()
    {
        Level(4);
        var tools = Many("1", "2", "3", "4");
        var point = Inactive("magnetpoint");
        var magnet = Make<MagnetScript>("5");
        magnet.gameObject.AddComponent<dragscriptgenaric>();
        magnet.point = point;
        magnet.StarParticle = star;
        magnet.itemsList = Many("n1", "n2");
        magnet.pointList = Many("m1", "m2");
        // One frame sends Start to the new scripts before any press, since the host starts
        // behaviours only at the beginning of a frame.
        EngineHost.Step();

        // The point shows only on level 4, so the level-3 press must leave it hidden.
        SelectionScene.Levelnumber = 3;
        Press(magnet.gameObject);
        Assert.False(point.activeSelf);
        Release();
        SelectionScene.Levelnumber = 4;
        Press(magnet.gameObject);
        Assert.True(point.activeSelf);
        Assert.False(Unlocked(tools[0]));
        // After the first needle is touched, a drag carries it: at drag point (1, 1) it sits at
        // (1.01, 0.95), drawn at sorting order 20, and its mark m1 is hidden.
        Touch(magnet.gameObject, magnet.itemsList[0]);
        DragTo(1, 1);
        AssertAt(1.01f, 0.95f, magnet.itemsList[0].transform.position);
        Assert.Equal(20, magnet.itemsList[0].GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(magnet.pointList[0].activeSelf);
        var needles = magnet.itemsList;
        // The second needle ends the task on contact: all needles hide, the magnet returns to (0,
        // -3.7) and needlecount is 0 again.
        Touch(magnet.gameObject, needles[1]);

        Assert.True(needles.TrueForAll(n => !n.activeSelf));
        Assert.False(Unlocked(magnet.gameObject));
        AssertAt(0, -3.7f, Local(magnet.gameObject));
        Assert.True(tools.TrueForAll(Unlocked));
        Assert.Equal(0, MagnetScript.needlecount);
        AssertFinished();
    }

    [Fact]
    public void NeedleStitchesTheThreeMarks()
    {
        Level(2);
        var needle = Make("needle", typeof(NeedleScript), typeof(dragscriptgenaric));
        // The needle starts inactive and Press refuses inactive targets, so it can only be pressed
        // after the tool press has shown it.
        needle.SetActive(false);
        var point = Inactive("needlepoint");
        var tool = Make("4", typeof(NeedleScript));
        var other = Make("1");
        foreach (var script in new[] { needle.GetComponent<NeedleScript>(), tool.GetComponent<NeedleScript>() })
        {
            script.needle = needle;
            script.point = point;
            script.StarParticle = star;
        }
        var marks = Many("for-stitches-1", "for-stitches-2", "for-stitches-3");
        Many("p1", "p2", "p3");

        Press(tool);
        Release();
        Press(needle);
        Assert.True(point.activeSelf);
        DragTo(1, 1);
        Release();
        // A release with no mark hides the needle again at (-2.45, -0.79) and shows the tool.
        AssertAt(-2.45f, -0.79f, needle.transform.position);
        Assert.False(needle.activeSelf);
        Assert.Equal(1f, Alpha(tool));

        // Each stitch: the tool press hides the tool, the mark goes to (i, 1) and the needle lands
        // half a unit right of it, so for i = 1 it is at (1.5, 1), after 0.5 s (25 frames) at
        // (1.5, 2), and after 0.52 s more (1.02 s in all) it is hidden, with the mark and its p
        // marker faded.
        for (int i = 0; i < 3; i++)
        {
            Press(tool);
            Assert.Equal(0f, Alpha(tool));
            Press(needle);
            marks[i].transform.position = new Vector2(i, 1);
            Touch(needle, marks[i]);
            Release();
            AssertAt(i + 0.5f, 1, needle.transform.position);
            EngineHost.Run(0.5f);
            AssertAt(i + 0.5f, 2, needle.transform.position);
            EngineHost.Run(0.52f);
            Assert.False(needle.activeSelf);
            Assert.Equal(0f, Alpha(marks[i]));
            Assert.Equal(1f, Alpha(tool));
            Assert.Equal(0f, Alpha(Find("p" + (i + 1))));
        }

        // After three stitches the counter is back at 0, the drag script is gone, and both the
        // tool and tool "1" stay locked.
        Assert.Equal(0, NeedleScript.stichcount);
        Assert.Null(needle.GetComponent<dragscriptgenaric>());
        Assert.False(Unlocked(tool) || Unlocked(other));
        AssertFinished();
    }
}
