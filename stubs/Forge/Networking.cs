// Replacement for the networking library's API (BeardedManStudios.Network), which cannot be had
// here. With no connection open, nothing is sent and Disconnect has nothing to close.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BeardedManStudios.Network
{
    public enum NetworkReceivers { All, AllBuffered, Others, OthersBuffered, Server }

    public enum NetworkCallers { Everyone, Others, Owner }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NetSyncAttribute : Attribute
    {
        public NetSyncAttribute() { }
        public NetSyncAttribute(string method, NetworkCallers callers) { Method = method; Callers = callers; }
        public string Method { get; }
        public NetworkCallers Callers { get; }
    }

    public class NetworkingPlayer { }

    public class NetWorker
    {
        public delegate void BasicEvent();
        public delegate void PlayerConnectionEvent(NetworkingPlayer player);
        public delegate void DisconnectEvent(string message);

        public event BasicEvent connected;
        public event BasicEvent disconnected;
        public event PlayerConnectionEvent playerDisconnected;
        public event DisconnectEvent serverDisconnected;

        public bool IsServer { get; internal set; }
        public bool Connected { get; internal set; }

        public void Disconnect() => Connected = false;
    }

    public class SimpleNetworkedMonoBehavior : MonoBehaviour
    {
        [AttributeUsage(AttributeTargets.Method)]
        public sealed class BRPC : Attribute { }

        public bool IsOwner => true;
        public ulong NetworkedId { get; internal set; }
        public NetWorker OwningNetWorker => Networking.PrimarySocket;

        public void RPC(string methodName, NetworkReceivers receivers, params object[] arguments) { }

        public void RPC(string methodName, NetWorker socket, NetworkReceivers receivers, params object[] arguments) { }

        public void NetworkDestroy(ulong networkId) { }

        protected virtual void OnApplicationQuit() { }
    }

    public class NetworkedMonoBehavior : SimpleNetworkedMonoBehavior { }

    public class NetworkingManager : MonoBehaviour
    {
        public static NetWorker Socket => Networking.PrimarySocket;
        public static NetworkingManager Instance { get; internal set; }
        public NetWorker OwningNetWorker => Networking.PrimarySocket;
    }

    public static class Networking
    {
        public static NetWorker PrimarySocket { get; internal set; }
        public static Dictionary<ushort, NetWorker> Sockets { get; } = new Dictionary<ushort, NetWorker>();

        public static void Disconnect() { }

        public static void Destroy(NetworkedMonoBehavior behavior) { }

        public static void Instantiate(GameObject prefab, NetworkReceivers receivers, Action<SimpleNetworkedMonoBehavior> callback) { }
    }
}

namespace BeardedManStudios.Network.Unity
{
    public static class MainThreadManager
    {
        public static void Run(Action action) => action();
    }
}
