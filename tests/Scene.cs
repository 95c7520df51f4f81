// Plays the example's scene through its own commands, as a user of the example would, with the
// output kept for the test. Each test starts as a new launch of the program does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
    static readonly Type[] _launchTypes = { typeof(Screen), typeof(Controller), typeof(ProcBattle), typeof(aStartWnd), typeof(aBattleWnd), typeof(aMsgBoxWnd), typeof(AdInterstitial), typeof(AdBanner) };
    static Dictionary<FieldInfo, object> _launchValues;

    /// <summary>
    /// A new launch: the game's static fields as the program started with them, records in a file
    /// of the test's own, and the example's scene after its first frame.
    /// </summary>
    public static void Launch()
    {
        if (_launchValues == null)
        {
            _launchValues = new Dictionary<FieldInfo, object>();
            foreach (Type type in _launchTypes)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsInitOnly && !field.IsLiteral)
                        _launchValues[field] = field.GetValue(null);
        }
        foreach (KeyValuePair<FieldInfo, object> pair in _launchValues)
            pair.Key.SetValue(null, pair.Value);
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "duck-test-prefs-" + Guid.NewGuid() + ".txt");
        Shell.Build();
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Shell.Do(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        Console.Write(output.ToString());
        return output.ToString();
    }

    /// <summary>
    /// From a new launch to the wait window.
    /// </summary>
    public static void ToWaitWindow()
    {
        Launch();
        Do("wait 1.2", "click btnStart", "wait 0.1");
    }

    /// <summary>
    /// From a new launch into a round, the picture found.
    /// </summary>
    public static void ToBattle()
    {
        ToWaitWindow();
        Do("found", "wait 0.1", "click btnGo", "wait 0.2");
    }
}
