// Stand-in for the login service: the version URL setting and per-user data kept in a local JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class bl_LoginDataBase
{
    public enum URLType
    {
        GetVersion
    }

    public static string VersionUrl = Environment.GetEnvironmentVariable("VERSION_URL");
    public static string DataPath = Environment.GetEnvironmentVariable("LOGIN_DATA_PATH") ?? "logindata.json";

    private static bl_LoginDataBase instance;
    public static bl_LoginDataBase Instance => instance ?? (instance = new bl_LoginDataBase());

    public string OnLoginLoadLevel = "MenuWork";

    public string GetUrl(URLType type)
    {
        return VersionUrl;
    }

    public void SetUserData(string userName, Dictionary<string, string> values)
    {
        if (string.IsNullOrEmpty(userName))
        {
            UnityEngine.Debug.LogWarning("bl_LoginDataBase: no user signed in, nothing stored");
            return;
        }
        var all = Load();
        Dictionary<string, string> user;
        if (!all.TryGetValue(userName, out user))
            all[userName] = user = new Dictionary<string, string>();
        foreach (var pair in values)
            user[pair.Key] = pair.Value;
        File.WriteAllText(DataPath, JsonSerializer.Serialize(all));
    }

    public Dictionary<string, string> GetUserData(string userName)
    {
        Dictionary<string, string> user;
        return Load().TryGetValue(userName, out user) ? user : new Dictionary<string, string>();
    }

    private static Dictionary<string, Dictionary<string, string>> Load()
    {
        if (!File.Exists(DataPath))
            return new Dictionary<string, Dictionary<string, string>>();
        return JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(DataPath));
    }
}
