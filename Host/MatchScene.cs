/*
 * Builds the three match maps on one shared layout. Build places the ground, wall, ladder, camera
 * rig, touch joystick, object pool, message displayer, HUD and a GameManager carrying MatchMode
 * and GlobalNetworkControl. It then wires their cross references, UI labels and prefab fields.
 * Each public builder calls Build with a match type, and the range and bot builders then add their
 * own objects. Scene network views get fixed ids: GameManager 1, pool 2, messages 3, objective 4
 * and the bot enemy 5. Prefab fields are looked up by the name constants in Prefabs through
 * EngineHost.GetPrefab.
 */
using UnityEngine;
using ControlFreak2;
using static GameHost.Kit;

namespace GameHost
{
    // The match maps: the deathmatch map OyunMenu.DMMap opens, the shooting range and the bot map.
    public static class MatchScene
    {
        /// <summary>
        /// This is also the name GameSetup registers the deathmatch builder under, so both places
        /// share one string.
        /// </summary>
        public const string DeathMatch = "DeathMatch";

        /// <summary>
        /// The deathmatch map is the plain shared layout with MatchType.TDM and no extra objects.
        /// </summary>
        public static void BuildDeathMatch() { Build(MatchType.TDM); }

        public static void BuildShootingRange()
        {
            Build(MatchType.Offline);
            GameObject range = Obj("RangeUI");
            Fill(range.AddComponent<RootMotion.FinalIK.RangeUI>());
            // Places three targets in a row at z -4. For i = 0, 1, 2 the x positions are -2, 0 and
            // 2, and the targets are named Target1 to Target3.
            for (int i = 0; i < 3; i++)
            {
                GameObject target = Obj("Target" + (i + 1), null, -2 + 2 * i, 0, -4);
                Box(target, new Vector3(0, 1, 0), new Vector3(0.8f, 1.6f, 0.2f));
                // A kinematic body is not moved by physics, so hits do not push the targets out of
                // place.
                target.AddComponent<Rigidbody>().isKinematic = true;
                // Only the middle target (i == 1) is marked as the bullseye.
                target.AddComponent<PointMultiplier>().Bullseye = i == 1;
            }
        }

        public static void BuildBotMap()
        {
            // The bot map uses MatchType.ZM on the shared layout.
            Build(MatchType.ZM);
            // A plain enemy between the red spawns and the wall, wide enough for the spread of a burst.
            GameObject enemy = Obj("Enemy", null, 0, 0, -5);
            enemy.tag = "Enemy";
            // The box is 3 wide, 2 tall and 1 deep, centred 1 unit up, so it spans heights 0 to 2
            // above the ground.
            Box(enemy, new Vector3(0, 1, 0), new Vector3(3, 2, 1));
            enemy.AddComponent<Invector.vCharacterController.AI.vControlAICombat>();
            // Its corpse waits for ZombiYokEt instead of timing out, and every client removes its copy.
            View(enemy, 5);
            CustomDestroy corpse = enemy.AddComponent<CustomDestroy>();
            corpse.Pooled = true;
            corpse.DestroyUnq = true;
        }

        public static void Build(MatchType type)
        {
            GameObject ground = Obj("Ground");
            // The ground box is centred at -0.5 with a height of 1, so its top face lies at y 0.
            // Objects placed at y 0 therefore stand on it.
            Box(ground, new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200));
            GameObject wall = Obj("Wall");
            // The wall is 20 wide (x -10 to 10), spans heights 0 to 4 and is 1 deep, from z -0.5
            // to 0.5. It separates the red spawns at negative z from the blue spawns at positive
            // z.
            Box(wall, new Vector3(0, 2, 0), new Vector3(20, 4, 1));
            Ladder();

            // The rig starts at z -10, the same spot as RedSpawn1.
            GameObject rig = Obj("cam", null, 0, 0, -10);
            rig.AddComponent<CameraRig>();
            CamReposition camReposition = rig.AddComponent<CamReposition>();
            GameObject cameraObject = Obj("Main Camera", rig);
            cameraObject.tag = "MainCamera";
            Camera camera = cameraObject.AddComponent<Camera>();

            GameObject cf2Rig = Obj("CF2-Rig");
            Add<TouchJoystick>("TouchJoystick", cf2Rig);

            GameObject poolObject = Obj("ObjectPool");
            ObjectPool pool = poolObject.AddComponent<ObjectPool>();
            // The pool's view takes fixed scene id 2.
            pool.pView = View(poolObject, 2);
            pool.poolHolder = Obj("PoolHolder", poolObject).transform;
            // The pool holds the impact prefab as Bullets and the muzzle prefab as Others.
            pool.Bullets = EngineHost.GetPrefab(Prefabs.Impact);
            pool.Others = EngineHost.GetPrefab(Prefabs.Muzzle);

            GameObject messages = Obj("MessageDisplayer");
            View(messages, 3);
            Fill(messages.AddComponent<MessageDisplayer>());

            bl_HudManager hud = Obj("HudManager").AddComponent<bl_HudManager>();

            GameObject gm = Obj("GameManager");
            View(gm, 1);
            MatchMode mm = gm.AddComponent<MatchMode>();
            GlobalNetworkControl gnc = gm.AddComponent<GlobalNetworkControl>();
            mm.TypeOfMatch = type;
            // Both teams start with 50 tickets.
            mm.Team1_Tickets = 50;
            mm.Team2_Tickets = 50;

            // The objective waits inactive until MatchMode opens it once the match starts.
            GameObject objectiveObject = Obj("Objective", null, 15, 0, 0);
            View(objectiveObject, 4);
            // The trigger box is 4 by 4 across and 2 tall, centred 15 units along x from the
            // wall's centre.
            Box(objectiveObject, new Vector3(0, 1, 0), new Vector3(4, 2, 4), true);
            Objective objective = objectiveObject.AddComponent<Objective>();
            objective.Match_Settings = mm;
            Fill(objective);
            mm.OBJ1 = objective;
            // The objective is deactivated after its components are added and Fill has run, so it
            // and every child Fill created under it start inactive together.
            objectiveObject.SetActive(false);

            // The HUD, team, death and end screens with the texts they hold.
            gnc.NetUI = Inactive("NetUI", gm);
            gnc.ChooseTeam = Label("ChooseTeam", gnc.NetUI, "CHOOSE YOUR TEAM");
            gnc.ClassPickUI = Inactive("ClassPickUI", gm);
            Label("PickClass", gnc.ClassPickUI, "PICK YOUR CLASS");
            gnc.GameUI = Inactive("GameUI", gm);
            // Texts finds each name as a public field on the owner by reflection and assigns it a
            // new empty label under the panel. Every name listed must therefore match a public
            // field of that owner.
            Texts(gnc, gnc.GameUI, "Health", "Ammo", "magazine", "SkillLeft", "Score");
            // MatchMode's team labels also sit on GameUI, so they show and hide together with
            // GlobalNetworkControl's labels.
            Texts(mm, gnc.GameUI, "Team1Ticket", "Team2Ticket", "Team1Score", "Team2Score", "Team1Kills", "Team2Kills", "TotalCoins");
            GameObject settings = Inactive("SettingsUI", gm);
            // The settings panel itself is stored in no field; only its labels reach gnc.
            Texts(gnc, settings, "QualityText", "ShadowsText", "AnisotropicText", "FPSText", "CameraText", "VolumeText", "SensitivityText", "AIMSensitivityText", "LanguageText");
            gnc.DeathScreenUI = Inactive("DeathScreenUI", gm);
            Texts(gnc, gnc.DeathScreenUI, "DeathscreenKiller", "timerText");
            mm.GameEndUI = Inactive("GameEndUI", gm);
            Texts(mm, mm.GameEndUI, "TotalXP");
            // Each end-screen label sits inside its own panel object under GameEndUI.
            mm.Team1KillsEnd = Label("Team1KillsEnd", Obj("Team1KillsEndPanel", mm.GameEndUI));
            mm.Team2KillsEnd = Label("Team2KillsEnd", Obj("Team2KillsEndPanel", mm.GameEndUI));
            mm.Team1ScoreEnd = Label("Team1ScoreEnd", Obj("Team1ScoreEndPanel", mm.GameEndUI));
            mm.Team2ScoreEnd = Label("Team2ScoreEnd", Obj("Team2ScoreEndPanel", mm.GameEndUI));

            // The crosshair starts inactive under GameUI, so it shows only when both it and GameUI
            // are active.
            gnc.Crosshair = Inactive("Crosshair", gnc.GameUI);
            gnc.Crosshair.AddComponent<Animator>();
            ClassSetup classIcon = Add<ClassSetup>("Primary", gnc.GameUI);
            // The RawImage goes on the same object as ClassSetup, so gnc.Primary and the class
            // icon share one object.
            gnc.Primary = classIcon.gameObject.AddComponent<UnityEngine.UI.RawImage>();
            Fill(classIcon);

            gnc.ServerName = "v1";
            gnc.pool = pool;
            gnc.hudmanager = hud;
            gnc.CF2Rig = cf2Rig;
            gnc.cam = rig;
            gnc.Mcamera = camera;
            gnc.Cam = camReposition;
            gnc.MM_Script = mm;
            gnc.RogueUserInfo = Obj("RogueUserInfo");
            gnc.AgentUserInfo = Obj("AgentUserInfo");
            gnc.UserPrefab = EngineHost.GetPrefab(Prefabs.Player);
            gnc.UserTopPrefab = EngineHost.GetPrefab(Prefabs.ScoreRow);
            gnc.MedkitSkill = EngineHost.GetPrefab(Prefabs.Medkit);
            gnc.AmmokitSkill = EngineHost.GetPrefab(Prefabs.AmmoBox);
            gnc.TripMineRogue = EngineHost.GetPrefab(Prefabs.MineRogue);
            gnc.TripMineAgent = EngineHost.GetPrefab(Prefabs.MineAgent);
            gnc.Smoke = EngineHost.GetPrefab(Prefabs.Smoke);
            gnc.FragGrenade = EngineHost.GetPrefab(Prefabs.Grenade);
            // Red spawns sit at z -10 and -12 with no rotation. Blue spawns sit at z 10 and 12 and
            // are turned 180 degrees about Y, so each team faces the wall at z 0.
            gnc.RedTeamSpawns = new[] { Obj("RedSpawn1", null, 0, 0, -10).transform, Obj("RedSpawn2", null, 0, 0, -12).transform };
            gnc.BlueTeamSpawns = new[] { Obj("BlueSpawn1", null, 0, 0, 10).transform, Obj("BlueSpawn2", null, 0, 0, 12).transform };
            gnc.RedTeamRotation = Quaternion.identity;
            gnc.BlueTeamRotation = Quaternion.Euler(0, 180, 0);
            // Fill runs last on both components, so every reference set above survives and only
            // fields still null get default children or assets.
            Fill(gnc);
            Fill(mm);
        }

        static void Ladder()
        {
            // The ladder stands at x -8, in front of the wall.
            GameObject ladder = Obj("Ladder", null, -8, 0, 0);
            Transform climb = Obj("LadderPos", ladder, 0, 0, -0.4f).transform;
            // The bottom trigger is a 1-unit box at local height 0.5 and z -0.5, which is the
            // wall's near face. The top trigger at height 4.5 sits just above the 4-unit wall.
            LaddeTriggers bottom = Add<LaddeTriggers>("LadderBottom", ladder, 0, 0.5f, -0.5f);
            Box(bottom.gameObject, Vector3.zero, new Vector3(1, 1, 1), true);
            // Only the bottom trigger is the starter. Both triggers share the same LadderPos climb
            // point.
            bottom.Starter = true;
            bottom.LadderPos = climb;
            LaddeTriggers top = Add<LaddeTriggers>("LadderTop", ladder, 0, 4.5f, -0.5f);
            Box(top.gameObject, Vector3.zero, new Vector3(1, 1, 1), true);
            top.LadderPos = climb;
        }
    }
}
