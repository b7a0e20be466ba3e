// Stand-in for Photon PUN classic: the client side. It connects over loopback to the room server on
// the port from PHOTON_PORT (default 5055), starting that server itself when none answers. What
// arrives is handled in the frame loop, before the scripts' Update.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ExitGames.Client.Photon;
using Photon;
using UnityEngine;

public static class PhotonNetwork
{
    public static string playerName = "";
    /// <summary>Prefabs by name, for Instantiate; the scene registers them.</summary>
    public static Dictionary<string, GameObject> PrefabCache = new Dictionary<string, GameObject>();
    public static Room room { get; private set; }
    public static bool connected => writer != null;
    public static PhotonPlayer[] playerList => room == null ? new PhotonPlayer[0] : players.ToArray();
    public static bool isMasterClient => room != null && players.Count > 0 && players[0].ID == actor;

    internal static int actor;
    static int lastView, connection;
    static float sinceSent;
    static StreamWriter writer;
    static readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    static readonly ConcurrentQueue<Msg> inbox = new ConcurrentQueue<Msg>();
    static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();

    public static bool ConnectUsingSettings(string gameVersion)
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("PHOTON_PORT") ?? "5055");
        // Connecting finishes before this returns, and no OnConnectedToMaster or OnJoinedLobby
        // message follows. In PUN the connection completes later and is announced by one of those
        // callbacks. The gameVersion argument is ignored.
        if (!connected && !Connect(port) && RoomServer.TryStart(port)) Connect(port);
        if (!connected) Connect(port);
        EngineLoop.BeforeFrame -= Pump;
        EngineLoop.BeforeFrame += Pump;
        return connected;
    }

    static bool Connect(int port)
    {
        var tcp = new TcpClient();
        try { tcp.Connect("127.0.0.1", port); }
        catch (SocketException) { return false; }
        int id = ++connection;
        writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
        new Thread(() =>
        {
            var reader = new StreamReader(tcp.GetStream());
            try { for (string line; (line = reader.ReadLine()) != null;) inbox.Enqueue(Msg.Read(line)); }
            catch (Exception) { }
            inbox.Enqueue(new Msg { op = "lost", num = id });
        }) { IsBackground = true }.Start();
        return true;
    }

    /// <summary>
    /// Custom properties are ignored, and rooms match only on an equal player count. So 0 finds
    /// only rooms made for 0 players, unlike PUN, where 0 accepts any size.
    /// </summary>
    public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers) =>
        Send(new Msg { op = "join", num = expectedMaxPlayers, name = playerName });

    /// <summary>
    /// The room name and lobby are ignored, so a second room with the same name is created rather
    /// than failing as in PUN.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) =>
        Send(new Msg { op = "create", num = roomOptions.MaxPlayers, name = playerName });

    public static bool LeaveRoom()
    {
        if (room == null) return false;
        Send(new Msg { op = "leave" });
        LeftRoom();
        return true;
    }

    public static void Disconnect()
    {
        if (!connected) return;
        if (room != null) LeftRoom();
        connection++;
        writer.Dispose();
        writer = null;
        inbox.Enqueue(new Msg { op = "disconnected" });
    }

    /// <summary>
    /// Prefabs come from PrefabCache instead of a Resources folder as in PUN, and the group is
    /// ignored.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group) =>
        Spawn(prefabName, position, rotation, actor);

    /// <summary>
    /// Any client may call this here, and the data argument is dropped. PUN allows it only on the
    /// master client.
    /// </summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data) =>
        Spawn(prefabName, position, rotation, 0);

    static GameObject Spawn(string prefabName, Vector3 p, Quaternion r, int owner)
    {
        var m = new Msg { op = "inst", name = prefabName, actor = owner, view = actor * 1000 + ++lastView, pos = new[] { p.x, p.y, p.z, r.x, r.y, r.z, r.w } };
        Send(m);
        return Create(m);
    }

    static GameObject Create(Msg m)
    {
        float[] p = m.pos;
        return EngineLoop.Spawn(PrefabCache[m.name], new Vector3(p[0], p[1], p[2]), new Quaternion(p[3], p[4], p[5], p[6]), go =>
        {
            PhotonView view = go.GetComponent<PhotonView>();
            view.viewID = m.view;
            view.ownerId = m.actor;
            views[m.view] = view;
        });
    }

    internal static bool Send(Msg m)
    {
        if (!connected) return false;
        try { writer.WriteLine(m.Write()); }
        catch (IOException) { }
        return true;
    }

    /// <summary>
    /// Every RPC runs locally at once and goes to every other client in the room, as
    /// PhotonTargets.All does in PUN.
    /// </summary>
    internal static void Rpc(PhotonView view, string method, object[] args)
    {
        Send(new Msg { op = "rpc", view = view.viewID, name = method, data = args.Select(Encode).ToArray() });
        Call(view, method, args);
    }

    static void Call(PhotonView view, string method, object[] args)
    {
        foreach (Component c in view.gameObject.components.ToArray())
            if (EngineLoop.Find(c.GetType(), method)?.IsDefined(typeof(PunRPC), true) == true) EngineLoop.Send(c, method, args);
    }

    static void Serialize(PhotonView view, PhotonStream stream)
    {
        foreach (Component c in view.gameObject.components.ToArray())
            EngineLoop.Send(c, "OnPhotonSerializeView", stream, new PhotonMessageInfo());
    }

    static void LeftRoom()
    {
        room = null;
        players.Clear();
        foreach (PhotonView v in views.Values) EngineLoop.Kill(v.gameObject);
        views.Clear();
        inbox.Enqueue(new Msg { op = "leftroom" });
    }

    static void Pump(float deltaTime)
    {
        while (inbox.TryDequeue(out Msg m)) EngineLoop.Call(() => Handle(m));
        sinceSent += deltaTime;
        if (room == null || sinceSent < 0.1f) return;
        sinceSent = 0f;
        foreach (PhotonView v in views.Values.ToArray())
        {
            if (!v.isMine || !v.gameObject.activeInHierarchy) continue;
            var stream = new PhotonStream(true, null);
            Serialize(v, stream);
            if (stream.values.Count > 0) Send(new Msg { op = "ser", view = v.viewID, data = stream.values.Select(Encode).ToArray() });
        }
    }

    static void Handle(Msg m)
    {
        PhotonView view = null;
        switch (m.op)
        {
            case "joined":
                actor = m.actor;
                lastView = 0;
                room = new Room();
                for (int i = 0; i < m.actors.Length; i++) players.Add(new PhotonPlayer { ID = m.actors[i], NickName = m.names[i] });
                foreach (Msg o in m.objects) Create(o);
                EngineLoop.SendAll("OnJoinedRoom");
                break;
            case "joinfail": EngineLoop.SendAll("OnPhotonRandomJoinFailed"); break;
            case "leftroom": EngineLoop.SendAll("OnLeftRoom"); break;
            case "disconnected": EngineLoop.SendAll("OnDisconnectedFromPhoton"); break;
            case "lost":
                if (m.num == connection) Disconnect();
                break;
            case "enter":
                if (room != null) players.Add(new PhotonPlayer { ID = m.actor, NickName = m.name });
                break;
            case "left":
                players.RemoveAll(p => p.ID == m.actor);
                foreach (PhotonView v in views.Values.Where(v => v.ownerId == m.actor).ToList()) { views.Remove(v.viewID); EngineLoop.Kill(v.gameObject); }
                break;
            case "inst":
                if (room != null) Create(m);
                break;
            case "rpc":
                if (views.TryGetValue(m.view, out view)) Call(view, m.name, m.data.Select(Decode).ToArray());
                break;
            case "ser":
                if (views.TryGetValue(m.view, out view)) Serialize(view, new PhotonStream(false, m.data.Select(Decode).ToList()));
                break;
        }
    }

    /// <summary>
    /// Only byte, bool, int, float and string can be sent. Other types PUN serializes, such as
    /// Vector3 or arrays, throw here.
    /// </summary>
    static string Encode(object v) => v switch
    {
        byte b => "y" + b,
        bool o => "o" + o,
        int i => "i" + i,
        float f => "f" + f.ToString(CultureInfo.InvariantCulture),
        string s => "s" + s,
        _ => throw new ArgumentException("Photon cannot send " + v?.GetType()),
    };

    static object Decode(string s) => s[0] switch
    {
        'y' => byte.Parse(s.Substring(1)),
        'o' => bool.Parse(s.Substring(1)),
        'i' => int.Parse(s.Substring(1)),
        'f' => float.Parse(s.Substring(1), CultureInfo.InvariantCulture),
        _ => s.Substring(1),
    };
}
