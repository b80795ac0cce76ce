// Stand-in for Unity's low-level network transport (UnityEngine.Networking), handing on to
// LiteNetLib's reliable UDP.
using System;
using System.Collections.Generic;
using System.Net;
using LiteNetLib;

namespace UnityEngine.Networking
{
	public enum QosType
	{
		Reliable
	}

	public enum NetworkEventType
	{
		DataEvent,
		ConnectEvent,
		DisconnectEvent,
		Nothing
	}

	public enum NetworkError
	{
		Ok,
		WrongHost
	}

	public class ConnectionConfig
	{
		internal readonly List<QosType> channels = new List<QosType>();

		public byte AddChannel(QosType value)
		{
			channels.Add(value);
			return (byte)(channels.Count - 1);
		}
	}

	public class HostTopology
	{
		/// <summary>
		/// This stub ignores both the config and the connection limit, while Unity's topology caps
		/// each host at maxDefaultConnections.
		/// </summary>
		public HostTopology(ConnectionConfig defaultConfig, int maxDefaultConnections)
		{
		}
	}

	public static class NetworkTransport
	{
		private static readonly List<LiteNetManager> hosts = new List<LiteNetManager>();

		private static readonly Queue<(NetworkEventType type, int host, int connection, byte[] data)> events = new Queue<(NetworkEventType, int, int, byte[])>();

		/// <summary>The key that the stand-in server accepts.</summary>
		public const string ConnectionKey = "NetworkTransport";

		public static void Init()
		{
		}

		/// <summary>A client host on any free port; the port argument is not bound.</summary>
		public static int AddHost(HostTopology topology, int port)
		{
			int hostId = hosts.Count;
			EventBasedLiteNetListener listener = new EventBasedLiteNetListener();
			listener.PeerConnectedEvent += peer => events.Enqueue((NetworkEventType.ConnectEvent, hostId, peer.Id + 1, null));
			listener.PeerDisconnectedEvent += (peer, info) => events.Enqueue((NetworkEventType.DisconnectEvent, hostId, peer.Id + 1, null));
			listener.NetworkReceiveEvent += (peer, reader, method) =>
			{
				events.Enqueue((NetworkEventType.DataEvent, hostId, peer.Id + 1, reader.GetRemainingBytes()));
				reader.Recycle();
			};
			LiteNetManager manager = new LiteNetManager(listener);
			manager.Start();
			hosts.Add(manager);
			return hostId;
		}

		/// <summary>An empty or unparsable address sets WrongHost and connects nothing.</summary>
		public static int Connect(int hostId, string address, int port, int exeptionConnectionId, out byte error)
		{
			if (!IPAddress.TryParse(address, out IPAddress ip))
			{
				error = (byte)NetworkError.WrongHost;
				return 0;
			}
			error = (byte)NetworkError.Ok;
			return hosts[hostId].Connect(new IPEndPoint(ip, port), ConnectionKey).Id + 1;
		}

		/// <summary>
		/// In this stub channelId is ignored and every message goes reliable unordered, whereas
		/// Unity delivers by the QosType of the chosen channel.
		/// </summary>
		public static bool Send(int hostId, int connectionId, int channelId, byte[] buffer, int size, out byte error)
		{
			LiteNetPeer peer = hosts[hostId].GetPeerById(connectionId - 1);
			error = (byte)(peer == null ? NetworkError.WrongHost : NetworkError.Ok);
			peer?.Send(buffer, 0, size, DeliveryMethod.ReliableUnordered);
			return peer != null;
		}

		/// <summary>Never blocks: one event a call, Nothing when none is waiting.</summary>
		public static NetworkEventType Receive(out int hostId, out int connectionId, out int channelId, byte[] buffer, int bufferSize, out int receivedSize, out byte error)
		{
			foreach (LiteNetManager host in hosts)
			{
				host.PollEvents();
			}
			bool any = events.TryDequeue(out var received);
			hostId = received.host;
			connectionId = received.connection;
			// This stub reports channel 0 for every event, where Unity reports the channel that
			// the data came in on.
			channelId = 0;
			receivedSize = Math.Min(received.data?.Length ?? 0, bufferSize);
			Array.Copy(received.data ?? Array.Empty<byte>(), buffer, receivedSize);
			error = (byte)NetworkError.Ok;
			return any ? received.type : NetworkEventType.Nothing;
		}

		public static void Shutdown()
		{
			foreach (LiteNetManager host in hosts)
			{
				host.Stop();
			}
			hosts.Clear();
			events.Clear();
		}
	}
}
