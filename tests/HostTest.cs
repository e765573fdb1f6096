using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the program through the host, with its own PlayerPrefs file
/// and what it prints.</summary>
public abstract class HostTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.GetTempFileName();

    protected HostTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected string Printed => output.ToString();
    protected static void Run(params string[] lines) => Array.ForEach(lines, Host.Run);
    protected static GameObject Obj(string name) => Engine.Find(name);
    protected static bool Shown(string name) => Engine.Find(name) != null;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>Starts the program and loads "Game Play" on that level.</summary>
    protected static void Level(int n)
    {
        PlayerPrefs.SetInt("CurentLevel", n);
        Host.Start();
        Run("load Game Play");
    }
}
