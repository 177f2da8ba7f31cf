// Replacement for the networking library's API (BeardedManStudios.Network): the socket. One game
// process hosts on a TCP port and the other joins it. A reader thread queues what arrives, and the
// main thread applies it at the start of each frame (Networking), where the events are raised too.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace BeardedManStudios.Network
{
    /// <summary>The other player of the connection (the scripts only log it).</summary>
    public class NetworkingPlayer
    {
        readonly string address;
        internal NetworkingPlayer(string address) { this.address = address; }
        public override string ToString() => "player at " + address;
    }

    /// <summary>One end of the two-player connection: the server takes the first player that joins,
    /// a client joins a server. After Disconnect nothing more is sent; the connection closes at the
    /// start of the next frame.</summary>
    public class NetWorker
    {
        public delegate void BasicEvent();
        public delegate void PlayerConnectionEvent(NetworkingPlayer player);
        public delegate void DisconnectEvent(string message);

        public event BasicEvent connected;
        public event BasicEvent disconnected;
        public event PlayerConnectionEvent playerDisconnected;
        public event DisconnectEvent serverDisconnected;

        public bool IsServer { get; }
        public bool Connected { get; private set; }

        readonly ConcurrentQueue<Message> inbox = new ConcurrentQueue<Message>();
        readonly List<byte[]> buffered = new List<byte[]>();
        TcpListener listener;
        TcpClient peer;
        bool closing;

        /// <summary>Hosts on the port (every address of this machine).</summary>
        internal NetWorker(ushort port)
        {
            IsServer = true;
            listener = TcpListener.Create(port);
            listener.Start();
            var waiting = listener;
            new Thread(() =>
            {
                try { inbox.Enqueue(new Message('J') { client = waiting.AcceptTcpClient() }); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            Opened();
        }

        /// <summary>Joins the server at the address and port.</summary>
        internal NetWorker(string address, ushort port)
        {
            Read(peer = new TcpClient(address, port));
            Opened();
        }

        void Opened()
        {
            Connected = true;
            connected?.Invoke();
        }

        public void Disconnect()
        {
            if (!Connected) return;
            Connected = false;
            closing = true;
            disconnected?.Invoke();
        }

        internal void Close()
        {
            Connected = closing = false;
            listener?.Stop();
            listener = null;
            peer?.Close();
            peer = null;
        }

        /// <summary>Sends to the other end; a buffered message also goes to a player joining later.</summary>
        internal void Send(Message message, bool buffer)
        {
            if (closing) return;
            byte[] data = message.Bytes();
            if (buffer) buffered.Add(data);
            Write(data);
        }

        void Write(byte[] data)
        {
            try { peer?.GetStream().Write(data, 0, data.Length); }
            catch (IOException) { }
        }

        void Read(TcpClient client)
        {
            client.NoDelay = true;
            new Thread(() =>
            {
                try
                {
                    var reader = new BinaryReader(client.GetStream());
                    while (true) inbox.Enqueue(Message.Read(reader));
                }
                catch (Exception) { inbox.Enqueue(new Message('X') { client = client }); }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Main thread, at the frame start: closes after Disconnect, or applies what arrived.</summary>
        internal void Pump()
        {
            if (closing) Close();
            while (!closing && inbox.TryDequeue(out var m))
            {
                if (m.kind == 'J' && listener != null)
                {
                    listener.Stop();
                    listener = null;
                    Read(peer = m.client);
                    buffered.ForEach(Write);
                    Networking.Resync();
                }
                else if (m.kind == 'J') m.client.Close();
                else if (m.client != null && m.client == peer)
                {
                    var player = new NetworkingPlayer(peer.Client.RemoteEndPoint?.ToString());
                    peer.Close();
                    peer = null;
                    if (IsServer) playerDisconnected?.Invoke(player);
                    else
                    {
                        Connected = false;
                        serverDisconnected?.Invoke("The server has disconnected");
                        disconnected?.Invoke();
                    }
                }
                else if (peer != null && m.client == null) Networking.Apply(m);
            }
        }
    }

    /// <summary>What goes over the wire: R (an RPC), S (a NetSync field), I (an instantiate), D (a
    /// destroy), each for a network id, with a name and int/float/bool/string values. J (a player
    /// joined) and X (the connection ended) only go from the reader threads to the main thread.</summary>
    sealed class Message
    {
        internal char kind;
        internal ulong id;
        internal string name;
        internal object[] args;
        internal TcpClient client;

        internal Message(char kind, ulong id = 0, string name = "", params object[] args)
        {
            this.kind = kind;
            this.id = id;
            this.name = name;
            this.args = args;
        }

        internal byte[] Bytes()
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(kind);
            w.Write(id);
            w.Write(name);
            w.Write((byte)args.Length);
            foreach (var a in args)
                switch (a)
                {
                    case int i: w.Write('i'); w.Write(i); break;
                    case float f: w.Write('f'); w.Write(f); break;
                    case bool b: w.Write('b'); w.Write(b); break;
                    case string s: w.Write('s'); w.Write(s); break;
                    default: throw new ArgumentException("cannot send " + a);
                }
            return stream.ToArray();
        }

        internal static Message Read(BinaryReader r)
        {
            var m = new Message(r.ReadChar(), r.ReadUInt64(), r.ReadString());
            m.args = new object[r.ReadByte()];
            for (int i = 0; i < m.args.Length; i++)
                m.args[i] = r.ReadChar() switch
                {
                    'i' => r.ReadInt32(),
                    'f' => r.ReadSingle(),
                    'b' => r.ReadBoolean(),
                    _ => (object)r.ReadString()
                };
            return m;
        }
    }
}
