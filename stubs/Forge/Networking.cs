// Replacement for the networking library's API (BeardedManStudios.Network), which cannot be had
// here: networked behaviours with their ids and owners, RPCs, [NetSync] fields, network instantiate
// and destroy, over the NetWorker socket. What arrives is applied at the start of each frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BeardedManStudios.Network.Unity;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BeardedManStudios.Network
{
    public enum NetworkReceivers { All, AllBuffered, Others, OthersBuffered, Server }

    public enum NetworkCallers { Everyone, Others, Owner }

    /// <summary>A field that the owner's peer sends to the other: there it holds the owner's value,
    /// and the named method runs when the value changes on the callers chosen.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NetSyncAttribute : Attribute
    {
        public NetSyncAttribute() { }
        public NetSyncAttribute(string method, NetworkCallers callers) { Method = method; Callers = callers; }
        public string Method { get; }
        public NetworkCallers Callers { get; }
    }

    /// <summary>A behaviour known on both peers by its network id. The server owns the scene's
    /// objects, the peer that instantiates an object owns it.</summary>
    public class SimpleNetworkedMonoBehavior : MonoBehaviour
    {
        [AttributeUsage(AttributeTargets.Method)]
        public sealed class BRPC : Attribute { }

        internal ulong id;
        internal bool? mine;
        internal Dictionary<FieldInfo, object> synced;

        static SimpleNetworkedMonoBehavior() => Networking.Hook();

        public bool IsOwner => mine ?? Networking.IsServer;

        public ulong NetworkedId
        {
            get
            {
                if (id == 0) Networking.Number();
                return id;
            }
        }

        public NetWorker OwningNetWorker => Networking.PrimarySocket;

        public void RPC(string methodName, NetworkReceivers receivers, params object[] arguments) =>
            Networking.Rpc(this, methodName, receivers, arguments);

        public void RPC(string methodName, NetWorker socket, NetworkReceivers receivers, params object[] arguments) =>
            Networking.Rpc(this, methodName, receivers, arguments);

        public void NetworkDestroy(ulong networkId) => Networking.Remove(networkId);

        protected virtual void OnApplicationQuit() { }
    }

    public class NetworkedMonoBehavior : SimpleNetworkedMonoBehavior { }

    /// <summary>The scene object that stands for the networking in a networked scene.</summary>
    public class NetworkingManager : MonoBehaviour
    {
        public static NetWorker Socket => Networking.PrimarySocket;
        public static NetworkingManager Instance { get; private set; }
        public NetWorker OwningNetWorker => Networking.PrimarySocket;

        void Awake() => Instance = this;
    }

    public static class Networking
    {
        const ulong SpawnIds = 1UL << 40;
        static readonly Dictionary<ulong, SimpleNetworkedMonoBehavior> byId = new Dictionary<ulong, SimpleNetworkedMonoBehavior>();
        static readonly Dictionary<Type, (FieldInfo field, NetSyncAttribute sync)[]> syncFields =
            new Dictionary<Type, (FieldInfo, NetSyncAttribute)[]>();
        static readonly List<Message> held = new List<Message>();
        static ulong spawned;
        static bool hooked;

        public static NetWorker PrimarySocket { get; private set; }
        public static Dictionary<ushort, NetWorker> Sockets { get; } = new Dictionary<ushort, NetWorker>();

        internal static bool IsServer => PrimarySocket?.IsServer ?? true;

        /// <summary>Hosts a game on the port (what the library's own start menu does).</summary>
        public static NetWorker Host(ushort port) => Open(port, () => new NetWorker(port));

        /// <summary>Joins the game hosted at the address (a SocketException when none is there).</summary>
        public static NetWorker Connect(string address, ushort port) => Open(port, () => new NetWorker(address, port));

        static NetWorker Open(ushort port, Func<NetWorker> open)
        {
            Hook();
            PrimarySocket?.Close();
            spawned = 0;
            held.Clear();
            return PrimarySocket = Sockets[port] = open();
        }

        public static void Disconnect()
        {
            foreach (var socket in Sockets.Values) socket.Disconnect();
        }

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            Engine.frameStarting += () =>
            {
                MainThreadManager.RunQueued();
                Number();
                Release();
                PrimarySocket?.Pump();
                Sync();
            };
        }

        /// <summary>Gives the scene's behaviours that have none an id, in the order the scene made
        /// them, so both peers number the same scene alike.</summary>
        internal static void Number()
        {
            var all = Engine.SceneObjects().SelectMany(g => g.GetComponents<SimpleNetworkedMonoBehavior>()).ToArray();
            ulong next = 1;
            foreach (var b in all)
                if (b.id != 0 && b.id < SpawnIds) next = Math.Max(next, b.id + 1);
            byId.Clear();
            foreach (var b in all)
            {
                if (b.id == 0) b.id = next++;
                byId[b.id] = b;
            }
        }

        internal static void Rpc(SimpleNetworkedMonoBehavior target, string method, NetworkReceivers receivers, object[] args)
        {
            bool toServer = receivers == NetworkReceivers.Server;
            if (!toServer || !IsServer)
                PrimarySocket?.Send(new Message('R', target.NetworkedId, method, args), Buffered(receivers));
            if (receivers == NetworkReceivers.All || receivers == NetworkReceivers.AllBuffered || toServer && IsServer)
                Call(target, method, args);
        }

        static bool Buffered(NetworkReceivers receivers) =>
            receivers == NetworkReceivers.AllBuffered || receivers == NetworkReceivers.OthersBuffered;

        static void Call(Component target, string method, object[] args)
        {
            if (args.Length > 1) throw new NotSupportedException("RPCs take at most one argument here");
            if (!Engine.Call(target, method, args.Length == 1 ? args[0] : null))
                Debug.LogError("RPC " + method + " not found on " + target.GetType().Name);
        }

        /// <summary>Makes the prefab on every peer with the same ids (the other peer loads it from
        /// Resources by name); the spawner owns it and gets the callback.</summary>
        public static void Instantiate(GameObject prefab, NetworkReceivers receivers, Action<SimpleNetworkedMonoBehavior> callback)
        {
            ulong id = (IsServer ? 1UL : 2UL) * SpawnIds + spawned;
            Vector3 at = prefab.transform.position;
            PrimarySocket?.Send(new Message('I', id, prefab.name, at.x, at.y, at.z), Buffered(receivers));
            var made = Make(prefab, ref id, at, true);
            spawned = id % SpawnIds;
            callback?.Invoke(made.GetComponent<SimpleNetworkedMonoBehavior>());
        }

        static GameObject Make(GameObject prefab, ref ulong id, Vector3 at, bool mine)
        {
            bool active = prefab.activeSelf;
            prefab.SetActive(false);
            var made = (GameObject)Object.Instantiate(prefab, at, prefab.transform.rotation);
            prefab.SetActive(active);
            foreach (var b in Engine.Hierarchy(made).SelectMany(g => g.GetComponents<SimpleNetworkedMonoBehavior>()))
            {
                b.id = id++;
                b.mine = mine;
                b.synced = null;
                byId[b.id] = b;
            }
            made.SetActive(active);
            return made;
        }

        public static void Destroy(NetworkedMonoBehavior behavior) => Remove(behavior.NetworkedId);

        /// <summary>Destroys the object on every peer (a player joining later is told too).</summary>
        internal static void Remove(ulong id)
        {
            PrimarySocket?.Send(new Message('D', id), true);
            if (byId.TryGetValue(id, out var b) && b) Object.Destroy(b.gameObject);
        }

        /// <summary>Applies a message from the other peer; one for a behaviour that has not started
        /// yet (its object not yet shown) waits until it has.</summary>
        internal static void Apply(Message m)
        {
            if (m.kind == 'I')
            {
                ulong id = m.id;
                Make((GameObject)Resources.Load(m.name), ref id, new Vector3((float)m.args[0], (float)m.args[1], (float)m.args[2]), false);
                return;
            }
            if (!byId.TryGetValue(m.id, out var b) || !b) return;
            if (!b.started)
            {
                held.Add(m);
                return;
            }
            if (m.kind == 'R') Call(b, m.name, m.args);
            else if (m.kind == 'D') Object.Destroy(b.gameObject);
            else if (m.kind == 'S' && !b.IsOwner)
                foreach (var (field, sync) in Synced(b.GetType()).Where(s => s.field.Name == m.name))
                {
                    bool changed = !Equals(field.GetValue(b), m.args[0]);
                    field.SetValue(b, m.args[0]);
                    (b.synced ??= new Dictionary<FieldInfo, object>())[field] = m.args[0];
                    if (changed) Changed(b, sync, false);
                }
        }

        /// <summary>Applies, in order, the held messages whose behaviours have started since.</summary>
        static void Release()
        {
            var waiting = held.ToArray();
            held.Clear();
            foreach (var m in waiting) Apply(m);
        }

        /// <summary>A player joined: the owner's [NetSync] values all go again.</summary>
        internal static void Resync()
        {
            foreach (var b in byId.Values)
                if (b.IsOwner) b.synced = null;
        }

        /// <summary>The owner sends its changed [NetSync] values; on the other peer a value changed
        /// there goes back to the owner's (the owner's value did not change: no call).</summary>
        static void Sync()
        {
            foreach (var b in byId.Values.ToArray())
                foreach (var (field, sync) in Synced(b.GetType()))
                {
                    object now = field.GetValue(b);
                    var last = b.synced ??= new Dictionary<FieldInfo, object>();
                    bool known = last.TryGetValue(field, out var then);
                    if (known && Equals(now, then)) continue;
                    if (b.IsOwner)
                    {
                        last[field] = now;
                        PrimarySocket?.Send(new Message('S', b.id, field.Name, now), false);
                        if (known) Changed(b, sync, true);
                    }
                    else if (known)
                        field.SetValue(b, then);
                }
        }

        static void Changed(SimpleNetworkedMonoBehavior b, NetSyncAttribute sync, bool owner)
        {
            if (sync.Method != null && sync.Callers != (owner ? NetworkCallers.Others : NetworkCallers.Owner))
                Engine.Call(b, sync.Method, null);
        }

        static (FieldInfo field, NetSyncAttribute sync)[] Synced(Type type)
        {
            if (!syncFields.TryGetValue(type, out var found))
            {
                var list = new List<(FieldInfo, NetSyncAttribute)>();
                for (var t = type; t != typeof(SimpleNetworkedMonoBehavior); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetCustomAttribute<NetSyncAttribute>() is NetSyncAttribute a) list.Add((f, a));
                syncFields[type] = found = list.ToArray();
            }
            return found;
        }
    }
}

namespace BeardedManStudios.Network.Unity
{
    public static class MainThreadManager
    {
        static readonly ConcurrentQueue<Action> queued = new ConcurrentQueue<Action>();

        /// <summary>Runs the action on the main thread at the start of the next frame.</summary>
        public static void Run(Action action)
        {
            Networking.Hook();
            queued.Enqueue(action);
        }

        internal static void RunQueued()
        {
            for (int n = queued.Count; n > 0 && queued.TryDequeue(out var action); n--)
                try { action(); }
                catch (Exception e) { Debug.LogException(e); }
        }
    }
}
