using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens scenes through example/'s builders and reads what the engine printed.</summary>
static class Play
{
    /// <summary>A fresh engine with example/'s prefabs and scenes; nothing loaded yet.</summary>
    public static void Fresh()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    public static void Open(int scene)
    {
        Host.LoadScene(scene);
        Host.Step();
    }

    public static void Menus()
    {
        Fresh();
        Open(0);
    }

    /// <summary>Scene 0, then the level's scene, as the loading screen leads there.</summary>
    public static void Level(int mode, int level = 0, int character = 0)
    {
        Menus();
        Enter(mode, level, character);
    }

    /// <summary>The level's scene, from the scene now open.</summary>
    public static void Enter(int mode, int level = 0, int character = 0)
    {
        Constants.CurrentMode = mode;
        Constants.CurrentLevel = level;
        Constants.CurrentCharacter = character;
        Open(mode + 1);
    }

    public static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

    public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>Puts the player on the first object of that tag, or else that name, and runs a frame.</summary>
    public static void Touch(string tagOrName)
    {
        Player.transform.position = (GameObject.FindGameObjectWithTag(tagOrName) ?? GameObject.Find(tagOrName)).transform.position;
        Host.Step();
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
