// The start: does Unity's part for the main menu and the level select, with the game's own
// scripts. Art is blank; what the stand-ins do (ads, analytics, store) prints as it happens.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
    static GameObject Make(string name, params Type[] components)
    {
        var made = new GameObject(name);
        foreach (var component in components) made.AddComponent(component);
        return made;
    }

    static void Main()
    {
        // 1. The main menu's named objects.
        Make("controller", typeof(MainScene));
        Make("sky-light-1", typeof(SpriteRenderer), typeof(Animator)).GetComponent<Animator>().enabled = false;
        Make("evil", typeof(SpriteRenderer));
        Make("1", typeof(Animator)).GetComponent<Animator>().enabled = false;
        Make("2", typeof(Animator)).GetComponent<Animator>().enabled = false;
        // The button's MainScene is disabled so the intro runs once; presses still reach it.
        var play = Make("play-button", typeof(BoxCollider2D), typeof(AudioSource), typeof(MainScene));
        play.GetComponent<MainScene>().enabled = false;
        var ads = Make("ads", typeof(GoogleAnalyticsV3), typeof(ShowAdmob)).GetComponent<ShowAdmob>();
        ads.currentScene = "main";
        ads.scenename = "MainScene";
        ads.googleAnalytics = ads.GetComponent<GoogleAnalyticsV3>();
        Make("remove-adds", typeof(BoxCollider2D), typeof(InappManager));

        // 2. The intro.
        for (int second = 1; second <= 4; second++)
        {
            EngineHost.Run(1);
            Console.WriteLine("after " + second + " s, evil is at " + GameObject.Find("evil").transform.position);
        }

        // 3. Play, then the level select.
        EngineHost.Press(play, Vector2.zero);
        EngineHost.Release();
        Console.WriteLine("loaded: " + Application.loadedLevelName);
        var buttons = new List<GameObject>();
        var locks = new List<GameObject>();
        for (int level = 1; level <= 10; level++)
        {
            var button = Make(level.ToString(), typeof(BoxCollider2D), typeof(AudioSource), typeof(GotoNextScene));
            button.GetComponent<BoxCollider2D>().enabled = false;
            button.SetActive(false);
            buttons.Add(button);
            locks.Add(Make("lock" + level, typeof(SpriteRenderer)));
        }
        var select = Make("controller", typeof(SelectionScene)).GetComponent<SelectionScene>();
        select.LevelsList = buttons;
        select.LevelsList2 = locks;
        EngineHost.Step();
        foreach (var button in buttons)
            if (button.activeSelf && button.GetComponent<BoxCollider2D>().enabled) Console.WriteLine("unlocked: level " + button.name);

        // 4. Level 1.
        EngineHost.Press(buttons[0], Vector2.zero);
        Console.WriteLine("loaded: " + Application.loadedLevelName);
    }
}
