/*
 * Prepares the host before any scene is built. It resets EngineHost, sets the application version
 * and names five layers (0, 2, 8, 9, 10), then resolves three file locations. Each location comes
 * from an environment variable if one is set and not empty, otherwise from a default path. Last,
 * it registers one builder per scene name and then the prefab builders.
 */
using System;
using System.IO;
using UnityEngine;

namespace GameHost
{
    // What the project settings and build settings hold: version, layers, login service URL, scenes, prefabs.
    public static class GameSetup
    {
        public const string Version = "1.0.4";

        public static void Install()
        {
            EngineHost.Reset();
            Application.version = Version;
            EngineHost.SetLayerName(0, "Default");
            EngineHost.SetLayerName(2, "Ignore Raycast");
            EngineHost.SetLayerName(8, "Player");
            EngineHost.SetLayerName(9, "BodyPart");
            EngineHost.SetLayerName(10, "InvisibleWall");

            string here = Path.GetDirectoryName(typeof(GameSetup).Assembly.Location);
            // The default is version.txt beside the assembly, turned into an absolute file URI
            // because the setting is read as a URL rather than a plain path.
            bl_LoginDataBase.VersionUrl = Env("VERSION_URL") ?? new Uri(Path.Combine(here, "version.txt")).AbsoluteUri;
            // This default and the login data default below depend on the working directory at
            // startup, not on where the assembly lives.
            PlayerPrefs.FilePath = Env("PLAYERPREFS_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.json");
            bl_LoginDataBase.DataPath = Env("LOGIN_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "logindata.json");

            EngineHost.RegisterScene("Intro", IntroScene.Build);
            EngineHost.RegisterScene("MenuWork", MenuScene.Build);
            EngineHost.RegisterScene(MatchScene.DeathMatch, MatchScene.BuildDeathMatch);
            EngineHost.RegisterScene("ShootingRange", MatchScene.BuildShootingRange);
            EngineHost.RegisterScene("BotMap", MatchScene.BuildBotMap);
            Prefabs.Register();
        }

        static string Env(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            // An empty variable is reported as null, so a variable set to an empty value still
            // falls through to the ?? defaults in Install.
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
