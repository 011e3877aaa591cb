/*
 * Registers one builder per prefab name with EngineHost and defines those builders. The player
 * builder makes the largest object: six guns, hand, aim and holster anchors, Health with hit zones
 * and fists, and gameplay components that all refer to one another. The other builders make
 * networked effects, pickup stations, mines, smoke, grenades and explosions. Builders look up the
 * muzzle, blood, impact, explosion and user info prefabs through EngineHost.GetPrefab, using the
 * same name constants they are registered under. Each prefab view is created without an id, unlike
 * the fixed scene ids used in MatchScene.
 */
using UnityEngine;
using static GameHost.Kit;

namespace GameHost
{
    // The prefabs PhotonNetwork.Instantiate and Instantiate take by name.
    public static class Prefabs
    {
        /// <summary>
        /// Each constant is both the registration key and the name a builder gives its root object.
        /// </summary>
        public const string Player = "Player";
        public const string UserInfoRow = "UserInfo";
        public const string ScoreRow = "UserTop";
        public const string Impact = "ConcreteImpactPhoton";
        public const string Muzzle = "MuzzlePhoton";
        public const string Blood = "BloodImpact";
        public const string Medkit = "HealthGenerate";
        public const string AmmoBox = "Restock";
        public const string MineRogue = "TripMineRogue";
        public const string MineAgent = "TripMineAgent";
        public const string Smoke = "Smoke";
        public const string Grenade = "FragGrenade";
        public const string Explosion = "Explosion";

        public static void Register()
        {
            EngineHost.RegisterPrefab(Player, BuildPlayer);
            EngineHost.RegisterPrefab(UserInfoRow, BuildUserInfo);
            EngineHost.RegisterPrefab(ScoreRow, BuildScoreRow);
            // The lambdas pass the name and a type or team to a shared builder. Impact and muzzle
            // share one effect builder, the two stations share one, and the two mines share one.
            EngineHost.RegisterPrefab(Impact, () => PooledEffect(Impact));
            EngineHost.RegisterPrefab(Muzzle, () => PooledEffect(Muzzle));
            EngineHost.RegisterPrefab(Blood, BuildBlood);
            EngineHost.RegisterPrefab(Medkit, () => Station(Medkit, Restocker.TypeStock.Health));
            EngineHost.RegisterPrefab(AmmoBox, () => Station(AmmoBox, Restocker.TypeStock.Bullet));
            // The rogue mine gets team 0 and the agent mine gets team 1; the value goes to
            // TripMineDetect.MyTeam.
            EngineHost.RegisterPrefab(MineRogue, () => Mine(MineRogue, 0));
            EngineHost.RegisterPrefab(MineAgent, () => Mine(MineAgent, 1));
            EngineHost.RegisterPrefab(Smoke, BuildSmoke);
            EngineHost.RegisterPrefab(Grenade, BuildGrenade);
            EngineHost.RegisterPrefab(Explosion, BuildExplosion);
        }

        static GameObject BuildPlayer()
        {
            GameObject p = Obj(Player);
            p.tag = "Player";
            // Layer 8 is the layer GameSetup names "Player".
            p.layer = 8;
            p.AddComponent<Animator>();
            View(p);
            // The body box is 0.6 wide and 1.8 tall, centred at 0.9, so it spans from the feet at
            // 0 to the head at 1.8.
            Box(p, new Vector3(0, 0.9f, 0), new Vector3(0.6f, 1.8f, 0.6f));
            p.AddComponent<Rigidbody>();
            AnimStates states = p.AddComponent<AnimStates>();
            // The player gets the same outfit parts and counts as the menu preview character.
            CustomCharacter outfit = MenuScene.Outfit(p);

            GameObject weapons = Obj("Weapons", p, 0, 1, 0);
            // The arguments are damage, fireRate, loaded rounds, reserve rounds and scope. The
            // pistol, for example, gets 15 damage, 0.25 fireRate, 12 loaded and 36 in reserve.
            // Only RecGun is built with a scope.
            WeaponInfo pistol = Gun("Pistol", weapons, 15, 0.25f, 12, 36, false);
            WeaponInfo med = Gun("MedGun", weapons, 22, 0.1f, 30, 90, false);
            WeaponInfo rec = Gun("RecGun", weapons, 70, 1f, 5, 20, true);
            WeaponInfo eng = Gun("EngGun", weapons, 18, 0.08f, 35, 105, false);
            WeaponInfo heav = Gun("HeavGun", weapons, 24, 0.12f, 60, 180, false);
            WeaponInfo assau = Gun("AssauGun", weapons, 25, 0.1f, 30, 90, false);

            WeaponControl wc = p.AddComponent<WeaponControl>();
            wc.WeaponParent = weapons.transform;
            wc.Pistol = pistol.transform;
            // The Rifle slot takes the med gun. The pistol starts as the current gun and the med
            // gun starts holstered.
            wc.Rifle = med.transform;
            wc.CurrentGun = pistol.gameObject;
            wc.HolsterGun = med.gameObject;
            wc.HandPos = Obj("HandPos", p, 0.3f, 1.1f, 0.3f).transform;
            wc.RiflePlaceHip = Obj("RiflePlaceHip", p, 0.2f, 1.1f, 0.35f).transform;
            wc.RiflePlaceHolster = Obj("RiflePlaceHolster", p, 0, 1.3f, -0.25f).transform;
            wc.PistolPlaceHip = Obj("PistolPlaceHip", p, 0.25f, 0.95f, 0.35f).transform;
            wc.PistolPlaceHolster = Obj("PistolPlaceHolster", p, 0.25f, 0.9f, 0).transform;
            wc.PistolPlaceCover = Obj("PistolPlaceCover", p, 0.2f, 1.2f, 0.35f).transform;
            wc.BlockedPos = Obj("BlockedPos", p, 0.2f, 1.2f, 0.35f).transform;
            wc.BlockedPosLHS = Obj("BlockedPosLHS", p, -0.2f, 1.2f, 0.35f).transform;
            // The aim and blind-fire places kick back along their parent's X with the recoil.
            GameObject aimR = Obj("AimRHS", p, 0.25f, 1.45f, 0.35f), aimL = Obj("AimLHS", p, -0.25f, 1.45f, 0.35f);
            GameObject blindR = Obj("BlindFireRHS", p, 0.3f, 1.7f, 0.35f), blindL = Obj("BlindFireLHS", p, -0.3f, 1.7f, 0.35f);
            // The rifle and pistol aim places for one side share a parent, so any movement of
            // AimRHS or AimLHS moves both.
            wc.RiflePlaceAimRHS = Obj("RiflePlaceAimRHS", aimR).transform;
            wc.PistolPlaceAimRHS = Obj("PistolPlaceAimRHS", aimR).transform;
            wc.RiflePlaceAimLHS = Obj("RiflePlaceAimLHS", aimL).transform;
            wc.PistolPlaceAimLHS = Obj("PistolPlaceAimLHS", aimL).transform;
            // The blind-fire places follow the same pattern: both right-side places share
            // BlindFireRHS and both left-side places share BlindFireLHS.
            wc.RiflePlaceBlindFire = Obj("RiflePlaceBlindFire", blindR).transform;
            wc.PistolPlaceBlindFire = Obj("PistolPlaceBlindFire", blindR).transform;
            wc.RiflePlaceBlindFireLHS = Obj("RiflePlaceBlindFireLHS", blindL).transform;
            wc.PistolPlaceBlindFireLHS = Obj("PistolPlaceBlindFireLHS", blindL).transform;
            wc.hasMuzzle = true;
            // The muzzle flash, the hit effect (blood) and the miss effect (impact) are looked up
            // by name from the registered prefabs.
            wc.MuzzleFlash = EngineHost.GetPrefab(Muzzle);
            wc.hitEffect = EngineHost.GetPrefab(Blood);
            wc.missEffect = EngineHost.GetPrefab(Impact);

            InputControl input = p.AddComponent<InputControl>();
            // A new OtherSettings instance is assigned so input.other starts as a fresh object.
            input.other = new InputControl.OtherSettings();

            Health health = p.AddComponent<Health>();
            health.hurtSFX = Clip("Hurt");
            health.SpawnProtect = Inactive("SpawnProtect", p);
            health.deathmessage = Inactive("DeathMessage", p);
            // WeaponInfo1 to WeaponInfo6 follow the order pistol, med, rec, eng, heav, assau.
            // These are the same gun objects WeaponControl and PlayerInfo refer to.
            health.WeaponInfo1 = pistol;
            health.WeaponInfo2 = med;
            health.WeaponInfo3 = rec;
            health.WeaponInfo4 = eng;
            health.WeaponInfo5 = heav;
            health.WeaponInfo6 = assau;
            // The left fist sits at x -0.3, the right fist at 0.3 and the kick at 0. Fist places
            // each one 1.2 up and 0.45 forward.
            wc.FistDamage = new[] { Fist("LeftFist", p, health, -0.3f), Fist("RightFist", p, health, 0.3f), Fist("Kick", p, health, 0) };
            // The head zone gets a multiplier of 30, while the chest and legs get 0. The head box
            // spans heights 1.525 to 1.775, inside the body's 1.8.
            HitZone("Head", p, health, new Vector3(0, 1.65f, 0), new Vector3(0.25f, 0.25f, 0.25f), 30);
            HitZone("Chest", p, health, new Vector3(0, 1.15f, 0), new Vector3(0.5f, 0.7f, 0.3f), 0);
            HitZone("Legs", p, health, new Vector3(0, 0.4f, 0), new Vector3(0.4f, 0.8f, 0.3f), 0);

            PlayerInfo info = p.AddComponent<PlayerInfo>();
            info.showname = true;
            info.NameTXT = Label("NameTXT", Obj("NameCanvas", p, 0, 2.1f, 0));
            info.MedGun = med.gameObject;
            info.RecGun = rec.gameObject;
            info.EngGun = eng.gameObject;
            info.HeavGun = heav.gameObject;
            info.AssauGun = assau.gameObject;
            info.CustomUserScript = outfit;
            info.UserInfoPrefab = EngineHost.GetPrefab(UserInfoRow);
            // The bands array is empty, so the player has no band objects.
            info.bands = new GameObject[0];

            SkillsSystem skills = p.AddComponent<SkillsSystem>();
            // Skills spawn either at the ground 1 unit ahead or from the hand point at (0.3, 1.5,
            // 0.6).
            skills.SpawnPosition = Obj("SkillSpawn", p, 0, 0.2f, 1).transform;
            skills.SpawnPositionHand = Obj("SkillSpawnHand", p, 0.3f, 1.5f, 0.6f).transform;
            skills.UseSFX = Clip("SkillUse");

            CoverSystemControl cover = p.AddComponent<CoverSystemControl>();
            // Mask 1 << 0 equals 1, which selects only layer 0 ("Default"). The player's own layer
            // 8 is left out of the mask.
            cover.CastLayer = 1 << 0;
            cover.CoverDetector = Obj("CoverDetector", p, 0, 1, 0.35f).transform;
            cover.CoverDetectorLeft = Obj("CoverDetectorLeft", p, -0.4f, 1, 0.35f).transform;
            cover.CoverDetectorRight = Obj("CoverDetectorRight", p, 0.4f, 1, 0.35f).transform;
            cover.CoverDetectorUp = Obj("CoverDetectorUp", p, 0, 1.6f, 0.35f).transform;

            ParkourDetecter parkour = p.AddComponent<ParkourDetecter>();
            parkour.ParkourDetector = Obj("ParkourDetector", p, 0, 0.4f, 0.35f).transform;
            parkour.ParkourDetectorTop = Obj("ParkourDetectorTop", p, 0, 1.6f, 0.35f).transform;
            parkour.ParkourDetectorDense = Obj("ParkourDetectorDense", p, 0, 1, 0.35f).transform;
            parkour.ParkourDetectorJump = Obj("ParkourDetectorJump", p, 0, 0.1f, 0).transform;
            // A 90 degree rotation about X turns the detector's forward axis straight down from
            // 0.1 above the feet.
            parkour.ParkourDetectorJump.localRotation = Quaternion.Euler(90, 0, 0);

            p.AddComponent<LadderControl>();
            p.AddComponent<UIControl>().GotKill = Clip("GotKill");
            p.AddComponent<GlobalVars>();
            p.AddComponent<Score>();
            p.AddComponent<IKControl>();
            // The network control gets the same AnimStates instance added above.
            p.AddComponent<PlayerNetworkControl>().AS_Scripts = states;
            p.AddComponent<MovementSync>();
            return p;
        }

        static WeaponInfo Gun(string name, GameObject parent, float damage, float fireRate, int clip, int reserve, bool scope)
        {
            GameObject gun = Obj(name, parent);
            WeaponInfo w = gun.AddComponent<WeaponInfo>();
            // The right-handed grip puts the left hand forward at z 0.3. The left-handed grip
            // mirrors it, with the right hand forward.
            w.LeftHand_R = Obj("LeftHand_R", gun, -0.05f, -0.05f, 0.3f).transform;
            w.RightHand_R = Obj("RightHand_R", gun, 0.05f, -0.05f, 0).transform;
            w.LeftHand_L = Obj("LeftHand_L", gun, -0.05f, -0.05f, 0).transform;
            w.RightHand_L = Obj("RightHand_L", gun, 0.05f, -0.05f, 0.3f).transform;
            w.bulletspawn = Obj("BulletSpawn", gun, 0, 0.05f, 0.6f).transform;
            w.Damage = damage;
            w.fireRate = fireRate;
            // AmmoLeft takes the loaded rounds. megazine and maxmegazine both take the reserve, so
            // each gun starts with a full reserve.
            w.AmmoLeft = clip;
            w.megazine = reserve;
            w.maxmegazine = reserve;
            w.hasScope = scope;
            // The shot clip is named after the gun, for example "RecGunShot". Every gun shares the
            // one name "EmptyShot" for its empty clip.
            w.gunShot = Clip(name + "Shot");
            w.EmptyShot = Clip("EmptyShot");
            return w;
        }

        static GameObject Fist(string name, GameObject player, Health health, float x)
        {
            // Each fist starts inactive with a trigger sphere of radius 0.15.
            GameObject go = Inactive(name, player);
            go.transform.localPosition = new Vector3(x, 1.2f, 0.45f);
            SphereCollider sphere = go.AddComponent<SphereCollider>();
            sphere.isTrigger = true;
            sphere.radius = 0.15f;
            FistDamage fist = go.AddComponent<FistDamage>();
            fist.plyahealth = health;
            // Every fist and the kick deal 10 damage and spawn the blood prefab on a hit.
            fist.damage = 10;
            fist.photonFist = true;
            fist.bloodfx = EngineHost.GetPrefab(Blood);
            fist.SFXHit = Clip("Punch");
            return go;
        }

        /// <summary>
        /// Hit zones are solid boxes, not triggers, tagged "HitBox". Each carries a Hitmark that
        /// points at the player's Health with its own multiplier.
        /// </summary>
        static void HitZone(string name, GameObject player, Health health, Vector3 center, Vector3 size, float bonus)
        {
            GameObject zone = Obj(name, player);
            zone.tag = "HitBox";
            Box(zone, center, size);
            Hitmark mark = zone.AddComponent<Hitmark>();
            mark.HealthScript = health;
            mark.DamageMultiplier = bonus;
        }

        static GameObject BuildUserInfo()
        {
            GameObject row = Obj(UserInfoRow);
            // The user info row has a network view and default fields from Fill. The score row
            // below has neither a view nor anything but Fill's defaults.
            View(row);
            Fill(row.AddComponent<UserInfo>());
            return row;
        }

        static GameObject BuildScoreRow()
        {
            GameObject row = Obj(ScoreRow);
            Fill(row.AddComponent<bl_TopUserInfo>());
            return row;
        }

        /// <summary>
        /// Pooled effects carry a view, a NetworkedPoolObject and a CustomDestroy with Pooled set,
        /// plus a particle system.
        /// </summary>
        static GameObject PooledEffect(string name)
        {
            GameObject go = Obj(name);
            View(go);
            go.AddComponent<NetworkedPoolObject>();
            go.AddComponent<CustomDestroy>().Pooled = true;
            go.AddComponent<ParticleSystem>();
            return go;
        }

        static GameObject BuildBlood()
        {
            GameObject go = Obj(Blood);
            View(go);
            // Blood uses CustomDestroy with its default settings, not Pooled like the impact and
            // muzzle effects.
            go.AddComponent<CustomDestroy>();
            go.AddComponent<ParticleSystem>();
            return go;
        }

        static GameObject Station(string name, Restocker.TypeStock type)
        {
            GameObject go = Obj(name);
            View(go);
            go.AddComponent<ObjeID>();
            go.AddComponent<SkillLevel>();
            // The HUD marker starts as an inactive child of the station.
            go.AddComponent<bl_Hud>().Marker = Inactive("Marker", go);
            AudioSource sound = go.AddComponent<AudioSource>();
            // The sound clip name is the station name plus "Sound", for example
            // "HealthGenerateSound".
            sound.clip = Clip(name + "Sound");
            // The trigger box is 1.5 units on every side, centred on the station.
            Box(go, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f), true);
            Restocker station = go.AddComponent<Restocker>();
            station.TypeOfRestalk = type;
            // OzelObje is set to true and Restalked is set to the station's own AudioSource.
            station.OzelObje = true;
            station.Restalked = sound;
            return go;
        }

        static GameObject Mine(string name, int team)
        {
            GameObject root = Obj(name);
            View(root);
            root.AddComponent<ObjeID>();
            root.AddComponent<SkillLevel>();
            GameObject detector = Obj("Detector", root, 0, 0.1f, 0);
            // The detector child gets its own view, so each mine has two views: one on the root
            // and one on the detector.
            View(detector);
            SphereCollider sphere = detector.AddComponent<SphereCollider>();
            sphere.isTrigger = true;
            sphere.radius = 0.4f;
            TripMineDetect detect = detector.AddComponent<TripMineDetect>();
            detect.MyTeam = team;
            detect.Emission = EngineHost.GetPrefab(Explosion);
            // The explosion spawns at the detector, which sits 0.1 up with a trigger radius of
            // 0.4.
            detect.SpawnPosition = detector.transform;
            return root;
        }

        static GameObject BuildSmoke()
        {
            GameObject go = Obj(Smoke);
            View(go);
            go.AddComponent<ObjeID>();
            // Both smoke and grenade bodies get a mass of 40.
            go.AddComponent<Rigidbody>().mass = 40;
            // m_TimeOut is private, so SetField writes it by reflection, giving a 15-second
            // timeout. The field name must match exactly for SetField to find it.
            SetField(go.AddComponent<CustomDestroy>(), "m_TimeOut", 15f);
            return go;
        }

        static GameObject BuildGrenade()
        {
            GameObject go = Obj(Grenade);
            View(go);
            go.AddComponent<ObjeID>();
            go.AddComponent<Rigidbody>().mass = 40;
            Grenade grenade = go.AddComponent<Grenade>();
            grenade.Emission = EngineHost.GetPrefab(Explosion);
            grenade.SpawnPosition = go.transform;
            // Timer is set to 3. The explosion spawns at the grenade's own transform.
            grenade.Timer = 3;
            return go;
        }

        static GameObject BuildExplosion()
        {
            GameObject root = Obj(Explosion);
            root.AddComponent<ObjeID>();
            // The root has no network view; only the Blast child below gets one. The root's
            // CustomDestroy has Offline set.
            root.AddComponent<CustomDestroy>().Offline = true;
            GameObject blast = Obj("Blast", root);
            View(blast);
            SphereCollider sphere = blast.AddComponent<SphereCollider>();
            sphere.isTrigger = true;
            // The blast is a trigger sphere of radius 4 carrying ExplosionDeath.
            sphere.radius = 4;
            blast.AddComponent<ExplosionDeath>();
            return root;
        }
    }
}
