// Stand-in for the Photon cloud: the room server that the first client on this machine starts on the
// port from PHOTON_PORT. One JSON message a line over loopback TCP; rooms keep their players in join
// order and the objects instantiated in them, for players who join later.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

namespace Photon
{
    internal class Msg
    {
        public string op, name;
        public int actor, view, num;
        public bool flag;
        public float[] pos;
        public string[] data, names;
        public int[] actors;
        public Msg[] objects;

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public string Write() => JsonSerializer.Serialize(this, options);
        public static Msg Read(string line) => JsonSerializer.Deserialize<Msg>(line, options);
    }

    internal class RoomServer
    {
        class Peer { public StreamWriter writer; public int actor; public string nick; public Room room; }
        class Room { public int max; public bool visible = true; public List<Peer> peers = new List<Peer>(); public List<Msg> objects = new List<Msg>(); }

        readonly List<Room> rooms = new List<Room>();
        int nextActor = 1;

        public static bool TryStart(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            try { listener.Start(); }
            catch (SocketException) { return false; }
            var server = new RoomServer();
            new Thread(() => { while (true) server.Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
            return true;
        }

        void Serve(TcpClient tcp)
        {
            var peer = new Peer { writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true } };
            new Thread(() =>
            {
                var reader = new StreamReader(tcp.GetStream());
                try { for (string line; (line = reader.ReadLine()) != null;) lock (rooms) Handle(peer, Msg.Read(line)); }
                catch (IOException) { }
                lock (rooms) Leave(peer);
                tcp.Close();
            }) { IsBackground = true }.Start();
        }

        void Handle(Peer peer, Msg m)
        {
            switch (m.op)
            {
                case "join":
                    // Rooms are matched on visibility, an equal maximum and a free place, taking
                    // the oldest room first.
                    Room found = rooms.FirstOrDefault(r => r.visible && r.max == m.num && r.peers.Count < r.max);
                    if (found == null) Send(peer, new Msg { op = "joinfail" });
                    else Enter(peer, found, m.name);
                    break;
                case "create":
                    var room = new Room { max = m.num };
                    rooms.Add(room);
                    Enter(peer, room, m.name);
                    break;
                case "leave": Leave(peer); break;
                case "visible": if (peer.room != null) peer.room.visible = m.flag; break;
                case "inst":
                    peer.room?.objects.Add(m);
                    Others(peer, m);
                    break;
                default: Others(peer, m); break;
            }
        }

        void Enter(Peer peer, Room room, string nick)
        {
            // Actor numbers count up across all rooms on this server, so a room's first player may
            // not be actor 1, unlike Photon, which numbers the actors in each room from 1.
            peer.actor = nextActor++;
            peer.nick = nick;
            peer.room = room;
            room.peers.Add(peer);
            Send(peer, new Msg { op = "joined", actor = peer.actor, actors = room.peers.Select(p => p.actor).ToArray(), names = room.peers.Select(p => p.nick).ToArray(), objects = room.objects.ToArray() });
            Others(peer, new Msg { op = "enter", actor = peer.actor, name = nick });
        }

        void Leave(Peer peer)
        {
            Room room = peer.room;
            if (room == null) return;
            room.peers.Remove(peer);
            peer.room = null;
            room.objects.RemoveAll(o => o.actor == peer.actor);
            Others(peer, new Msg { op = "left", actor = peer.actor }, room);
            if (room.peers.Count == 0) rooms.Remove(room);
        }

        void Others(Peer from, Msg m, Room room = null)
        {
            foreach (Peer p in (room ?? from.room)?.peers ?? new List<Peer>())
                if (p != from) Send(p, m);
        }

        static void Send(Peer p, Msg m)
        {
            try { p.writer.WriteLine(m.Write()); }
            catch (System.Exception) { }
        }
    }
}
