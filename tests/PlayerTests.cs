/*
 * Runs the player's behaviour end to end on a live game. Each test opens its own TestGame in a
 * using block, spawns the local player, sends typed input through Do, advances the engine with
 * Frames, then checks animator parameters, weapon slots, ammo, health, HUD text and network
 * properties. Other clients are imitated by Rival: it instantiates a networked player, hands its
 * views to player 2, and pushes its levels, team, name and position into the components'
 * serialisation handlers, much as incoming packets would. Hits from those players go through the
 * same damage RPCs the network would deliver. Since Dispose resets the engine and deletes the
 * temporary folder, each test starts from a fresh game.
 */
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Another client's player as this client sees it: its views owned by player 2, its levels, team,
// name and position arriving through the serialisation stream as the network brings them.
static class Rival
{
    // Spawn protection lasts 2.5 s; this many frames outlast it.
    public const int ProtectionFrames = 130;

    /// <summary>
    /// The spawned player starts with no levels beyond attackLevel. Tests that need team or name
    /// checks pass them here rather than setting fields afterwards, so the values come in by the
    /// same path as real network data.
    /// </summary>
    public static GameObject Join(int team, Vector3 position, string name = "Rival", int attackLevel = 0)
    {
        GameObject p = PhotonNetwork.Instantiate("Player", position, Quaternion.identity, 0);
        // The true argument also reaches inactive children. Every view on the object is handed to
        // player 2, so it is another client's player and not the local one.
        foreach (PhotonView v in p.GetComponentsInChildren<PhotonView>(true)) v.ownerId = 2;
        // The values are read by position. Attack level comes first, team sixth and name last, 17
        // values in all. Moving one shifts every field after it.
        Receive(p.GetComponent<PlayerInfo>(), attackLevel, 0, 0, 0, 0, team, 0, 0, 0, 0, 0, 0, 0, false, false, false, name);
        // Without this the sync component would hold no received position, and the rival would not
        // stay where Join placed it.
        Receive(p.GetComponent<MovementSync>(), position, Quaternion.identity, Vector3.zero);
        return p;
    }

    // Standing where the shooter's gun points, chest on the line of fire.
    public static GameObject InLineOfFire(GameObject shooter, int team, float distance)
    {
        // The muzzle belongs to whatever gun is current, so the shooter should already be aiming.
        // AimedAt and the firing tests hold Fire2 for two frames before calling this.
        Transform muzzle = Muzzle(shooter);
        // Join places the player's root, and the root sits at the feet. Dropping it 1.15 m puts
        // the body point 1.15 m above the root onto the muzzle's forward ray. For example, a
        // muzzle at y 1.5 aiming level gives a root at y 0.35.
        return Join(team, muzzle.position + muzzle.forward * distance - new Vector3(0, 1.15f, 0));
    }

    // The local player aiming at an enemy four metres off whose spawn protection is over.
    public static GameObject AimedAt(TestGame game, out GameObject me)
    {
        me = game.Spawn();
        // A held button stays down across frames until a matching release command.
        game.Do("hold Fire2");
        game.Frames(2);
        // Team 1 is the enemy, because Spawn puts the local player on team 0 by default.
        GameObject foe = InLineOfFire(me, 1, 4);
        // Shots are only expected to land after this wait. Otherwise the foe's spawn protection
        // would still be on.
        game.Frames(ProtectionFrames);
        return foe;
    }

    public static void MoveTo(GameObject rival, Vector3 position)
    {
        rival.transform.position = position;
        // The transform and the last received sync data are set to the same point, so the next
        // frames do not pull the rival back to an older position.
        Receive(rival.GetComponent<MovementSync>(), position, Quaternion.identity, Vector3.zero);
    }

    public static Transform Muzzle(GameObject player)
    {
        // The gun is read at call time, so after a weapon switch this returns the new gun's bullet
        // spawn.
        return player.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>().bulletspawn;
    }

    public static void Receive(Component c, params object[] data)
    {
        // OnPhotonSerializeView is non-public, so it is looked up through reflection. If a
        // component lacks it, GetMethod returns null and Invoke throws. In Photon, a stream built
        // with false is a reading stream, so the component consumes data in the given order.
        c.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(c, new object[] { new PhotonStream(false, data), new PhotonMessageInfo() });
    }

    // What the attacker's client sends when its shot lands on the victim.
    public static void Hit(GameObject victim, float damage, GameObject attacker)
    {
        // Tests read health straight after this call, with no frame between, so they depend on the
        // RPC running locally at once.
        victim.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage, attacker.GetComponent<PhotonView>().viewID);
    }

    /// <summary>
    /// GameObject.Find matches by name. A missing object or one without a Text component makes this
    /// throw rather than return empty.
    /// </summary>
    public static string Hud(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        // The tolerance is 1 cm, which absorbs float drift from transforms and animation.
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + " got " + actual);
    }
}

/// <summary>
/// Each test builds and disposes its own TestGame, so no state carries from one test to the next.
/// </summary>
public class PlayerTests
{
    // ---- input to movement states ----

    [Fact]
    public void MoveSprintAndRunToggleDriveTheAnimator()
    {
        using (var game = new TestGame())
        {
            Animator anim = game.Spawn().GetComponent<Animator>();
            // Axis values set by Do stay in force until set again.
            game.Do("axis Vertical 1", "axis Horizontal 0.5", "hold Sprint");
            game.Frames(2);
            // With full Vertical input and Sprint held, Speed reads exactly 1 and Direction
            // follows the 0.5 horizontal axis.
            Assert.Equal(1f, anim.GetFloat("Speed"));
            Assert.Equal(0.5f, anim.GetFloat("Direction"));
            Assert.True(anim.GetBool("Sprint"));

            // The axes are still Vertical 1 and Horizontal 0.5 here. With the run toggle on and
            // Sprint released, the animator is expected to report Speed 2 and Direction 1.
            game.Do("press ToggleMovement", "release Sprint");
            game.Frames(3);
            Assert.True(anim.GetBool("ToggleRun"));
            Assert.Equal(2f, anim.GetFloat("Speed"));
            Assert.Equal(1f, anim.GetFloat("Direction"));
            Assert.False(anim.GetBool("Sprint"));
        }
    }

    [Fact]
    public void MeleeFightsAndPutsTheRifleAway()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            // Slot 0 holds the pistol and slot 1 the rifle, so one NextWeapon draws the rifle
            // before melee is tried.
            game.Do("press NextWeapon");
            game.Frames(2);
            game.Do("hold Melee");
            game.Frames(2);
            Assert.True(me.GetComponent<Animator>().GetBool("Fighting"));
            // Going into melee puts the rifle away and returns to slot 0.
            Assert.Equal(0, me.GetComponent<WeaponControl>().CurrentSlot);
        }
    }

    [Fact]
    public void TauntPutsTheRifleAwayButNotWhileAiming()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Animator anim = me.GetComponent<Animator>();
            game.Do("press NextWeapon");
            game.Frames(2);
            game.Do("hold T");
            // Taunt is tried with the rifle drawn, so the test can see it stow the rifle.
            game.Frames(2);
            Assert.True(anim.GetBool("Taunt"));
            Assert.Equal(0, me.GetComponent<WeaponControl>().CurrentSlot);

            // Aiming cancels an active taunt within two frames.
            game.Do("hold Fire2");
            game.Frames(2);
            Assert.False(anim.GetBool("Taunt"));
        }
    }

    [Fact]
    public void WeaponSwitchCyclesTheClassRifleAndPistol()
    {
        using (var game = new TestGame())
        {
            // Class 1 is the class whose RecGun becomes the drawn rifle.
            GameObject me = game.Spawn(playerClass: 1);
            WeaponControl wc = me.GetComponent<WeaponControl>();
            GlobalNetworkControl gnc = game.Find<GlobalNetworkControl>();
            game.Do("press NextWeapon");
            game.Frames(2);
            Assert.Same(me.GetComponent<PlayerInfo>().RecGun, wc.CurrentGun);
            Assert.True(me.GetComponent<Animator>().GetBool("RIFLE"));
            // With the rifle drawn, the pistol moves to its holster point.
            Rival.Near(wc.PistolPlaceHolster.position, wc.HolsterGun.transform.position);
            Assert.True(gnc.Primary.enabled);
            Assert.False(gnc.Secondary.enabled);

            // A second NextWeapon wraps from the rifle back to slot 0.
            game.Do("press NextWeapon");
            game.Frames(2);
            Assert.Equal(0, wc.CurrentSlot);

            // Scrolling back from the pistol goes to the rifle.
            game.Do("axis Mouse ScrollWheel -1");
            game.Frames(1);
            // The scroll axis is zeroed for a frame, so one notch counts as one step and not one
            // per frame.
            game.Do("axis Mouse ScrollWheel 0");
            game.Frames(1);
            Assert.Equal(1, wc.CurrentSlot);

            // While aiming, NextWeapon is ignored and the slot stays at 1.
            game.Do("hold Fire2", "press NextWeapon");
            game.Frames(2);
            Assert.Equal(1, wc.CurrentSlot);
        }
    }

    // ---- weapon poses, aim, scope ----

    [Fact]
    public void AimRaisesThePistolToTheShoulderAndShowsTheCrosshair()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            WeaponControl wc = me.GetComponent<WeaponControl>();
            // Before aiming, the pistol sits at the hip and the holstered rifle at its holster
            // point.
            Rival.Near(wc.PistolPlaceHip.position, wc.CurrentGun.transform.position);
            Rival.Near(wc.RiflePlaceHolster.position, wc.HolsterGun.transform.position);

            game.Do("hold Fire2");
            game.Frames(2);
            Assert.True(me.GetComponent<Animator>().GetBool("Aiming"));
            Assert.True(game.Find<GlobalNetworkControl>().Crosshair.activeSelf);
            // RHS is on by default, so the aimed pistol goes to the right-shoulder point.
            Rival.Near(wc.PistolPlaceAimRHS.position, wc.CurrentGun.transform.position);

            // Turning RHS off for one frame moves the aimed gun to the left-shoulder point.
            me.GetComponent<AnimStates>().RHS = false;
            game.Frames(1);
            Rival.Near(wc.PistolPlaceAimLHS.position, wc.CurrentGun.transform.position);
        }
    }

    [Fact]
    public void ReconScopeMovesTheCameraToTheMuzzleUntilAimEnds()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn(playerClass: 1);
            GlobalNetworkControl gnc = game.Find<GlobalNetworkControl>();
            game.Do("press NextWeapon");
            game.Frames(2);
            game.Do("hold Fire2");
            // The 40 frames let the rifle's aim settle before the sniper aim overlay is checked.
            game.Frames(40);
            Assert.True(gnc.SniperAim.activeSelf);

            game.Do("hold TakeZoom");   // held, it zooms once
            game.Frames(3);
            Assert.True(me.GetComponent<Animator>().GetBool("Scoped"));
            Assert.True(gnc.SniperScope.activeSelf);
            Assert.False(gnc.NormalAim.activeSelf);
            // While scoped, the camera sits on the rifle's muzzle.
            Rival.Near(Rival.Muzzle(me).position, gnc.Mcamera.transform.position);

            game.Do("release Fire2");
            game.Frames(2);
            Assert.False(gnc.SniperScope.activeSelf);
            Assert.True(gnc.NormalAim.activeSelf);
            // After aim ends, the camera returns to its parent's origin.
            Rival.Near(Vector3.zero, gnc.Mcamera.transform.localPosition);
        }
    }

    // ---- firing, ammo, recoil ----

    [Fact]
    public void FireSpendsARoundOnlyWhileAiming()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            WeaponInfo pistol = me.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>();
            game.Do("hold Fire1");
            // Fire1 is held without aim for five frames. The clip stays at its full 12 because no
            // round is spent.
            game.Frames(5);
            Assert.Equal(12, pistol.AmmoLeft);

            game.Do("hold Fire2");
            // Fire1 is still held, so adding aim fires. Three frames spend exactly one round, 12
            // to 11.
            game.Frames(3);
            Assert.Equal(11, pistol.AmmoLeft);
            Assert.Equal("11", Rival.Hud("Ammo"));
        }
    }

    [Fact]
    public void AnEmptyClipRefillsFromTheReserveAndAnEmptyGunOnlyClicks()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            WeaponInfo pistol = me.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>();
            // With one round left, the single shot empties the clip. The refill then moves 12 from
            // the reserve of 36, leaving 24.
            pistol.AmmoLeft = 1;
            game.Do("hold Fire2", "hold Fire1");
            game.Frames(5);
            Assert.Equal(12, pistol.AmmoLeft);
            Assert.Equal(24, pistol.megazine);

            pistol.AmmoLeft = 0;
            pistol.megazine = 0;
            // Both counts are zero, so 30 frames of held fire spend and refill nothing.
            game.Frames(30);
            Assert.Equal(0, pistol.AmmoLeft);
            // The HUD pads counts to two digits, so zero shows as "00".
            Assert.Equal("00", Rival.Hud("Ammo"));
            Assert.Equal("00", Rival.Hud("magazine"));
        }
    }

    [Fact]
    public void TheAmmoLevelBoughtInTheMenuEnlargesTheReserveFromTheFirstSpawn()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // The saved ammo level is set on the menu's PlayerInfo object before the map loads.
            // That way the first spawn already picks it up.
            TestGame.Named("PlayerInfo").GetComponent<bl_SaveInfo>().m_AmmoLevel = 2;
            game.Do("click OyunMenu.DMMap DeathMatch");
            game.Frames(5);
            game.Do("click GlobalNetworkControl.Spawn 0", "click GlobalNetworkControl.RealSpawn 0");
            game.Frames(5);
            // 43 is 36 + 7, the same reserve the respawn test expects at ammo level 2.
            Assert.Equal("43", Rival.Hud("magazine"));
        }
    }

    [Fact]
    public void RecoilKicksTheAimPoseBackAndSettlesWhenFireStops()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            WeaponControl wc = me.GetComponent<WeaponControl>();
            WeaponInfo pistol = wc.CurrentGun.GetComponent<WeaponInfo>();
            game.Do("hold Fire2", "hold Fire1");
            game.Frames(3);
            // After three frames of fire, the gun has moved back along its local z axis, and the
            // shoulder aim point has shifted along x.
            Assert.True(pistol.currentRecoilZPos < -0.01f);
            Assert.True(wc.PistolPlaceAimRHS.localPosition.x > 0.01f);

            game.Do("release Fire1");
            // Sixty frames after release, the recoil offset is back under 5 mm and both recoil
            // rotations are exactly zero.
            game.Frames(60);
            Assert.True(Mathf.Abs(pistol.currentRecoilZPos) < 0.005f);
            Assert.Equal(0f, pistol.XRotation);
            Assert.Equal(0f, pistol.YRotation);
        }
    }

    [Fact]
    public void ShotsHurtAnEnemyPlayerButNotATeammate()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            game.Do("hold Fire2");
            game.Frames(2);
            // The teammate stands at 3 m, in front of the enemy at 6 m, so the first shots meet
            // the teammate.
            GameObject mate = Rival.InLineOfFire(me, 0, 3);
            GameObject foe = Rival.InLineOfFire(me, 1, 6);
            game.Frames(Rival.ProtectionFrames);

            game.Do("hold Fire1");
            game.Frames(3);
            // Neither player loses health: the teammate takes no damage and stands between the gun
            // and the enemy.
            Assert.Equal(100f, mate.GetComponent<Health>().health);
            Assert.Equal(100f, foe.GetComponent<Health>().health);

            // With the teammate gone, the still-held fire reaches the enemy within 13 frames. 85
            // is the same 15-point drop seen in the other pistol tests.
            Object.Destroy(mate);
            game.Frames(13);
            Assert.Equal(85f, foe.GetComponent<Health>().health);
        }
    }

    [Fact]
    public void AHitThatLeavesTheEnemyAliveShowsNoKill()
    {
        using (var game = new TestGame())
        {
            GameObject me;
            GameObject foe = Rival.AimedAt(game, out me);
            // Starting at 25, one 15-point hit leaves 10. The enemy is alive, so the kill marker
            // stays off.
            foe.GetComponent<Health>().health = 25;

            game.Do("hold Fire1");
            game.Frames(3);
            Assert.Equal(10f, foe.GetComponent<Health>().health);
            Assert.False(game.Find<GlobalNetworkControl>().Kill.activeSelf);
        }
    }

    [Fact]
    public void ShotsHurtTheBotOnTheBotMap()
    {
        using (var game = new TestGame())
        {
            // The third argument picks class 4 on team 0. The following NextWeapon draws that
            // class's rifle.
            GameObject me = game.Spawn("BotMap", 0, 4);
            game.Do("press NextWeapon");
            game.Frames(2);
            game.Do("hold Fire2");
            game.Frames(10);
            game.Do("hold Fire1");
            game.Frames(3);
            var bot = TestGame.Named("Enemy").GetComponent<Invector.vCharacterController.AI.vControlAICombat>();
            // The bot drops from 100 to 75, and the local player is recorded as its attacker.
            Assert.Equal(75f, bot.currentHealth);
            Assert.Same(me, bot.Attacker);
        }
    }

    [Fact]
    public void AShotSetsOffATripMine()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            game.Do("hold Fire2");
            game.Frames(2);
            Transform muzzle = Rival.Muzzle(me);
            // The mine is placed 6 m along the line of fire and lowered 0.1 m so the shot meets
            // it.
            GameObject mine = PhotonNetwork.Instantiate("TripMineAgent", muzzle.position + muzzle.forward * 6 - new Vector3(0, 0.1f, 0), Quaternion.identity, 0);
            game.Frames(2);

            game.Do("hold Fire1");
            game.Frames(3);
            // Unity's == reports a destroyed object as null while the C# reference still exists.
            // Assert.Null would not see that, so == is used.
            Assert.True(mine == null);
            Assert.NotNull(game.Find<ExplosionDeath>());
        }
    }

    [Fact]
    public void AShotAtAWallLeavesAnImpactOnItsFace()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            game.Do("hold Fire2", "hold Fire1");
            game.Frames(3);
            // sender is the pooled impact object, read after the shot activates it.
            GameObject impact = game.Find<ObjectPool>().sender;
            Assert.True(impact.activeSelf);
            // The impact's z is compared to three decimals.
            Assert.Equal(-0.51f, impact.transform.position.z, 3);
        }
    }

    [Fact]
    public void ShotsDamageAVehicle()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            game.Do("hold Fire2");
            game.Frames(2);
            Transform muzzle = Rival.Muzzle(me);
            CarHealth car = WorldTests.Car(muzzle.position + muzzle.forward * 4);
            game.Frames(1);

            game.Do("hold Fire1");
            game.Frames(3);
            // The vehicle loses 15, the same drop the pistol deals to players here.
            Assert.Equal(85f, car.health);
        }
    }

    // ---- health, damage with levels, spawn protection ----

    [Fact]
    public void DamageGrowsWithTheAttackersLevelAndShrinksWithTheVictimsArmour()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            GameObject foe = Rival.Join(1, new Vector3(5, 0, -5), attackLevel: 4);
            // Armour is set on the victim and attack level on the attacker, so both modifiers
            // apply to this one hit.
            me.GetComponent<PlayerInfo>().ArmorLevel = 2;
            game.Frames(Rival.ProtectionFrames);

            Rival.Hit(me, 20, foe);
            // A 20-point hit from attack level 4 against armour 2 is expected to remove 21.6,
            // leaving 78.4, compared to three decimals.
            Assert.Equal(100 - 21.6f, me.GetComponent<Health>().health, 3);
            Assert.Same(foe, me.GetComponent<Health>().Killer);
        }
    }

    [Fact]
    public void TeammatesAndSpawnProtectionTakeNoDamage()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            GameObject foe = Rival.Join(1, new Vector3(5, 0, -5));
            GameObject mate = Rival.Join(0, new Vector3(-5, 0, -5));
            Health health = me.GetComponent<Health>();
            game.Frames(2);
            // Two frames after joining, the enemy's spawn protection is still active.
            Assert.True(foe.GetComponent<Health>().SpawnProtect.activeSelf);

            Rival.Hit(me, 20, foe);
            // During that window the enemy's 20-point hit leaves health at 100.
            Assert.Equal(100f, health.health);

            game.Frames(Rival.ProtectionFrames);
            Assert.False(foe.GetComponent<Health>().SpawnProtect.activeSelf);
            // After protection ends, a teammate's hit still does nothing. The enemy's hit, with no
            // levels on either side, removes exactly 20.
            Rival.Hit(me, 20, mate);
            Assert.Equal(100f, health.health);
            Rival.Hit(me, 20, foe);
            Assert.Equal(80f, health.health);
        }
    }

    [Fact]
    public void ExplosionDamageTakesTheTeamItCarriesAndNoLevels()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            GameObject foe = Rival.Join(1, new Vector3(5, 0, -5), attackLevel: 4);
            PhotonView view = me.GetComponent<PhotonView>();
            game.Frames(Rival.ProtectionFrames);

            // The third value is the team carried by the explosion. Team 0 matches the local
            // player, so the 30 points are dropped.
            view.RPC("Takedamage2", PhotonTargets.AllBuffered, 30f, foe.GetComponent<PhotonView>().viewID, 0);
            Assert.Equal(100f, me.GetComponent<Health>().health);
            view.RPC("Takedamage2", PhotonTargets.AllBuffered, 30f, foe.GetComponent<PhotonView>().viewID, 1);
            // From team 1 the full 30 lands, unchanged by the attacker's level 4.
            Assert.Equal(70f, me.GetComponent<Health>().health);
        }
    }

    // ---- death, respawn, kills, deaths, coins ----

    [Fact]
    public void DeathShowsTheKillerCountsTheDeathAndCostsATicket()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            GameObject foe = Rival.Join(1, new Vector3(5, 0, -5));
            GlobalNetworkControl gnc = game.Find<GlobalNetworkControl>();
            game.Frames(Rival.ProtectionFrames);
            // Aim and forward movement are set before death, so the test can show both are cleared
            // by it.
            game.Do("hold Fire2", "axis Vertical 1");
            game.Frames(2);

            // 150 exceeds the full 100 health, so a single hit kills.
            Rival.Hit(me, 150, foe);
            game.Frames(3);
            Assert.True(gnc.DeathScreenUI.activeSelf);
            Assert.False(gnc.GameUI.activeSelf);
            Assert.Equal("Rival", gnc.DeathscreenKiller.text);
            Assert.True(gnc.AgentUI.activeSelf);
            // Team 1's tickets are expected at 49 after this death.
            Assert.Equal(49, gnc.MM_Script.Team1_Tickets);
            Assert.Equal(1, (int)me.GetComponent<PlayerInfo>().Deaths);
            // The death is counted both on the player's info and in the local network player's
            // custom properties.
            Assert.Equal(1, (int)PhotonNetwork.player.CustomProperties["Deaths"]);
            Assert.Contains("<color=#0093FF>Rival</color> killed <color=#FF0000>" + me.name + "</color>", Rival.Hud("MessageText"));
            Assert.False(me.GetComponent<Animator>().GetBool("Aiming"));
            Assert.Equal(0f, me.GetComponent<Animator>().GetFloat("Speed"));
        }
    }

    [Fact]
    public void DeathWithoutAKillerIsKilledInAction()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            // Health is set directly with no RPC, so no killer is recorded.
            me.GetComponent<Health>().health = 0;
            game.Frames(2);
            Assert.Equal("KILLED IN ACTION", game.Find<GlobalNetworkControl>().DeathscreenKiller.text);
            Assert.Contains("<color=#FF0000>" + me.name + "</color> died", Rival.Hud("MessageText"));
        }
    }

    [Fact]
    public void RespawnAfterFiveSecondsRestoresHealthAmmoSkillAndProtection()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Health health = me.GetComponent<Health>();
            WeaponInfo pistol = me.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>();
            // Ammo level 2 and a deployed medkit are set up before death, so the respawn can be
            // checked for restoring them.
            me.GetComponent<PlayerInfo>().AmmoLevel = 2;
            game.Do("press G");
            game.Frames(2);
            pistol.AmmoLeft = 3;
            health.health = 0;
            // After 200 frames the player is still dead, and the deployed medkit has been removed.
            game.Frames(200);
            Assert.True(health.deadoralive);
            Assert.Empty(Object.FindObjectsOfType<Restocker>());

            // Respawn has happened by 260 frames in total.
            game.Frames(60);
            Assert.Equal(100f, health.health);
            Assert.False(health.deadoralive);
            Assert.True(health.SpawnProtection);
            Assert.True(game.Find<GlobalNetworkControl>().GameUI.activeSelf);
            Assert.Equal(12, pistol.AmmoLeft);
            // Respawn refills the clip to 12 and the reserve to 43 at ammo level 2, and gives back
            // one skill use.
            Assert.Equal(36 + 7, pistol.megazine);
            Assert.Equal("1", Rival.Hud("SkillLeft"));
        }
    }

    [Fact]
    public void KillingAnEnemyCreditsTheKillAndCoins()
    {
        using (var game = new TestGame())
        {
            GameObject me;
            GameObject foe = Rival.AimedAt(game, out me);
            // One 15-point shot takes the enemy from 10 to below zero.
            foe.GetComponent<Health>().health = 10;

            game.Do("hold Fire1");
            game.Frames(3);
            Assert.True(game.Find<GlobalNetworkControl>().Kill.activeSelf);

            // The victim's client announces the death to everyone.
            foe.GetComponent<PhotonView>().RPC("GuncelleLan", PhotonTargets.All);
            PlayerInfo info = me.GetComponent<PlayerInfo>();
            Assert.Equal(1, (int)info.Kills);
            // One kill earns 5 coins.
            Assert.Equal(5, (int)info.CoinsEarned);
            Assert.Equal(1, (int)PhotonNetwork.player.CustomProperties["Kills"]);
            Assert.Equal(1, game.Find<MasterManager>().Kills);

            int coins = info.SaveInfo.Coins;
            // At coin level 2, CoinGuncelle adds 6 to the saved coin total.
            info.CoinLevel = 2;
            info.CoinGuncelle();
            Assert.Equal(coins + 6, (int)info.SaveInfo.Coins);
        }
    }

    // ---- skills ----

    [Fact]
    public void MedicDeploysOneMedkitForTheTeamAtSkillLevelZero()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            game.Do("press G");
            game.Frames(2);
            // The second press makes no second medkit, because skill level 0 allows one use.
            game.Do("press G");
            game.Frames(2);
            Restocker[] kits = Object.FindObjectsOfType<Restocker>();
            Assert.Single(kits);
            Assert.Equal(Restocker.TypeStock.Health, kits[0].TypeOfRestalk);
            // The medkit's HUD marker is shown to the team.
            Assert.True(kits[0].GetComponent<bl_Hud>().Marker.activeSelf);
            Assert.Equal("0", Rival.Hud("SkillLeft"));
            Assert.Contains(me.name + "</color> deployed Medkit", Rival.Hud("MessageText"));
        }
    }


    /// <summary>
    /// Each row pairs a saved skill level with the uses shown after the first spawn, e.g. level 3
    /// gives 3 uses and level 5 gives 4.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 2)]
    [InlineData(3, 3)]
    [InlineData(5, 4)]
    public void SkillUsesFollowTheSkillLevelBoughtInTheMenu(int level, int uses)
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            TestGame.Named("PlayerInfo").GetComponent<bl_SaveInfo>().m_SkillLevel = level;
            game.Do("click OyunMenu.DMMap DeathMatch");
            game.Frames(5);
            game.Do("click GlobalNetworkControl.Spawn 0", "click GlobalNetworkControl.RealSpawn 0");
            game.Frames(5);
            Assert.Equal(uses.ToString(), Rival.Hud("SkillLeft"));
        }
    }

    // ---- a player without a view (single player) ----

    [Fact]
    public void APlayerWithoutAViewDeploysItsSkillHitsKillsAndTakesCover()
    {
        using (var game = new TestGame())
        {
            GameObject me;
            GameObject foe = Rival.AimedAt(game, out me);
            foe.GetComponent<BoxCollider>().enabled = false;   // the shot meets the chest's hit zone
            foe.GetComponent<Health>().health = 30;
            // DestroyImmediate removes the view at once, so the next frame already runs the player
            // without a network view.
            Object.DestroyImmediate(me.GetComponent<PhotonView>());
            // Skill level 3 is set after the view is gone. The deployed skill should carry that
            // level.
            me.GetComponent<PlayerInfo>().SkillLevel = 3;

            game.Do("press G");
            game.Frames(1);
            Assert.Equal(3, Assert.Single(me.GetComponent<SkillsSystem>().spawnedCount).GetComponent<SkillLevel>().Level);

            game.Do("hold Fire1");
            game.Frames(3);
            // The enemy's health starts at 30, and one 15-point hit leaves 15. The kill marker
            // stays off until a later hit.
            Assert.Equal(15f, foe.GetComponent<Health>().health);
            Assert.False(game.Find<GlobalNetworkControl>().Kill.activeSelf);
            // Fire1 is still held. Within 13 more frames the kill marker appears, the same wait
            // the teammate test uses for the next hit.
            game.Frames(13);
            Assert.True(game.Find<GlobalNetworkControl>().Kill.activeSelf);

            GameObject crate = new GameObject("Crate");
            crate.transform.position = me.transform.position + me.transform.forward * 1.5f;
            // The crate is 1.5 m ahead of the player and 2.4 m tall.
            crate.AddComponent<BoxCollider>().size = new Vector3(2, 2.4f, 0.5f);
            game.Do("release Fire1", "release Fire2", "press TakeCover");
            game.Frames(2);
            Assert.True(me.GetComponent<CoverSystemControl>().Cover);
        }
    }

    // ---- cover, parkour and grounding, ladders ----

    [Fact]
    public void TakeCoverAtAWallBlindFiresAndARollLeavesIt()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            GameObject crate = new GameObject("Crate");
            crate.transform.position = me.transform.position + new Vector3(0, 0, 1.5f);
            crate.AddComponent<BoxCollider>().size = new Vector3(2, 1.2f, 0.5f);
            // A 1.2 m tall box centred at 0.6 spans from the ground up to 1.2 m.
            crate.GetComponent<BoxCollider>().center = new Vector3(0, 0.6f, 0);
            game.Frames(1);

            game.Do("press TakeCover");
            game.Frames(2);
            CoverSystemControl cover = me.GetComponent<CoverSystemControl>();
            Animator anim = me.GetComponent<Animator>();
            Assert.True(cover.Cover);
            Assert.True(cover.CloseCall);
            Assert.True(anim.GetBool("InCover"));
            Assert.True(anim.GetBool("StartCover"));
            // In cover, the touch joystick's Y axis is blocked.
            Assert.True(Object.FindObjectOfType<TouchJoystick>().config.blockY);

            WeaponControl wc = me.GetComponent<WeaponControl>();
            game.Do("hold Fire1");
            game.Frames(3);
            // Blind fire from cover spends one round, 12 to 11, with the gun at the blind-fire
            // point.
            Assert.Equal(11, wc.CurrentGun.GetComponent<WeaponInfo>().AmmoLeft);
            Rival.Near(wc.PistolPlaceBlindFire.position, wc.CurrentGun.transform.position);
            Assert.False(cover.CoverOutLeft || cover.CoverOutRight);

            // At the wall's right end the right ray passes it: only CoverLeft leads along the cover.
            crate.transform.position = me.transform.position - me.transform.right * 0.8f + me.transform.forward * 1.2f;
            // Horizontal 1 together with CoverLeft -1 moves the player along the wall. Direction
            // is expected at -1.
            game.Do("release Fire1", "axis Horizontal 1", "axis CoverLeft -1");
            game.Frames(3);
            Assert.True(cover.CoverOutRight);
            Assert.False(cover.CoverOutLeft);
            Assert.Equal(-1f, me.GetComponent<AnimStates>().Direction);

            // Axes are zeroed before Jump, so the roll is not mixed with leftover movement.
            game.Do("axis Horizontal 0", "axis CoverLeft 0", "press Jump");
            game.Frames(2);
            Assert.True(anim.GetBool("Roll"));
            Assert.False(cover.Cover);
            Assert.True(anim.GetBool("ExitCover"));
        }
    }

    [Fact]
    public void GroundingAndParkourLedgesAreDetected()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Animator anim = me.GetComponent<Animator>();
            ParkourDetecter parkour = me.GetComponent<ParkourDetecter>();
            game.Frames(1);
            Assert.False(anim.GetBool("Falling"));

            GameObject ledge = new GameObject("Ledge");
            ledge.tag = "Parkour";
            // The Parkour-tagged ledge is 0.6 m ahead, 1 m tall and 0.2 m thick.
            ledge.transform.position = me.transform.position + new Vector3(0, 0, 0.6f);
            ledge.AddComponent<BoxCollider>().size = new Vector3(2, 1, 0.2f);
            game.Do("press Climb");
            game.Frames(1);
            // The first frame after Climb sees a low ledge and no high one.
            Assert.True(parkour.PLow);
            Assert.False(parkour.PHigh);
            game.Frames(1);
            // PLow is cleared one frame later, while the animator keeps PLow and PJump set.
            Assert.False(parkour.PLow);
            Assert.True(anim.GetBool("PLow") && anim.GetBool("PJump"));

            GameObject ramp = new GameObject("Ramp");
            ramp.tag = "Slide";
            ramp.transform.position = me.transform.position;
            // A BoxCollider defaults to size 1. Centred at -0.45, its top is 0.05 m above the
            // player's root.
            ramp.AddComponent<BoxCollider>().center = new Vector3(0, -0.45f, 0);
            game.Frames(1);
            Assert.True(anim.GetBool("Slide"));

            // Lifting the player 5 m clears the ground below, so Falling is set and Slide is
            // cleared.
            me.transform.position += new Vector3(0, 5, 0);
            game.Frames(2);
            Assert.True(anim.GetBool("Falling"));
            Assert.False(anim.GetBool("Slide"));
        }
    }

    [Fact]
    public void InteractAtTheLadderFootClimbsAndTheTopTriggerEndsIt()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            LadderControl ladder = me.GetComponent<LadderControl>();
            // This places the player at the foot of the map's ladder.
            me.transform.position = new Vector3(-8.2f, 0, -0.7f);
            game.Frames(2);
            game.Do("press Interact");
            game.Frames(2);
            Assert.True(ladder.isClimbing);
            Assert.True(me.GetComponent<Animator>().GetBool("LadderStart"));
            // Starting the climb snaps the player to x -8, z -0.4.
            Assert.Equal(-8f, me.transform.position.x, 3);
            Assert.Equal(-0.4f, me.transform.position.z, 3);

            game.Do("hold T");
            // A taunt is ignored while climbing.
            game.Frames(2);
            Assert.False(me.GetComponent<Animator>().GetBool("Taunt"));

            // Moving to y 3.8 reaches the top trigger, which ends the climb.
            me.transform.position = new Vector3(-8, 3.8f, -0.4f);
            game.Frames(2);
            Assert.False(ladder.isClimbing);
            Assert.True(me.GetComponent<Animator>().GetBool("LadderExit"));
        }
    }

    // ---- HUD and hand IK ----

    [Fact]
    public void HudShowsHealthAmmoReserveAndSkillsLeft()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Assert.Equal("100%", Rival.Hud("Health"));
            Assert.Equal("12", Rival.Hud("Ammo"));
            Assert.Equal("36", Rival.Hud("magazine"));
            // Fresh spawn values: full health, a 12-round clip, 36 in reserve and one skill use.
            Assert.Equal("1", Rival.Hud("SkillLeft"));

            me.GetComponent<Health>().health = 57.8f;
            WeaponInfo pistol = me.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>();
            pistol.AmmoLeft = 7;
            pistol.megazine = 4;
            game.Frames(1);
            // Health shows as a truncated whole percent, so 57.8 reads "57%". Ammo and reserve are
            // padded to two digits.
            Assert.Equal("57%", Rival.Hud("Health"));
            Assert.Equal("07", Rival.Hud("Ammo"));
            Assert.Equal("04", Rival.Hud("magazine"));
        }
    }

    [Fact]
    public void NameTagsShowTeammatesAndOnlyNearbyEnemies()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Vector3 here = me.transform.position;
            // The near enemy is 5 m away and the far enemy 15 m. The teammate is also 15 m away
            // but still shows a tag.
            GameObject near = Rival.Join(1, here + new Vector3(5, 0, 0), "NearFoe");
            GameObject far = Rival.Join(1, here + new Vector3(15, 0, 0), "FarFoe");
            GameObject mate = Rival.Join(0, here + new Vector3(-15, 0, 0), "Mate");
            game.Frames(2);
            Assert.Equal("NearFoe", near.GetComponent<PlayerInfo>().NameTXT.text);
            Assert.True(near.GetComponent<PlayerInfo>().NameTXT.gameObject.activeSelf);
            Assert.False(far.GetComponent<PlayerInfo>().NameTXT.gameObject.activeSelf);
            Assert.True(mate.GetComponent<PlayerInfo>().NameTXT.gameObject.activeSelf);
            // The local player's own tag is hidden.
            Assert.False(me.GetComponent<PlayerInfo>().NameTXT.gameObject.activeSelf);
        }
    }

    [Fact]
    public void HandIKHoldsTheGunsGripsAndLetsGoDuringAMove()
    {
        using (var game = new TestGame())
        {
            GameObject me = game.Spawn();
            Animator anim = me.GetComponent<Animator>();
            WeaponInfo pistol = me.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>();
            game.Do("hold Fire2");
            game.Frames(2);
            // While aiming, the right hand is fully weighted onto the pistol's grip, and both
            // hands follow the gun's grip points.
            Assert.Equal(1f, anim.GetIKPositionWeight(AvatarIKGoal.RightHand));
            Rival.Near(pistol.RightHand_R.position, anim.GetIKPosition(AvatarIKGoal.RightHand));
            Rival.Near(pistol.LeftHand_R.position, anim.GetIKPosition(AvatarIKGoal.LeftHand));

            // BZWep at 1 drops both hand weights to 0, and the gun moves to the hand position,
            // within one frame.
            anim.SetFloat("BZWep", 1);
            game.Frames(1);
            Assert.Equal(0f, anim.GetIKPositionWeight(AvatarIKGoal.RightHand));
            Assert.Equal(0f, anim.GetIKPositionWeight(AvatarIKGoal.LeftHand));
            Rival.Near(me.GetComponent<WeaponControl>().HandPos.position, pistol.transform.position);
        }
    }
}
