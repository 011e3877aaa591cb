// Stand-in for the Unity engine: Social and UnityEngine.SocialPlatforms, with no sign-in service (Authenticate answers false).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
            public string userName { get { return ""; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social.ShowAchievementsUI");
        }
    }
}
