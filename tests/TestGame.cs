using System;
using System.IO;
using GameHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its world in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the Host does, with its own PlayerPrefs and login files, and drives it.
public class TestGame : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    public readonly StringWriter Log = new StringWriter();

    public TestGame(string versionUrl = null)
    {
        Directory.CreateDirectory(Folder);
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Folder, "playerprefs.json"));
        Environment.SetEnvironmentVariable("LOGIN_DATA_PATH", Path.Combine(Folder, "logindata.json"));
        Environment.SetEnvironmentVariable("VERSION_URL", versionUrl);
        Start();
    }

    // A new run of the program over the same files, as a restart would be.
    public void Start()
    {
        EngineHost.Output = Log;
        GameSetup.Install();
        SceneManager.LoadScene(0);
    }

    public void Frames(int n) { EngineHost.Frames(n); }

    // Runs typed commands as the Host reads them, e.g. "click OyunMenu.SkillsMenu".
    public void Do(params string[] commands)
    {
        foreach (string c in commands) Commands.Execute(c);
    }

    public T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    public static GameObject Named(string name) { return GameObject.Find(name); }

    public void ToMenu()
    {
        Frames(160);
        Do("click Startup.PlayAsGuest");
        Frames(5);
        Assert.Equal("MenuWork", EngineHost.ActiveSceneName);
    }

    public void ToMap(string scene)
    {
        ToMenu();
        if (scene == MatchScene.DeathMatch) Do("click OyunMenu.DMMap " + scene);
        else Do(scene == "ShootingRange" ? "click MasterManager.LoadSRScene" : "click MasterManager.LoadBOTScene");
        Frames(5);
        Assert.Equal(scene, EngineHost.ActiveSceneName);
    }

    // Joins the match on a team with a class and returns the spawned player.
    public GameObject Spawn(string scene = MatchScene.DeathMatch, int team = 0, int playerClass = 0)
    {
        ToMap(scene);
        Do("click GlobalNetworkControl.Spawn " + team, "click GlobalNetworkControl.RealSpawn " + playerClass);
        Frames(5);
        GameObject player = Find<GlobalNetworkControl>().OurPlayer;
        Assert.NotNull(player);
        return player;
    }

    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.Output = Console.Out;
        foreach (string v in new[] { "PLAYERPREFS_PATH", "LOGIN_DATA_PATH", "VERSION_URL" }) Environment.SetEnvironmentVariable(v, null);
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
