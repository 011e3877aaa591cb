// Stand-in for Photon PUN: one local client; a connection and a room that exist only here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class PhotonNetwork
{
    internal static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    private static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();
    private static readonly List<GameObject> localObjects = new List<GameObject>();
    private static PhotonHandler handler;
    private static ConnectionState state;
    private static bool offline;
    private static string room;
    private static int lastViewId;

    public static PhotonPlayer player { get; private set; }
    public static bool automaticallySyncScene;
    public static int sendRate;
    public static int sendRateOnSerialize;

    static PhotonNetwork()
    {
        Clear();
        EngineHost.Resetting += Clear;
    }

    private static void Clear()
    {
        views.Clear();
        pending.Clear();
        localObjects.Clear();
        handler = null;
        state = ConnectionState.Disconnected;
        offline = false;
        room = null;
        lastViewId = 1000;
        player = new PhotonPlayer();
        automaticallySyncScene = false;
        sendRate = 20;
        sendRateOnSerialize = 10;
    }

    public static ConnectionState connectionState => state;
    public static bool connected => state == ConnectionState.Connected;
    public static bool inRoom => room != null;
    public static bool isMasterClient => room != null || offline;
    public static PhotonPlayer[] playerList => room != null ? new[] { player } : new PhotonPlayer[0];

    public static bool offlineMode
    {
        get { return offline; }
        set
        {
            if (value == offline)
                return;
            if (value)
            {
                if (state == ConnectionState.Connected)
                {
                    Debug.LogError("offlineMode can't be set while connected.");
                    return;
                }
                offline = true;
                state = ConnectionState.Connected;
            }
            else
            {
                offline = false;
                room = null;
                state = ConnectionState.Disconnected;
            }
        }
    }

    /// <summary>
    /// No server or settings asset is used and gameVersion is ignored; Connected simply arrives one
    /// frame later.
    /// </summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (state != ConnectionState.Disconnected)
        {
            Debug.LogWarning("ConnectUsingSettings: already connected or connecting.");
            return false;
        }
        state = ConnectionState.Connecting;
        Enqueue(() =>
        {
            if (state != ConnectionState.Connecting)
                return;
            state = ConnectionState.Connected;
            Raise("OnConnectedToPhoton");
            Raise("OnConnectedToMaster");
        });
        return true;
    }

    public static bool JoinLobby()
    {
        Enqueue(() =>
        {
            if (connected && room == null)
                Raise("OnJoinedLobby");
        });
        return true;
    }

    /// <summary>
    /// Always answers with a failed join a frame later, where PUN joins a random open room when one
    /// exists.
    /// </summary>
    public static bool JoinRandomRoom()
    {
        Enqueue(() => Raise("OnPhotonRandomJoinFailed"));
        return true;
    }

    public static bool CreateRoom(string roomName)
    {
        return CreateRoom(roomName, null, null);
    }

    /// <summary>
    /// Options and lobby are ignored, and a null name becomes an empty one, whereas PUN lets the
    /// server pick a unique name.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby)
    {
        if (room != null || !connected)
        {
            Debug.LogError("CreateRoom failed: " + (room != null ? "already in a room." : "not connected."));
            return false;
        }
        room = roomName ?? "";
        Enqueue(() =>
        {
            Raise("OnCreatedRoom");
            Raise("OnJoinedRoom");
        });
        return true;
    }

    public static bool LeaveRoom()
    {
        if (room == null)
            return false;
        room = null;
        Enqueue(() => Raise("OnLeftRoom"));
        return true;
    }

    public static void Disconnect()
    {
        if (state == ConnectionState.Disconnected)
            return;
        bool wasInRoom = room != null;
        room = null;
        offline = false;
        state = ConnectionState.Disconnected;
        Enqueue(() =>
        {
            if (wasInRoom)
                Raise("OnLeftRoom");
            Raise("OnDisconnectedFromPhoton");
        });
    }

    public static int AllocateViewID()
    {
        return ++lastViewId;
    }

    /// <summary>
    /// The prefab comes from EngineHost rather than a Resources folder as in PUN, the group is
    /// ignored, and no other client learns of the clone.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab = EngineHost.GetPrefab(prefabName);
        if (prefab == null)
        {
            Debug.LogError("PhotonNetwork.Instantiate: no prefab named \"" + prefabName + "\".");
            return null;
        }
        bool wasActive = prefab.activeSelf;
        prefab.SetActive(false);
        GameObject clone = UnityEngine.Object.Instantiate(prefab, position, rotation) as GameObject;
        foreach (PhotonView v in clone.GetComponentsInChildren<PhotonView>(true))
        {
            v.ownerId = player.ID;
            v.viewID = AllocateViewID();
        }
        prefab.SetActive(wasActive);
        clone.SetActive(wasActive);
        localObjects.Add(clone);
        return clone;
    }

    /// <summary>
    /// Destroys any object locally with no ownership check, where PUN destroys only
    /// network-instantiated objects this client controls, on every client.
    /// </summary>
    public static void Destroy(GameObject go)
    {
        UnityEngine.Object.Destroy(go);
    }

    public static void DestroyPlayerObjects(PhotonPlayer target)
    {
        if (target == null || target.ID != player.ID)
            return;
        foreach (GameObject go in localObjects)
        {
            if (go != null)
                UnityEngine.Object.Destroy(go);
        }
        localObjects.Clear();
    }

    private static void Enqueue(Action a)
    {
        pending.Add(new KeyValuePair<int, Action>(Time.frameCount, a));
        EnsureHandler();
    }

    internal static void EnsureHandler()
    {
        if (handler != null)
            return;
        GameObject go = new GameObject("PhotonMono");
        UnityEngine.Object.DontDestroyOnLoad(go);
        handler = go.AddComponent<PhotonHandler>();
    }

    internal static void RunPending()
    {
        // Only what was asked in an earlier frame answers now, as a server's reply would.
        var now = pending.Where(p => p.Key < Time.frameCount).ToArray();
        pending.RemoveAll(p => p.Key < Time.frameCount);
        foreach (var p in now)
            p.Value();
    }

    // Calls the named callback on every active and enabled MonoBehaviour in the scene.
    private static void Raise(string methodName, object arg = null)
    {
        foreach (var mb in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
        {
            if (mb == null || !mb.isActiveAndEnabled)
                continue;
            foreach (MethodInfo m in MethodsNamed(mb.GetType(), methodName))
            {
                int n = m.GetParameters().Length;
                if (n > 1)
                    continue;
                Call(m, mb, n == 0 ? null : new[] { arg });
                break;
            }
        }
    }

    /// <summary>
    /// Calls every OnPhotonSerializeView on the view's object, not only its observed components as
    /// PUN does, and the written stream is dropped, so nothing is sent.
    /// </summary>
    internal static void SerializeViews()
    {
        foreach (PhotonView view in UnityEngine.Object.FindObjectsOfType<PhotonView>())
        {
            if (view == null || !view.gameObject.activeInHierarchy || !view.isMine)
                continue;
            PhotonStream stream = new PhotonStream(true, null);
            object[] args = { stream, new PhotonMessageInfo() };
            foreach (var mb in view.GetComponents<UnityEngine.MonoBehaviour>())
            {
                foreach (MethodInfo m in MethodsNamed(mb.GetType(), "OnPhotonSerializeView"))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 2 && ps[0].ParameterType == typeof(PhotonStream) && ps[1].ParameterType == typeof(PhotonMessageInfo))
                        Call(m, mb, args);
                }
            }
        }
    }

    private static void Call(MethodInfo m, object target, object[] args)
    {
        try
        {
            m.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    // Instance methods of that name, of any visibility, declared on the type or its bases.
    internal static IEnumerable<MethodInfo> MethodsNamed(Type type, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.Name == name)
                    yield return m;
            }
        }
    }
}

internal class PhotonHandler : UnityEngine.MonoBehaviour
{
    private float serializeTimer;

    void Update()
    {
        PhotonNetwork.RunPending();
        if (PhotonNetwork.sendRateOnSerialize <= 0)
            return;
        float interval = 1f / PhotonNetwork.sendRateOnSerialize;
        serializeTimer += Time.deltaTime;
        if (serializeTimer + 0.0001f >= interval)
        {
            serializeTimer = Mathf.Max(0f, serializeTimer - interval);
            if (serializeTimer >= interval)
                serializeTimer = 0f;
            PhotonNetwork.SerializeViews();
        }
    }
}
