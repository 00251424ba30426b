using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

// The engine stand-in is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test opens its scene afresh, as the example does, with the statics that outlive scenes set back.
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Scenes.Register();
        Console.SetOut(output);
    }

    protected static void Open(string scene, int opl = 0, int enemies = 6)
    {
        PlayerPrefs.SetInt("opl", opl);
        DeadEnemyCountScritp.totalEnimies = enemies;
        DeadEnemyCountScritp.deadEnemy = 0;
        PlayerHealthScript.playerhealth = 200;
        GAMEStates.ispauseActive = GAMEStates.issita = false;
        GAMEStates.missiles = 0;
        Host.Load(scene);
        Host.Frame();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    protected static GameObject Find(string path) { return Program.Find(path); }

    // The two halves of the example's click, for what a test does between them.
    protected static void Press(string path)
    {
        Input.mousePosition = Find(path).transform.position;
        Input.buttonDown = true;
        Host.Frame();
    }

    protected static void Release()
    {
        Input.buttonUp = true;
        Host.Frame();
    }

    protected int Count(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }
}
