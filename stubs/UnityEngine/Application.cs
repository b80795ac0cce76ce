// Stand-in for Unity's engine: the application, the display, the clipboard and XR settings.
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>The version that the build files set.</summary>
		public static string version => typeof(Application).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

		public static bool runInBackground { get; set; }

		/// <summary>The stand-in platform handler writes the URL to standard output.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
		}
	}

	public struct Resolution
	{
		public int width;

		public int height;
	}

	public static class Screen
	{
		/// <summary>The stand-in display reports the last resolution set.</summary>
		public static Resolution currentResolution { get; private set; } = new Resolution { width = 1920, height = 1080 };

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			currentResolution = new Resolution { width = width, height = height };
		}
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}

	public class TextEditor
	{
		private string selection = "";

		public string text = "";

		public void SelectAll()
		{
			selection = text;
		}

		public void Copy()
		{
			if (selection.Length > 0)
			{
				GUIUtility.systemCopyBuffer = selection;
			}
		}
	}
}

namespace UnityEngine.XR
{
	public static class XRSettings
	{
		public static string loadedDeviceName { get; private set; } = "";

		public static bool enabled { get; set; }

		public static void LoadDeviceByName(string deviceName)
		{
			loadedDeviceName = deviceName;
		}
	}
}
