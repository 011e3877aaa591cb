/*
 * Drives a running test game through xunit scenarios for explosives, resupply stations, fists,
 * vehicles, timed destruction and assorted UI and debug components, asserting on the scene state
 * each produces. Each test opens a TestGame in a using block, so the game is disposed even when an
 * assertion throws; it spawns the local player and any rivals, then advances a fixed number of
 * frames before checking. Rivals that join are given Rival.ProtectionFrames to pass before
 * anything is meant to hurt them. The Car, Child and Only helpers build scene objects and fetch
 * the single instance a test expects.
 */
using ControlFreak2;
using SleekRender;
using UnityEngine;
using Xunit;

public class WorldTests
{
    // A car as a map would hold it: a networked body with its fire, skins and the explosion prefab.
    public static CarHealth Car(Vector3 position)
    {
        // Builds a car with a PhotonView, a 2 by 1.6 by 4 box collider, 100 health, an inactive
        // Fire child, an active DefaultSkin and an inactive BurntSkin, its own transform as
        // SpawnPosition, and the Explosion prefab as Emission.
        GameObject go = new GameObject("Car");
        go.transform.position = position;
        go.AddComponent<PhotonView>().viewID = 50;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(2, 1.6f, 4);
        CarHealth car = go.AddComponent<CarHealth>();
        car.health = 100;
        car.Fire = Child("Fire", go, false);
        car.DefaultSkin = Child("DefaultSkin", go, true).transform;
        car.BurntSkin = Child("BurntSkin", go, false).transform;
        car.SpawnPosition = go.transform;
        car.Emission = EngineHost.GetPrefab("Explosion");
        return car;
    }

    static GameObject Child(string name, GameObject parent, bool active)
    {
        GameObject go = new GameObject(name);
        // Passing false for worldPositionStays puts the child at the parent's origin rather than
        // at the world origin.
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static T Only<T>() where T : Object
    {
        T[] all = Object.FindObjectsOfType<T>();
        // Fails the test when there are no instances or more than one, so the caller always gets
        // exactly one.
        Assert.Single(all);
        return all[0];
    }

    // ---- grenade, trip mine, explosion damage ----

    [Fact]
    public void AGrenadeThrownByTheAssaultExplodesAfterThreeSeconds()
    {
        using (var game = new TestGame())
        {
            // Spawns as class 4; pressing G is expected to throw a grenade owned by the spawned
            // player and moving forward along z.
            GameObject me = game.Spawn(playerClass: 4);
            game.Do("press G");
            game.Frames(2);
            Grenade grenade = Only<Grenade>();
            Assert.Equal(me.GetComponent<PhotonView>().viewID, grenade.GetComponent<ObjeID>().OwnerID);
            Assert.True(grenade.GetComponent<Rigidbody>().velocity.z > 0);

            // By these 160 frames the grenade is gone and one ExplosionDeath exists, owned by the
            // thrower, whose health stays at 100.
            game.Frames(160);
            Assert.True(grenade == null);
            ExplosionDeath blast = Only<ExplosionDeath>();
            Assert.Equal(me.GetComponent<PhotonView>().viewID, blast.transform.root.GetComponent<ObjeID>().OwnerID);
            Assert.Equal(100f, me.GetComponent<Health>().health);
        }
    }

    [Fact]
    public void ATripMineGoesOffUnderAnEnemyButNotATeammate()
    {
        using (var game = new TestGame())
        {
            // Spawns as class 2, whose G deploys the TripMineRogue prefab; Replace strips the
            // "(Clone)" suffix Unity adds to instantiated names.
            GameObject me = game.Spawn(playerClass: 2);
            game.Do("press G");
            game.Frames(2);
            TripMineDetect mine = Only<TripMineDetect>();
            Assert.Equal("TripMineRogue", mine.transform.root.name.Replace("(Clone)", ""));
            Vector3 spot = mine.transform.root.position;
            mine.transform.root.position = spot + new Vector3(0, 0.7f, 0);   // level with two hit zones at once

            // The teammate stands on the mine from the start and the foe starts 6 units away, so
            // the mine surviving the protection frames shows the teammate does not set it off.
            GameObject mate = Rival.Join(0, spot);
            GameObject foe = Rival.Join(1, spot + new Vector3(6, 0, 0));
            game.Frames(Rival.ProtectionFrames);
            Assert.True(mine != null);

            // Moving the foe onto the mine should set it off within 3 frames, killing the foe,
            // sparing the teammate and leaving one ExplosionDeath.
            Rival.MoveTo(foe, spot);
            game.Frames(3);
            Assert.True(mine == null);
            Assert.True(foe.GetComponent<Health>().health <= 0);
            Assert.Equal(100f, mate.GetComponent<Health>().health);
            Only<ExplosionDeath>();
        }
    }

    [Fact]
    public void AnExplosionKillsEnemiesAndBotsButSparesItsTeam()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            GameObject foe = Rival.Join(1, new Vector3(8, 0, -5));
            GameObject mate = Rival.Join(0, new Vector3(6, 0, -5));
            // The bot counts as a target through its "Enemy" tag and the vControlAICombat
            // component, with a box collider centred one unit up.
            GameObject bot = new GameObject("Bot");
            bot.tag = "Enemy";
            bot.transform.position = new Vector3(7, 0, -3);
            bot.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
            var botHealth = bot.AddComponent<Invector.vCharacterController.AI.vControlAICombat>();
            game.Frames(Rival.ProtectionFrames);

            // The blast at (7, 1, -5) sits within about two units of the foe at (8, 0, -5), the
            // teammate at (6, 0, -5) and the bot at (7, 0, -3), so all three are in reach and only
            // team decides who is hurt.
            GameObject blast = Object.Instantiate(EngineHost.GetPrefab("Explosion"), new Vector3(7, 1, -5), Quaternion.identity);
            // Setting the owner to the player's view ID is what makes the player the foe's Killer.
            blast.GetComponent<ObjeID>().OwnerID = me.GetComponent<PhotonView>().viewID;
            game.Frames(2);
            Assert.True(foe.GetComponent<Health>().health <= 0);
            Assert.Same(me, foe.GetComponent<Health>().Killer);
            Assert.Equal(100f, mate.GetComponent<Health>().health);
            Assert.True(botHealth.isDead);

            // The blast object is expected to remove itself within these 50 frames.
            game.Frames(50);
            Assert.True(blast == null);
        }
    }

    // ---- restock and heal stations ----

    [Fact]
    public void AnAmmoBoxRefillsTheReserveUpToItsCap()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn(playerClass: 3);
            WeaponInfo pistol = me.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>();
            // Lowering the reserve to 30 gives the box room to refill; after 23 frames in all it
            // is expected to settle at 36, its cap.
            pistol.megazine = 30;
            game.Do("press G");
            game.Frames(3);
            Restocker box = Only<Restocker>();
            Assert.Equal(Restocker.TypeStock.Bullet, box.TypeOfRestalk);
            Assert.True(pistol.megazine > 30);
            Assert.True(box.Restalked.isPlaying);

            game.Frames(20);
            Assert.Equal(36, pistol.megazine);
            Assert.Contains("deployed Ammobox", Rival.Hud("MessageText"));
        }
    }

    [Fact]
    public void AMedkitHealsUpToFullHealthThenFallsSilent()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Health health = me.GetComponent<Health>();
            game.Do("press G");
            game.Frames(2);
            // Health is cut after deployment; 50 frames later it is at 52.5, a gain of 2.5, while
            // the heal sound plays.
            health.health = 50;
            game.Frames(50);
            Assert.Equal(52.5f, health.health, 1);
            Assert.True(Only<Restocker>().Restalked.isPlaying);

            // From 99.99, three frames bring health to at least 100 but under 100.1, and then the
            // sound stops, so healing ends at full.
            health.health = 99.99f;
            game.Frames(3);
            Assert.True(health.health >= 100 && health.health < 100.1f);
            Assert.False(Only<Restocker>().Restalked.isPlaying);
        }
    }

    [Fact]
    public void AStationGrowsWithTheSkillLevel()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            // At skill level 4 the deployed station's collider is expected to be 2 units on each
            // side.
            me.GetComponent<PlayerInfo>().SkillLevel = 4;
            game.Do("press G");
            game.Frames(2);
            Assert.Equal(new Vector3(2, 2, 2), Only<Restocker>().GetComponent<BoxCollider>().size);
        }
    }

    // ---- fists ----

    [Fact]
    public void FistsHurtAnEnemyTheyTouch()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            // The foe stands 0.7 units in front, close enough for the fists and kick to touch it
            // during the one frame they are on.
            GameObject foe = Rival.Join(1, me.transform.position + new Vector3(0, 0, 0.7f));
            game.Frames(Rival.ProtectionFrames);

            me.GetComponent<WeaponControl>().FistOn();
            game.Frames(1);
            me.GetComponent<WeaponControl>().FistOff();
            Assert.Equal(70f, foe.GetComponent<Health>().health);   // both fists and the kick land, 10 each
            Assert.True(foe.GetComponent<Animator>().GetBool("Hurt"));
            Assert.Equal(100f, me.GetComponent<Health>().health);
        }
    }

    // ---- vehicle ----

    [Fact]
    public void AVehicleBurnsBelowHalfAndExplodesBelowZero()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            CarHealth car = Car(new Vector3(20, 0, 20));
            GameObject foe = Rival.Join(1, new Vector3(22, 0, 20));
            game.Frames(Rival.ProtectionFrames);
            PhotonView view = car.GetComponent<PhotonView>();
            // 60 damage takes the car from 100 to 40, below half, so fire shows but it does not
            // explode.
            view.RPC("Takedamage", PhotonTargets.AllBuffered, 60f);
            game.Frames(1);
            Assert.True(car.Fire.activeSelf);
            Assert.False(car.Exploded);

            // A further 50 damage brings it to -10, below zero, so it explodes, swaps to the burnt
            // skin and spawns an ExplosionDeath that kills the nearby foe.
            view.RPC("Takedamage", PhotonTargets.AllBuffered, 50f);
            game.Frames(2);
            Assert.True(car.Exploded);
            Assert.True(car.BurntSkin.gameObject.activeSelf);
            Assert.False(car.DefaultSkin.gameObject.activeSelf);
            Assert.NotNull(game.Find<ExplosionDeath>());
            Assert.True(foe.GetComponent<Health>().health <= 0);   // the blast has no owner, so no killer
            Assert.Null(foe.GetComponent<Health>().Killer);
        }
    }

    // ---- timed destroy ----

    [Fact]
    public void AHitEffectIsDestroyedAfterItsTimeOut()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            // The impact must still exist after 45 frames and be gone by 55, bracketing its
            // timeout.
            GameObject blood = PhotonNetwork.Instantiate("BloodImpact", Vector3.zero, Quaternion.identity, 0);
            game.Frames(45);
            Assert.True(blood != null);
            game.Frames(10);
            Assert.True(blood == null);
        }
    }

    // ---- post-process toggle, cursor unlock, range UI ----

    [Fact]
    public void ThePostProcessButtonTogglesTheRenderer()
    {
        using (var game = new TestGame())
        {
            GameObject cam = new GameObject("Cam");
            SleekRenderPostProcess post = cam.AddComponent<SleekRenderPostProcess>();
            Disable button = new GameObject("PostButton").AddComponent<Disable>();
            button.Cam = cam;
            // The first ButtonBas call turns the renderer off and the second turns it back on; the
            // log must carry both messages.
            button.ButtonBas();
            Assert.False(post.enabled);
            button.ButtonBas();
            Assert.True(post.enabled);
            Assert.Contains("Kapatiliyor.", game.Log.ToString());
            Assert.Contains("Aciliyor.", game.Log.ToString());
        }
    }

    [Fact]
    public void LockyokKeepsTheCursorFreeAfterTheMatchLocksIt()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            // Spawning locks the cursor, which Lockyok is then expected to undo within one frame.
            Assert.True(CFScreen.lockCursor);
            CFCursor.lockState = CursorLockMode.Locked;
            new GameObject("Unlock").AddComponent<Lockyok>();
            game.Frames(1);
            Assert.False(CFScreen.lockCursor);
            Assert.Equal(CursorLockMode.None, CFCursor.lockState);
        }
    }

    [Fact]
    public void TheRangeShowsItsObjectiveAfterTwoSecondsAndControlsAfterTen()
    {
        using (var game = new TestGame())
        {
            game.ToMap("ShootingRange");
            var range = game.Find<RootMotion.FinalIK.RangeUI>();
            // The objective panel is still hidden at 95 frames and shown by 105; the controls
            // panel stays hidden until between 105 and 505 frames.
            game.Frames(95);
            Assert.False(range.OBJUI.activeSelf);
            game.Frames(10);
            Assert.True(range.OBJUI.activeSelf);
            Assert.False(range.ControlsUI.activeSelf);
            game.Frames(400);
            Assert.True(range.ControlsUI.activeSelf);
        }
    }

    // ---- class icon, score text ----

    [Fact]
    public void TheClassIconShowsTheSpawnedClass()
    {
        using (var game = new TestGame())
        {
            // Class 2 should leave only the Eng icon active among the five.
            game.Spawn(playerClass: 2);
            ClassSetup icon = game.Find<GlobalNetworkControl>().Primary.GetComponent<ClassSetup>();
            Assert.True(icon.Eng.activeSelf);
            Assert.False(icon.Medic.activeSelf);
            Assert.False(icon.Recon.activeSelf);
            Assert.False(icon.Heavy.activeSelf);
            Assert.False(icon.Assault.activeSelf);
        }
    }

    [Fact]
    public void TheScoreTextStartsFromTheXPAndFollowsTheScore()
    {
        using (var game = new TestGame())
        {
            game.ToMap(GameHost.MatchScene.DeathMatch);
            game.Find<MasterManager>().XP = 1234;
            // The two clicks pick a spawn and then spawn, so the player exists before the score
            // text is read.
            game.Do("click GlobalNetworkControl.Spawn 0", "click GlobalNetworkControl.RealSpawn 0");
            game.Frames(2);
            // The text starts at the XP of 1234; adding 60 to MyScore should show 1294 a frame
            // later.
            Assert.Equal("1234", Rival.Hud("Score"));
            game.Find<GlobalNetworkControl>().OurPlayer.GetComponent<Score>().MyScore += 60;
            game.Frames(1);
            Assert.Equal("1294", Rival.Hud("Score"));
        }
    }

    // ---- outline, skeleton lines ----

    [Fact]
    public void OutlineRecolourFindsItsOwnOutline()
    {
        using (var game = new TestGame())
        {
            Outline outline = new GameObject("Outlined").AddComponent<Outline>();
            outline.RenkDegis();
            // The field is private, so reflection reads it to check RenkDegis set it to the
            // outline itself.
            object found = typeof(Outline).GetField("yenoutline", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(outline);
            Assert.Same(outline, found);
        }
    }

    [Fact]
    public void DebugSkeletonDrawsALineToEveryBoneColouredByDepth()
    {
        using (var game = new TestGame())
        {
            GameObject root = new GameObject("Hips");
            GameObject spine = new GameObject("Spine");
            spine.transform.SetParent(root.transform, false);
            spine.transform.localPosition = new Vector3(0, 1, 0);
            GameObject head = new GameObject("Head");
            head.transform.SetParent(spine.transform, false);
            head.transform.localPosition = new Vector3(0, 1, 0);
            DebugSkeleton skeleton = root.AddComponent<DebugSkeleton>();
            skeleton.colors = new[] { Color.red, Color.blue };
            // Clearing first means the count below covers only this draw call.
            Debug.Lines.Clear();

            skeleton.OnDrawGizmos();
            Assert.Equal(2, Debug.Lines.Count);
            // Hips to Spine is drawn in the first colour at depth 0 and Spine to Head in the
            // second at depth 1, using world positions that stack one unit per bone.
            Assert.Equal(System.Tuple.Create(Vector3.zero, new Vector3(0, 1, 0), Color.red), Debug.Lines[0]);
            Assert.Equal(System.Tuple.Create(new Vector3(0, 1, 0), new Vector3(0, 2, 0), Color.blue), Debug.Lines[1]);
        }
    }
}
