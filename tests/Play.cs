using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host as a new run of the program would, and runs the host's
/// commands, returning what they print.</summary>
static class Play
{
    static readonly StringWriter output = new StringWriter();
    static Dictionary<FieldInfo, object> statics;

    /// <summary>Starts the scene with these PlayerPrefs stored (key, value pairs).</summary>
    public static void Start(string scene, params object[] prefs)
    {
        if (statics == null)
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".playerprefs"));
            Console.SetOut(output);
            statics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(GamePlay).Assembly.GetTypes())
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly && !type.ContainsGenericParameters) statics[f] = f.GetValue(null);
        }
        // Statics of the game start over, as in a new process.
        foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, s.Value);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int n) PlayerPrefs.SetInt((string)prefs[i], n);
            else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
        }
        PlayerPrefs.Save();
        output.GetStringBuilder().Clear();
        Host.Commands.Start(scene);
    }

    /// <summary>Runs the commands, one a line, and returns what was printed since the last call.</summary>
    public static string Run(params string[] commands)
    {
        foreach (string command in commands) Host.Commands.Run(command);
        // A script that throws is logged and the frame goes on, as in the engine: a test fails on it.
        Assert.Empty(Engine.Errors);
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static bool Active(string name) { return GameObject.Find(name) != null; }

    /// <summary>The gun the player holds.</summary>
    public static Gun CurrentGun { get { return GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun; } }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text; }

    /// <summary>The name of the sprite the button NAME shows.</summary>
    public static string Sprite(string button) { return GameObject.Find(button).GetComponent<UnityEngine.UI.Image>().sprite.name; }
}
