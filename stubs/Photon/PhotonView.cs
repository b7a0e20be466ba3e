// Stand-in for Photon PUN classic: views, the stream of OnPhotonSerializeView, RPCs, players and rooms.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : UnityEngine.MonoBehaviour
{
    public int viewID;
    internal int ownerId;

    /// <summary>True on the owner's client; objects owned by the room belong to the master client.</summary>
    public bool isMine => ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.actor;

    /// <summary>The player in the room who owns this view; none for objects owned by the room.</summary>
    public PhotonPlayer owner => Array.Find(PhotonNetwork.playerList, p => p.ID == ownerId);

    /// <summary>PhotonTargets.All runs the [PunRPC] method here at once and on every other client's copy.</summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters) =>
        PhotonNetwork.Rpc(this, methodName, parameters);
}

public enum PhotonTargets { All }

public class PunRPC : Attribute { }

public struct PhotonMessageInfo { }

public class PhotonStream
{
    internal readonly List<object> values;
    int next;
    internal PhotonStream(bool write, List<object> received) { isWriting = write; values = received ?? new List<object>(); }
    public bool isWriting { get; }
    public bool isReading => !isWriting;
    public void SendNext(object obj) => values.Add(obj);
    public object ReceiveNext() => values[next++];
}

public class PhotonPlayer
{
    public int ID;
    public string NickName;
}

public class Room
{
    bool visible = true;
    public bool IsVisible
    {
        get => visible;
        set { visible = value; PhotonNetwork.Send(new Photon.Msg { op = "visible", flag = value }); }
    }
}

public class RoomOptions
{
    public byte MaxPlayers;
}

public class TypedLobby { }

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
}
