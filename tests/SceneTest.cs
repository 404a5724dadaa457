using System;
using System.IO;
using PIPE_PACKAGE;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the scene that Play builds, with PlayerPrefs cleared and the game's statics as at launch,
/// and reads what the stand-ins print.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected GameScene scene;

    static SceneTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "tests-playerprefs-" + Environment.ProcessId + ".json"));
    }

    protected SceneTest()
    {
        Console.SetOut(output);
        Environment.SetEnvironmentVariable("PUSH_ADS", null);
        PlayerPrefs.DeleteAll();
        Utilsgame.ModeGame = Utilsgame.GameMode.MODE_5X5;
        Utilsgame.ModeMenu = MenuMode.HOME_SCREEN;
        Utilsgame.LevelGame = 1;
        Utilsgame.hintGame.Clear();
        Utilsgame.hintNumber = 3;
    }

    /// <summary>Loads the scene and runs its first 2 seconds, as the start does.</summary>
    protected void Start()
    {
        scene = GameScene.Load();
        EngineHost.Run(2f);
    }

    /// <summary>Runs the commands one after another, as typed into the start.</summary>
    protected void Do(params string[] commands)
    {
        foreach (string command in commands) scene.Execute(command);
    }

    protected string Output { get { return output.ToString(); } }

    protected static int Count(string text, string part) { return text.Split(part).Length - 1; }

    /// <summary>The object of that name under Canvas, active or not.</summary>
    protected GameObject Find(string name) { return Find(scene.Canvas.transform, name); }

    static GameObject Find(Transform node, string name)
    {
        if (node.name == name) return node.gameObject;
        for (int i = 0; i < node.childCount; i++)
        {
            GameObject found = Find(node.GetChild(i), name);
            if (found) return found;
        }
        return null;
    }

    protected bool Active(string name) { return Find(name).activeInHierarchy; }

    protected static void WritePush(string json)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        Environment.SetEnvironmentVariable("PUSH_ADS", path);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("PUSH_ADS", null);
    }
}
