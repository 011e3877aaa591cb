/*
 * Tests that drive a TestGame harness through maps, frames and input commands, then check the
 * pools, the effects that switch themselves off, RPC argument matching, serialization round trips,
 * the custom type bytes and the response status. Each test wraps its TestGame in a using block, so
 * the harness is disposed even when an assertion fails. JoinedPool and LocalPool give the network
 * pool and a hand-built local pool, and Pooled builds a single EZ pooled effect. Write, ReadInto
 * and Serialize run a component's OnPhotonSerializeView once to write and once to read, and Field
 * then reads the private fields the read filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EZObjectPools;
using GameHost;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

// Network rules: the pools, pooled effects switching off, RPC argument matching, the order each
// synced class writes and reads its stream, the custom type bytes and the response status.
public class NetworkTests
{
    /// <summary>
    /// Loads the DeathMatch map and returns the scene's ObjectPool. The first test's counts show
    /// its poolHolder already holds 30 inactive children at this point.
    /// </summary>
    static ObjectPool JoinedPool(TestGame game)
    {
        game.ToMap(MatchScene.DeathMatch);
        return game.Find<ObjectPool>();
    }

    /// <summary>
    /// Counts only direct children whose own activeSelf is true, because enumerating a Transform
    /// yields its direct children and not deeper ones.
    /// </summary>
    static int Active(Transform holder) { return holder.Cast<Transform>().Count(t => t.gameObject.activeSelf); }

    [Fact]
    public void NetworkPoolHandsOutAFreeObjectAgainUntilItIsShownThenGrowsByOneWhenAllAreBusy()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = JoinedPool(game);
            Transform holder = pool.poolHolder;
            Assert.Equal(0, Active(holder));

            // Nothing activates the first object, so it stays free and the same instance comes
            // back on the second call.
            GameObject first = pool.GetNetworkObject(Prefabs.Impact, holder);
            Assert.Same(first, pool.GetNetworkObject(Prefabs.Impact, holder));
            Assert.True(first.GetComponent<NetworkedPoolObject>().InPool);

            // Activating every child leaves no free object, so the next call has to create one.
            foreach (Transform t in holder) t.gameObject.SetActive(true);
            GameObject grown = pool.GetNetworkObject(Prefabs.Impact, holder);

            // The 30 children already there plus the one created on demand give 31.
            Assert.Equal(31, holder.childCount);
            Assert.Same(holder, grown.transform.parent);
            Assert.False(grown.activeSelf);
            // Unity names an instantiated prefab copy with the "(Clone)" suffix, so the grown
            // object is a fresh copy of the prefab.
            Assert.Equal(Prefabs.Impact + "(Clone)", grown.name);
            Assert.True(grown.GetComponent<NetworkedPoolObject>().InPool);
        }
    }

    [Fact]
    public void SecondNetworkPoolStartsEmptyGrowsOnDemandAndReusesFreeObjects()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = JoinedPool(game);
            Transform holder = pool.poolHolder;

            // The second network pool creates its first object here, under the same holder: 30
            // existing children plus one gives 31.
            GameObject muzzle = pool.GetNetworkObject2(Prefabs.Muzzle, holder);
            Assert.Equal(31, holder.childCount);
            Assert.False(muzzle.activeSelf);
            Assert.Same(muzzle, pool.GetNetworkObject2(Prefabs.Muzzle, holder));

            // Once the muzzle object is active it is busy, so the next request must create a
            // second object, which brings the count to 32.
            muzzle.SetActive(true);
            GameObject grown = pool.GetNetworkObject2(Prefabs.Muzzle, holder);
            Assert.NotSame(muzzle, grown);
            Assert.Equal(32, holder.childCount);
            Assert.True(grown.GetComponent<NetworkedPoolObject>().InPool);
        }
    }

    [Fact]
    public void SetPoolListFilesFoundIdsOnceHidesThemAndLogsMissingOnes()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = JoinedPool(game);
            GameObject known = pool.GetNetworkObject(Prefabs.Impact, pool.poolHolder);
            // Created straight through PhotonNetwork, so the pool does not hold this object until
            // SetPoolList finds it by view id.
            GameObject other = PhotonNetwork.Instantiate(Prefabs.Muzzle, Vector3.zero, Quaternion.identity, 0);
            int knownId = known.GetPhotonView().viewID, otherId = other.GetPhotonView().viewID;

            // The list mixes an id the pool already holds, an id that exists only in the scene,
            // and an id that no view has.
            pool.SetPoolList(new[] { knownId, otherId, 88888 });

            string log = game.Log.ToString();
            // The expected text has no space between the id and "already", so it must match the
            // log exactly.
            Assert.Contains(knownId + "already exists.", log);
            Assert.Contains(otherId + " found and added.", log);
            Assert.Contains("88888 not found/exists.", log);
            // Objects that SetPoolList finds and adds are switched off.
            Assert.False(other.activeSelf);
            // Switching the added object on through its id shows that it was registered under that
            // id.
            pool.AccseesNetworkObject(otherId, true);
            Assert.True(other.activeSelf);
        }
    }

    [Fact]
    public void AccessSwitchesAKnownPoolObjectAndLogsAnUnknownId()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = JoinedPool(game);
            GameObject effect = pool.GetNetworkObject(Prefabs.Impact, pool.poolHolder);
            int id = effect.GetPhotonView().viewID;

            pool.AccseesNetworkObject(id, true);
            Assert.True(effect.activeSelf);
            pool.AccseesNetworkObject(id, false);
            Assert.False(effect.activeSelf);

            // An id that no pool object has only writes a log line and does not throw.
            pool.AccseesNetworkObject(99999, true);
            Assert.Contains("99999 : not found.", game.Log.ToString());
        }
    }

    // A local pool as a script would make one: objects built after the intro scene has loaded.
    static ObjectPool LocalPool(TestGame game, out Transform holder, out GameObject prefab)
    {
        // Steps one frame first, so the objects below are created after that frame has run.
        game.Frames(1);
        holder = new GameObject("Holder").transform;
        prefab = new GameObject("Bullet");
        ObjectPool pool = new GameObject("LocalPool").AddComponent<ObjectPool>();
        // Fills the holder with two inactive copies of the prefab. The holder is the key that
        // GetObject and PushBackToPool later use to find this pool.
        pool.CreateNewPool(prefab, holder, 2);
        return pool;
    }

    [Fact]
    public void LocalPoolSkipsActiveObjectsGrowsWhenEmptyAndReusesPushedBackOnes()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = LocalPool(game, out Transform holder, out GameObject prefab);
            Assert.Equal(2, holder.childCount);
            Assert.Equal(0, Active(holder));

            // a and b take the two prebuilt copies. Activating each one marks it busy, so c has to
            // be a third, new child.
            GameObject a = pool.GetObject(prefab, holder);
            a.SetActive(true);
            GameObject b = pool.GetObject(prefab, holder);
            b.SetActive(true);
            GameObject c = pool.GetObject(prefab, holder);
            Assert.Equal(3, holder.childCount);
            Assert.Equal(3, new[] { a, b, c }.Distinct().Count());

            // Pushing a back switches it off, which makes it the free object the next GetObject
            // returns.
            pool.PushBackToPool(a, holder);
            Assert.False(a.activeSelf);
            Assert.Same(a, pool.GetObject(prefab, holder));
        }
    }

    [Fact]
    public void LocalPoolTakesAnObjectBackAfterItsTime()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = LocalPool(game, out Transform holder, out GameObject prefab);
            GameObject a = pool.GetObject(prefab, holder);
            a.SetActive(true);

            // With 0.5 seconds, a is still active after 20 frames and off by 30 frames. This
            // implies a harness frame lasts at least 1/60 s and less than 1/40 s.
            pool.PushBackAfterTime(a, holder, 0.5f);
            game.Frames(20);
            Assert.True(a.activeSelf);
            game.Frames(10);
            Assert.False(a.activeSelf);
            Assert.Same(a, pool.GetObject(prefab, holder));
        }
    }

    [Fact]
    public void LocalPoolRefusesAHolderWithoutAPoolOrWithTwo()
    {
        using (var game = new TestGame())
        {
            ObjectPool pool = LocalPool(game, out Transform holder, out GameObject prefab);

            // A holder that no pool was created for throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => pool.GetObject(prefab, new GameObject("Elsewhere").transform));
            // A second pool on a holder that already has one throws ArgumentException.
            Assert.Throws<ArgumentException>(() => pool.CreateNewPool(prefab, holder, 1));
        }
    }

    [Fact]
    public void ShotEffectsShowAtTheMuzzleAndTheWallThenSwitchOffAfterTheirTimeout()
    {
        using (var game = new TestGame())
        {
            game.Spawn();
            Transform holder = game.Find<ObjectPool>().poolHolder;
            // Changes weapon and holds Fire2 for ten frames before the shot, the same lead-in the
            // trip-mine tests use.
            game.Do("press NextWeapon");
            game.Frames(2);
            game.Do("hold Fire2");
            game.Frames(10);

            game.Do("hold Fire1");
            game.Frames(3);
            game.Do("release Fire1");
            game.Frames(1);

            // Takes the first active impact effect and expects its z position inside a narrow
            // band, between -0.52 and -0.5.
            Transform impact = holder.Cast<Transform>().First(t => t.gameObject.activeSelf && t.name.StartsWith(Prefabs.Impact));
            Assert.InRange(impact.position.z, -0.52f, -0.5f);
            Assert.Contains(holder.Cast<Transform>(), t => t.gameObject.activeSelf && t.name.StartsWith(Prefabs.Muzzle));
            // Fifty-five frames later every effect under the holder has switched off, and no
            // exception was logged on the way.
            game.Frames(55);
            Assert.Equal(0, Active(holder));
            Assert.DoesNotContain("Exception", game.Log.ToString());
        }
    }

    // An EZ pooled object built as a scene would hold it, with the pool it goes back under.
    static GameObject Pooled<T>(TestGame game, out EZObjectPool pool, bool particles = true) where T : PooledObject
    {
        // Steps one frame before building, as LocalPool does.
        game.Frames(1);
        pool = new GameObject("Pool").AddComponent<EZObjectPool>();
        GameObject effect = new GameObject("Effect");
        // Particles are optional, so ParticleSystemDisable can also be tested with no particle
        // system to watch.
        if (particles) effect.AddComponent<ParticleSystem>();
        // ParentPool is set before any frame runs, so the component already has its pool when its
        // timing starts.
        effect.AddComponent<T>().ParentPool = pool;
        return effect;
    }

    [Fact]
    public void TimedDisableGoesBackUnderItsPoolAfterItsTimeCountedFromEachEnable()
    {
        using (var game = new TestGame())
        {
            // No particle system is needed here, because TimedDisable works from DisableTime
            // alone.
            GameObject effect = Pooled<TimedDisable>(game, out EZObjectPool pool, false);
            effect.GetComponent<TimedDisable>().DisableTime = 0.5f;

            game.Frames(20);
            Assert.True(effect.activeSelf);
            game.Frames(10);
            Assert.False(effect.activeSelf);
            // When it switches off, the effect is reparented under its pool's transform.
            Assert.Same(pool.transform, effect.transform.parent);

            // After it is enabled again, 20 frames pass without it switching off, so the 0.5
            // seconds is counted again from this enable.
            effect.SetActive(true);
            game.Frames(20);
            Assert.True(effect.activeSelf);
        }
    }

    [Fact]
    public void ParticleSystemDisableGoesBackUnderItsPoolOnceTheParticlesDie()
    {
        using (var game = new TestGame())
        {
            GameObject effect = Pooled<ParticleSystemDisable>(game, out EZObjectPool pool);

            // With the particle system's default settings, the effect is still on after 45 frames
            // and off by 55.
            game.Frames(45);
            Assert.True(effect.activeSelf);
            game.Frames(10);
            Assert.False(effect.activeSelf);
            Assert.Same(pool.transform, effect.transform.parent);
        }
    }

    [Fact]
    public void ParticleSystemDisableWithoutParticlesReportsIt()
    {
        using (var game = new TestGame())
        {
            // When there is no particle system, the component writes a log line naming the effect.
            Pooled<ParticleSystemDisable>(game, out EZObjectPool pool, false);

            Assert.Contains("ParticleSystemDisable Effect could not find any particle systems!", game.Log.ToString());
        }
    }

    [Fact]
    public void ShootingATripMineSendsEmitExplosionWithAViewIdThatTheMethodTakes()
    {
        using (var game = new TestGame())
        {
            // The last two arguments are the team and the class number, as the PlayerInfo test's
            // read-back of 1 and 3 shows.
            GameObject player = game.Spawn(MatchScene.DeathMatch, 0, 2);
            // After these inputs and two frames, a TripMineDetect exists in the scene.
            game.Do("press G", "press NextWeapon");
            game.Frames(2);
            TripMineDetect mine = game.Find<TripMineDetect>();
            // Sending EmitExplosion with no arguments logs a mismatch and creates no
            // ExplosionDeath. This shows the receiving method needs arguments.
            mine.GetComponent<PhotonView>().RPC("EmitExplosion", PhotonTargets.AllBuffered);
            Assert.Contains("no [PunRPC] method \"EmitExplosion\" fits the args ()", game.Log.ToString());
            Assert.Null(game.Find<ExplosionDeath>());

            game.Do("hold Fire2");
            game.Frames(10);
            Transform muzzle = player.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>().bulletspawn;
            // Puts the mine's root three units ahead of the muzzle and 0.1 lower, so the shot that
            // follows hits it.
            mine.transform.root.position = muzzle.position + muzzle.forward * 3 - new Vector3(0, 0.1f, 0);
            game.Do("hold Fire1");
            game.Frames(2);

            ExplosionDeath blast = game.Find<ExplosionDeath>();
            Assert.NotNull(blast);
            // The blast's PhotonView is registered under its own viewID, so the id sent with the
            // RPC resolves to it.
            Assert.Same(blast.GetComponent<PhotonView>(), PhotonView.Find(blast.GetComponent<PhotonView>().viewID));
            // Unity's overloaded == makes a destroyed object compare equal to null. Assert.Null
            // would not use that overload, so the comparison is written out.
            Assert.True(mine == null);
        }
    }

    [Fact]
    public void EveryRpcSentThroughAMatchFindsAMethodItsArgumentsFit()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            game.Do("press G", "press NextWeapon");
            game.Frames(2);
            game.Do("hold Fire2");
            game.Frames(10);
            game.Do("hold Fire1");
            game.Frames(5);
            game.Do("release Fire1", "release Fire2");
            // Setting health to zero kills the player. The 260 frames that follow cover the
            // respawn, which brings health back to 100.
            player.GetComponent<Health>().health = 0;
            game.Frames(260);
            // Setting the tickets to zero ends the match, so the match-end RPCs are sent as well.
            game.Find<MatchMode>().Team1_Tickets = 0;
            game.Frames(2);

            Assert.Equal(100f, player.GetComponent<Health>().health);
            Assert.True(game.Find<MatchMode>().MatchEnded);
            // Across the mine, the shots, the death, the respawn and the match end, no RPC failed
            // to find a method that fits its arguments.
            Assert.DoesNotContain("no [PunRPC] method", game.Log.ToString());
        }
    }

    // Writes a synced component the way PUN does, then reads the stream into another copy.
    static object[] Write(Component c)
    {
        // A writing stream. ToArray returns the values in the order OnPhotonSerializeView wrote
        // them.
        PhotonStream stream = new PhotonStream(true, null);
        Serialize(c, stream);
        return stream.ToArray();
    }

    /// <summary>
    /// setup runs before the read, so fields that choose the read branch, such as TypeOfMatch,
    /// match the sender's.
    /// </summary>
    static T ReadInto<T>(object[] data, Action<T> setup = null) where T : Component
    {
        T copy = new GameObject("RemoteCopy").AddComponent<T>();
        if (setup != null) setup(copy);
        Serialize(copy, new PhotonStream(false, data));
        return copy;
    }

    static void Serialize(Component c, PhotonStream stream)
    {
        // Uses reflection because the method may be non-public. If GetMethod finds nothing it
        // returns null, and Invoke then throws NullReferenceException.
        c.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(c, new object[] { stream, new PhotonMessageInfo() });
    }

    static object Field(object o, string name)
    {
        // Returns the field's value boxed. Assert.Equal then compares objects, so the expected
        // literal must have the field's exact type: 3f matches a float field, but 3 would not.
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    [Fact]
    public void ObjeIdReadsBackOwnerThenTeam()
    {
        using (var game = new TestGame())
        {
            ObjeID sent = new GameObject("Mine").AddComponent<ObjeID>();
            sent.OwnerID = 1005;
            sent.TeamNo = 1;

            // The copy gets owner 1005 and team 1 only if the read takes the values in the same
            // order the write put them.
            ObjeID copy = ReadInto<ObjeID>(Write(sent));

            Assert.Equal(1005, copy.OwnerID);
            Assert.Equal(1, copy.TeamNo);
        }
    }

    [Fact]
    public void MovementSyncReadsBackPositionRotationAndVelocity()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            player.transform.position = new Vector3(1, 2, 3);
            player.transform.rotation = Quaternion.Euler(0, 90, 0);
            player.GetComponent<Rigidbody>().velocity = new Vector3(4, 5, 6);

            // The sent values land in correctPlayerPos, correctPlayerRot and currentVelocity on
            // the copy.
            MovementSync copy = ReadInto<MovementSync>(Write(player.GetComponent<MovementSync>()));

            Assert.Equal(new Vector3(1, 2, 3), Field(copy, "correctPlayerPos"));
            Assert.Equal(Quaternion.Euler(0, 90, 0), Field(copy, "correctPlayerRot"));
            Assert.Equal(new Vector3(4, 5, 6), Field(copy, "currentVelocity"));
        }
    }

    [Fact]
    public void PlayerNetworkControlReadsBackSlotSpeedDirectionAndTurn()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            player.GetComponent<WeaponControl>().CurrentSlot = 1;
            AnimStates states = player.GetComponent<AnimStates>();
            states.Speed = 0.5f;
            states.Direction = -0.25f;
            states.Turn = 0.75f;

            PlayerNetworkControl copy = ReadInto<PlayerNetworkControl>(Write(player.GetComponent<PlayerNetworkControl>()));

            // slot is an int, while the speed, direction and turn read back as floats.
            Assert.Equal(1, Field(copy, "slot"));
            Assert.Equal(0.5f, Field(copy, "SycSpeed"));
            Assert.Equal(-0.25f, Field(copy, "SycDir"));
            Assert.Equal(0.75f, Field(copy, "SycTurn"));
        }
    }

    [Fact]
    public void ObjectiveReadsBackTimerCaptureAndEndFlags()
    {
        using (var game = new TestGame())
        {
            Objective sent = new GameObject("Objective").AddComponent<Objective>();
            sent.Sec = 12.5f;
            sent.Min = 3;
            sent.Completion = 40;
            sent.Completion2 = 7;
            sent.TimerEnded = false;
            sent.End = true;

            Objective copy = ReadInto<Objective>(Write(sent));

            Assert.Equal(12.5f, Field(copy, "syncSec"));
            // Min was set to 3 but reads back into a float field, hence 3f.
            Assert.Equal(3f, Field(copy, "syncMin"));
            Assert.Equal(40f, Field(copy, "SyncCompletion"));
            Assert.Equal(7f, Field(copy, "SyncCompletion2"));
            Assert.Equal(false, Field(copy, "SyncTimerEnd"));
            Assert.Equal(true, Field(copy, "Syncend"));
        }
    }

    [Theory]
    [InlineData(MatchType.TDM, 5)]
    [InlineData(MatchType.ZM, 4)]
    public void MatchModeSendsTheCountdownOnlyInTimedModesThenKillsAndTickets(MatchType type, int values)
    {
        using (var game = new TestGame())
        {
            MatchMode sent = new GameObject("GameManager").AddComponent<MatchMode>();
            sent.TypeOfMatch = type;
            sent.CountDown = 12;
            sent.Team1_Kills = 3;
            sent.Team2_kills = 4;
            sent.Team1_Tickets = 45;
            sent.Team2_Tickets = 46;

            object[] data = Write(sent);
            // The copy gets the sender's TypeOfMatch, so its read expects the same number of
            // values that were written.
            MatchMode copy = ReadInto<MatchMode>(data, m => m.TypeOfMatch = type);

            // TDM writes the countdown plus the four kill and ticket counters, five values. ZM
            // leaves the countdown out and writes four.
            Assert.Equal(values, data.Length);
            // With no countdown in the stream, the copy keeps 60 instead of the sent 12.
            Assert.Equal(values == 5 ? 12f : 60f, copy.CountDown);
            Assert.Equal(3, Field(copy, "T1Killsync"));
            Assert.Equal(4, Field(copy, "T2Killsync"));
            Assert.Equal(45, Field(copy, "T1Ticketsync"));
            Assert.Equal(46, Field(copy, "T2Ticketsync"));
        }
    }

    [Fact]
    public void HealthReadsBackHealthTimerDeathAndSpawnProtection()
    {
        using (var game = new TestGame())
        {
            Health sent = new GameObject("Player").AddComponent<Health>();
            sent.health = 42;
            // timer and spawnprotect are private, so they are set through reflection.
            typeof(Health).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sent, 3.5f);
            typeof(Health).GetField("spawnprotect", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sent, 1.25f);
            sent.deadoralive = true;
            sent.SpawnProtection = false;

            // The copy starts with SpawnProtection true, so reading false proves the value came
            // from the stream.
            Health copy = ReadInto<Health>(Write(sent), h => h.SpawnProtection = true);

            Assert.Equal(42f, copy.health);
            Assert.Equal(3.5f, Field(copy, "timer"));
            Assert.True(copy.deadoralive);
            Assert.Equal(1.25f, Field(copy, "spawnprotect"));
            Assert.False(copy.SpawnProtection);
        }
    }

    [Fact]
    public void PlayerInfoReadsBackLevelsTeamClassOutfitAndName()
    {
        using (var game = new TestGame())
        {
            // Spawns on team 1 as class 3, the values expected in SyncTeamNo and SyncClassNo.
            GameObject player = game.Spawn(MatchScene.DeathMatch, 1, 3);
            PlayerInfo sent = player.GetComponent<PlayerInfo>();
            sent.AttackLevel = 1;
            sent.ArmorLevel = 2;
            sent.AmmoLevel = 3;
            sent.SkillLevel = 4;
            sent.CoinLevel = 5;
            CustomCharacter outfit = sent.CustomUserScript;
            outfit.SelectedFace = 6;
            outfit.SelectedTop = 7;
            outfit.SelectedTopColor = 8;
            outfit.SelectedBottom = 9;
            outfit.SelectedBottomColor = 10;
            outfit.SelectedAttachment = 11;
            outfit.GlovesOn = true;
            outfit.BandanaOn = false;
            outfit.SunGlassOn = true;

            PlayerInfo copy = ReadInto<PlayerInfo>(Write(sent));

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { copy.AttackLevel, copy.ArmorLevel, copy.AmmoLevel, copy.SkillLevel, copy.CoinLevel });
            Assert.Equal(1, Field(copy, "SyncTeamNo"));
            Assert.Equal(3, Field(copy, "SyncClassNo"));
            string[] parts = { "SelectedFaceSync", "SelectedTopSync", "SelectedTopColorSync", "SelectedBottomSync", "SelectedBottomColorSync", "SelectedAttachmentSync" };
            Assert.Equal(new object[] { 6, 7, 8, 9, 10, 11 }, parts.Select(p => Field(copy, p)).ToArray());
            Assert.Equal(new object[] { true, false, true }, new[] { "GlovesOnSync", "BandanaOnSync", "SunGlassOnSync" }.Select(p => Field(copy, p)).ToArray());
            // The synced name is the MasterManager's Username.
            Assert.Equal(game.Find<MasterManager>().Username, Field(copy, "syncname"));
        }
    }

    [Fact]
    public void CustomTypeIsOneIdByteAndAnEmptyArrayCannotBeRead()
    {
        // An Id of 200 serializes to the single byte 200, and Deserialize reads it back from the
        // first byte.
        byte[] bytes = CustomTy.MyCustomType.Serialize(new CustomTy.MyCustomType { Id = 200 });

        Assert.Equal(new byte[] { 200 }, bytes);
        Assert.Equal(200, ((CustomTy.MyCustomType)CustomTy.MyCustomType.Deserialize(bytes)).Id);
        // An empty array has no first byte, so Deserialize throws IndexOutOfRangeException.
        Assert.Throws<IndexOutOfRangeException>(() => CustomTy.MyCustomType.Deserialize(new byte[0]));
    }

    [Fact]
    public void ResponseStatusSucceedsOnlyAboveZero()
    {
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.SuccessWithStale));
        // A raw status of 0 does not count as success, and neither does Timeout.
        Assert.False(CommonTypesUtil.StatusIsSuccess((ResponseStatus)0));
        Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Timeout));
    }
}
