using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as a new player would: no saved prefs, normal time, the example's scenes registered.
static class Game
{
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameConstants.Score = 0;
        GameConstants.zombie_death = false;
        Scenes.Register();
    }

    // Loads a scene that fill makes, its objects waking up together once it returns.
    public static void Play(Action fill)
    {
        Reset();
        Engine.Scene(99, "Test", () => Scenes.Build("Test", fill));
        Engine.Load("Test");
    }

    // The gameplay scene with that level selected.
    public static Gameplay_Script_Handler Level(int level)
    {
        PlayerPrefs.SetInt("Selected_level", level);
        return Scenes.Gameplay();
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Text(string name) => Find<UnityEngine.UI.Text>(name).text;
    public static bool Shown(string name) => GameObject.Find(name) != null;

    // The object shows up only once that many seconds have run.
    public static void ShowsAfter(string name, float seconds)
    {
        Engine.Run(seconds - 0.1f);
        Xunit.Assert.False(Shown(name));
        Engine.Run(0.2f);
        Xunit.Assert.True(Shown(name));
    }

    public static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    // A collider touching a trigger, sent as the physics engine sends it.
    public static Collider Touch(GameObject trigger, string tag, string name = "Other")
    {
        var other = Scenes.Add<BoxCollider>(name);
        other.gameObject.tag = tag;
        trigger.SendMessage("OnTriggerEnter", other);
        return other;
    }
}
