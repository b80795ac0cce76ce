/*
 * Runs a NetClient against a MobileServer on the loopback address, pumping frames until the
 * client's debug_text shows a given status. One test sends a position through the server and back
 * and checks the console log. The other runs with no server and waits for the disconnected status.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

public class NetClientTests
{
	private static NetClient Client(string ip)
	{
		var go = new GameObject();
		var client = go.AddComponent<NetClient>();
		client.ip_text = go.AddComponent<InputField>();
		client.ip_text.text = ip;
		client.debug_text = go.AddComponent<Text>();
		return client;
	}

	/// <summary>Runs frames until debug_text reads text, for at most the seconds given.</summary>
	private static void FramesUntil(NetClient client, string text, int seconds)
	{
		// Polls every 10 ms and runs a frame on each pass. The assert comes afterwards, so a
		// timeout fails with the text actually shown.
		for (DateTime end = DateTime.Now.AddSeconds(seconds); client.debug_text.text != text && DateTime.Now < end; Thread.Sleep(10))
		{
			PlayerLoop.RunFrame();
		}
		Assert.Equal(text, client.debug_text.text);
	}

	[Fact]
	public void PositionGoesRoundTheServerAndBack()
	{
		using var server = new MobileServer();
		var client = Client("127.0.0.1");
		client.Init();
		FramesUntil(client, "connected", 5);
		string log = Output(() =>
		{
			client.TESTFUNCTIONMOBILECLIENTPOSITION();
			FramesUntil(client, "Camera_pos_X, Camera_pos_Y, Camera_pos_Z", 5);
		});
		// The position echoed by the server must appear in what the client wrote to standard
		// output.
		Assert.Contains("100 ,10.5", log);
		client.Shutdown();
		// After Shutdown, a frame must leave the cleared status empty, so the client no longer
		// updates it.
		client.debug_text.text = "";
		PlayerLoop.RunFrame();
		Assert.Equal("", client.debug_text.text);
	}

	[Fact]
	public void NoServerShowsDisconnectedAfterTheTimeOut()
	{
		var client = Client("127.0.0.1");
		client.Init();
		// The 15-second wait leaves room for the client's connection timeout.
		FramesUntil(client, "disconnected", 15);
		client.Shutdown();
	}
}
