// The host's part, run by hand: builds the GameObjects that the actions point at, runs each action
// as Unity and PlayMaker would, and prints what came back.
// Usage: dotnet run --project example -- <nick> <password> <png path>
using System;
using System.Threading;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		// 1. Log in, then store and read back one online string.
		var owner = new GameObject();
		owner.AddComponent<loginMenu>();
		owner.AddComponent<inLogin_playmakerVariable>();
		var login = new inLogin_connect
		{
			OwnerOfLoginMenuScript = new FsmOwnerDefault(), username = args[0], password = args[1],
			successEvent = new FsmEvent("successEvent"), failEvent_connessione = new FsmEvent("failEvent_connessione"),
			failEvent_verifica_email = new FsmEvent("failEvent_verifica_email"), failEvent_password = new FsmEvent("failEvent_password"),
			failEvent_user = new FsmEvent("failEvent_user"), failEvent_unspecified = new FsmEvent("failEvent_unspecified")
		};
		Console.WriteLine("login: " + Fsm.Run(login, owner).Name);
		var set = new inLogin_setString
		{
			OwnerOfLoginMenuScript = new FsmOwnerDefault(), variableName = "example", stringValue = "hello from the example",
			successEvent = new FsmEvent("successEvent"), failEvent = new FsmEvent("failEvent")
		};
		Console.WriteLine("set string: " + Fsm.Run(set, owner).Name);
		var get = new inLogin_getString
		{
			OwnerOfLoginMenuScript = new FsmOwnerDefault(), variableName = "example", resultString = "",
			successEvent = new FsmEvent("successEvent"), failEvent = new FsmEvent("failEvent")
		};
		Console.WriteLine("get string: " + Fsm.Run(get, owner).Name + ", read back: " + get.resultString.Value);

		// 2. Connect a NetClient through the mobile server stand-in and send the test position.
		using (new MobileServer())
		{
			var phone = new GameObject();
			var client = phone.AddComponent<NetClient>();
			client.ip_text = phone.AddComponent<InputField>();
			client.ip_text.text = "127.0.0.1";
			client.debug_text = phone.AddComponent<Text>();
			client.Init();
			string shown = client.debug_text.text;
			for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end && shown != "Camera_pos_X, Camera_pos_Y, Camera_pos_Z"; Thread.Sleep(10))
			{
				PlayerLoop.RunFrame();
				if (client.debug_text.text != shown)
				{
					shown = client.debug_text.text;
					Console.WriteLine("debug_text: " + shown);
					if (shown == "connected")
					{
						client.TESTFUNCTIONMOBILECLIENTPOSITION();
					}
				}
			}
			client.Shutdown();
		}

		// 3. Render a camera's background colour into a render texture and save it as a PNG.
		var camera = new GameObject().AddComponent<Camera>();
		camera.backgroundColor = new Color(0.2f, 0.6f, 1f);
		var cubemap = new render_cubemap { camera_RTT_cubemap = camera, output_cubemap = new RenderTexture(64, 32, 24) };
		Fsm.Run(cubemap, camera.gameObject);
		Fsm.Run(new Save_RTT_PNG { output_equirect = cubemap.output_cubemap, filename = args[2] }, camera.gameObject);
		Console.WriteLine("PNG written: " + args[2]);
	}
}
