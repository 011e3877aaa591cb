// Stand-in for Photon PUN: small types (RPC attribute, targets, states, room options, message info).
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    All,
    Others,
    MasterClient,
    AllBuffered,
    OthersBuffered,
    AllViaServer,
    AllBufferedViaServer
}

public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}

public class RoomOptions
{
    public byte MaxPlayers;
    public bool IsVisible = true;
    public bool IsOpen = true;
}

public class TypedLobby
{
}

/// <summary>
/// Empty here; PUN's carries the sender, the view and a timestamp.
/// </summary>
public struct PhotonMessageInfo
{
}

public static class PhotonViewExtensions
{
    public static PhotonView GetPhotonView(this GameObject go)
    {
        return go.GetComponent<PhotonView>();
    }
}
