/*
 * Base for the xunit game tests, with helpers that build scene objects, level fixtures and input
 * and assertion shortcuts. The constructor runs one frame of a one-button level select so that its
 * start-up resets the task statics. It then clears the host, the prefs, the market, Chartboost and
 * nextcount. The tests share this static state and swap Console.Out, so the assembly attribute
 * turns off parallel runs. Dispose fails a test if any script recorded an exception, even when
 * every assert passed.
 */
using System;
using System.Collections.Generic;
using ChartboostSDK;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, a cleared clock and the task statics reset by the level
/// select itself; afterwards no script may have thrown.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        // The select gets one button and one lock, and Levelnumber 1 fits those one-entry lists.
        var select = Make<SelectionScene>("reset");
        select.LevelsList = new List<GameObject> { Make("b") };
        select.LevelsList2 = new List<GameObject> { Make("l") };
        SelectionScene.Levelnumber = 1;
        // This warm-up frame lets the select's start-up reset the task statics.
        EngineHost.Step();
        // The second reset discards the objects the warm-up built, so each test begins with an
        // empty scene.
        EngineHost.Reset();
        // These are cleared after the warm-up, so the test starts with no saved prefs, a reset
        // market and nextcount zero.
        PlayerPrefs.DeleteAll();
        StandInMarket.Reset();
        Chartboost.ResetStandIn();
        nextgenralscript.nextcount = 0;
    }

    /// <summary>
    /// xunit disposes each test instance after the test, so a script exception logged during any
    /// frame fails that test.
    /// </summary>
    public void Dispose() { Assert.Empty(EngineHost.Exceptions); }

    /// <summary>A task's level: the hidden "next" at four finished tasks, and the star prefab.</summary>
    protected GameObject next, star;

    /// <summary>
    /// Levelnumber is set before the fixtures are built, and NextAtFour leaves nextcount at 4, so
    /// finishing one task should reach the 5 that AssertNextShown expects.
    /// </summary>
    protected void Level(int level)
    {
        SelectionScene.Levelnumber = level;
        next = NextAtFour();
        star = Star();
    }

    /// <summary>
    /// This needs Level to have run first, because next and star are null until then.
    /// </summary>
    protected void AssertFinished()
    {
        AssertStar(star);
        AssertNextShown(next);
    }

    /// <summary>A named object as a scene holds it: sprite, collider, sound, a stopped animator, and the scripts.</summary>
    protected static GameObject Make(string name, params Type[] scripts)
    {
        // Every object gets the same four components, so Alpha, Unlocked, Playing and Animating
        // can call GetComponent without a null check. The animator starts disabled, so Animating
        // reports only what a script turned on.
        var made = new GameObject(name);
        made.AddComponent<SpriteRenderer>();
        made.AddComponent<BoxCollider2D>();
        made.AddComponent<AudioSource>();
        made.AddComponent<Animator>().enabled = false;
        foreach (var script in scripts) made.AddComponent(script);
        return made;
    }

    protected static GameObject Inactive(string name)
    {
        var made = Make(name);
        made.SetActive(false);
        return made;
    }

    /// <summary>
    /// This returns the named script's component on a freshly made object.
    /// </summary>
    protected static T Make<T>(string name) where T : Component { return Make(name, typeof(T)).GetComponent<T>(); }

    protected static GameObject Child(GameObject parent, string name, params Type[] scripts)
    {
        var child = Make(name, scripts);
        // Setting transform.parent keeps the child's world position, so a child made at the origin
        // under a moved parent starts with a matching negative local offset.
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The objects come back in the order the names were given.
    /// </summary>
    protected static List<GameObject> Many(params string[] names) { return new List<string>(names).ConvertAll(n => Make(n)); }

    /// <summary>The level select: ten hidden, locked buttons "1".."10" with their locks.</summary>
    protected static SelectionScene LevelSelect()
    {
        // List index i-1 holds button "i" and lock "lock i". Buttons start hidden with their
        // colliders off, so a test can see exactly which ones the select turns on.
        var select = Make<SelectionScene>("controller");
        select.LevelsList = new List<GameObject>();
        select.LevelsList2 = new List<GameObject>();
        for (int i = 1; i <= 10; i++)
        {
            var button = Make(i.ToString(), typeof(GotoNextScene));
            Lock(button);
            button.SetActive(false);
            select.LevelsList.Add(button);
            select.LevelsList2.Add(Make("lock" + i));
        }
        return select;
    }

    /// <summary>The waiting "characters" with five guests and their food, not yet enabled.</summary>
    protected static CharactersMoveScript Serving()
    {
        var serving = Make<CharactersMoveScript>("characters");
        // Disabled so its frames do not run until the test enables it.
        serving.enabled = false;
        serving.characters = Many("c1", "c2", "c3", "c4", "c5");
        serving.foodlist = Many("food1", "food2", "food3", "food4", "food5");
        return serving;
    }

    protected static GameObject Star()
    {
        // The star comes from the host's prefabs, so spawning it yields the "star(Clone)" object
        // that AssertStar finds.
        var star = EngineHost.Prefab("star");
        star.AddComponent<ParticleRenderer>();
        star.AddComponent<AudioSource>();
        star.AddComponent<StarParticle>();
        return star;
    }

    /// <summary>The hidden, locked "next" button, with nextcount at four finished tasks.</summary>
    protected static GameObject NextAtFour()
    {
        // It starts transparent, collider off and script off; AssertNextShown checks the reverse
        // of each of these.
        var next = Make("next", typeof(nextgenralscript));
        Hide(next);
        Lock(next);
        next.GetComponent<nextgenralscript>().enabled = false;
        nextgenralscript.nextcount = 4;
        return next;
    }

    protected static void AssertNextShown(GameObject next)
    {
        // 5 is the four tasks already finished plus the one just completed.
        Assert.Equal(5, nextgenralscript.nextcount);
        Assert.Equal(1f, Alpha(next));
        Assert.True(Unlocked(next));
        Assert.True(next.GetComponent<nextgenralscript>().enabled);
    }

    /// <summary>A star was spawned from the prefab and its sound played.</summary>
    protected static void AssertStar(GameObject star)
    {
        // GameObject.Find returns only active objects, and Instantiate appends "(Clone)" to the
        // copy's name.
        Assert.NotNull(GameObject.Find("star(Clone)"));
        Assert.True(star.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>What the action prints to the console.</summary>
    protected static string Printed(Action action)
    {
        // Console.Out is restored in finally, so an action that throws does not leave the capture
        // in place.
        var previous = Console.Out;
        var printed = new System.IO.StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(previous); }
        return printed.ToString();
    }

    /// <summary>
    /// 100 pixels per world unit, so (2, 3) becomes (200, 300). DragTo uses the same scale, which
    /// maps DragTo(2, 3) back to world (2, 3).
    /// </summary>
    protected static Vector2 Screen(Vector3 world) { return new Vector2(world.x * 100, world.y * 100); }
    protected static bool Press(GameObject target) { return EngineHost.Press(target, Screen(target.transform.position)); }
    protected static void DragTo(float x, float y) { EngineHost.Drag(new Vector2(x * 100, y * 100)); }
    protected static void Release() { EngineHost.Release(); }
    protected static void Touch(GameObject first, GameObject second) { Assert.True(EngineHost.Touch(first, second)); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static float Alpha(GameObject target) { return target.GetComponent<SpriteRenderer>().color.a; }
    protected static void Hide(GameObject target) { target.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0); }
    /// <summary>
    /// Unlocked means the collider is enabled. Lock only disables it; enabling it is left to the
    /// scripts.
    /// </summary>
    protected static bool Unlocked(GameObject target) { return target.GetComponent<Collider2D>().enabled; }
    protected static void Lock(params GameObject[] targets) { foreach (var t in targets) t.GetComponent<Collider2D>().enabled = false; }
    protected static bool Animating(GameObject target) { return target.GetComponent<Animator>().enabled; }
    protected static bool Playing(GameObject target) { return target.GetComponent<AudioSource>().isPlaying; }
    protected static Vector2 Local(GameObject target) { return target.transform.localPosition; }

    protected static void AssertAt(float x, float y, Vector2 actual)
    {
        // Compares to three decimal places, allowing for float drift across frames.
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
    }
}
