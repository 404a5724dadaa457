using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, runs the engine's stand-in and takes typed commands from standard input,
/// printing the screen after each. It ends at Application.Quit, "quit" or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene scene = GameScene.Load();
        EngineHost.Run(2f);
        Console.Write(scene.Describe());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            bool goOn;
            try
            {
                goOn = scene.Execute(line);
            }
            catch (Exception e)
            {
                // The engine logs a script's exception and goes on.
                Console.WriteLine("[exception] " + e);
                goOn = true;
            }
            if (line.Trim() != "quit") Console.Write(scene.Describe());
            if (!goOn) break;
        }
    }
}
