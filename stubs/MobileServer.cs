// Stand-in for the game's mobile server: listens on UDP port 26000 on this machine and sends every
// message it gets to each connected client, the sender included.
using System;
using System.Net;
using LiteNetLib;
using UnityEngine.Networking;

public sealed class MobileServer : IDisposable
{
	public const int Port = 26000;

	private readonly LiteNetManager manager;

	public MobileServer()
	{
		EventBasedLiteNetListener listener = new EventBasedLiteNetListener();
		manager = new LiteNetManager(listener) { UnsyncedEvents = true };
		listener.ConnectionRequestEvent += request => request.AcceptIfKey(NetworkTransport.ConnectionKey);
		listener.NetworkReceiveEvent += (peer, reader, method) =>
		{
			manager.SendToAll(reader.GetRemainingBytes(), method);
			reader.Recycle();
		};
		manager.Start(IPAddress.Loopback, IPAddress.IPv6Loopback, Port);
	}

	public void Dispose()
	{
		manager.Stop();
	}
}
