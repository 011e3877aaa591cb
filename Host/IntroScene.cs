/*
 * Builds the intro scene. A Startup object gets a notice group that starts transparent, two notice
 * labels and five inactive caption panels, all assigned to its fields. The scene also has two root
 * objects that hold only bl_SaveInfo and MasterManager.
 */
using UnityEngine;
using static GameHost.Kit;

namespace GameHost
{
    // Scene 0 "Intro": the notice, the version check panels, and the objects kept for the whole session.
    public static class IntroScene
    {
        public static void Build()
        {
            GameObject root = Obj("Startup");
            Startup startup = root.AddComponent<Startup>();
            startup.waitingTime = 3;
            startup.target = Add<CanvasGroup>("Notice", root);
            // Alpha 0 makes the notice group start fully transparent while its object stays
            // active.
            startup.target.alpha = 0;
            startup.BeforePlaying = Label("BeforePlaying", startup.target.gameObject, "Before Playing");
            startup.BeforePlaying2 = Label("BeforePlaying2", startup.target.gameObject, "Servers hold up to 500 players at once. If you can't connect, try again or wait a little.");
            startup.LoginManager = Panel("LoginManager", root, "PLAY AS GUEST");
            startup.VersionGuncel = Panel("VersionGuncel", root, "A NEW VERSION IS OUT: UPDATE / NOT NOW");
            startup.InternetError = Panel("InternetError", root, "NO INTERNET CONNECTION: TRY AGAIN");
            startup.DatabaseError = Panel("DatabaseError", root, "SERVER ERROR: TRY AGAIN");
            startup.LoadingScreen = Panel("LoadingScreen", root, "LOADING...");
            // Fill runs after the hand-set fields because it skips any field that is already
            // non-null. Those references stay as set, and only the remaining empty inspector
            // fields of Startup get default children.
            Fill(startup);

            Obj("PlayerInfo").AddComponent<bl_SaveInfo>();
            Obj("MasterManager").AddComponent<MasterManager>();
        }

        /// <summary>
        /// Each panel starts inactive and holds one caption label named after the panel plus
        /// "Text", for example "InternetErrorText".
        /// </summary>
        static GameObject Panel(string name, GameObject parent, string caption)
        {
            GameObject panel = Inactive(name, parent);
            Label(name + "Text", panel, caption);
            return panel;
        }
    }
}
