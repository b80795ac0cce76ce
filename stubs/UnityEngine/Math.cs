// Stand-in for Unity's engine: colours, vectors and the maths helpers.
using System;

namespace UnityEngine
{
	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>Hue, saturation and value, each in 0..1.</summary>
		public static void RGBToHSV(Color rgbColor, out float H, out float S, out float V)
		{
			float max = Math.Max(rgbColor.r, Math.Max(rgbColor.g, rgbColor.b));
			float delta = max - Math.Min(rgbColor.r, Math.Min(rgbColor.g, rgbColor.b));
			V = max;
			S = max > 0f ? delta / max : 0f;
			if (delta <= 0f)
			{
				H = 0f;
				return;
			}
			float sector = max == rgbColor.r ? (rgbColor.g - rgbColor.b) / delta
				: max == rgbColor.g ? 2f + (rgbColor.b - rgbColor.r) / delta
				: 4f + (rgbColor.r - rgbColor.g) / delta;
			H = (sector / 6f + 1f) % 1f;
		}
	}

	public static class ColorUtility
	{
		/// <summary>Six upper-case hex digits, alpha dropped.</summary>
		public static string ToHtmlStringRGB(Color color)
		{
			return ToByte(color.r).ToString("X2") + ToByte(color.g).ToString("X2") + ToByte(color.b).ToString("X2");
		}

		internal static byte ToByte(float channel)
		{
			return (byte)Math.Round(Mathf.Clamp01(channel) * 255f);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set(float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
		}
	}

	public struct Vector4
	{
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Clamp01(float value)
		{
			return Math.Clamp(value, 0f, 1f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		public static float InverseLerp(float a, float b, float value)
		{
			return a == b ? 0f : Clamp01((value - a) / (b - a));
		}

		/// <summary>
		/// Black-body colour of a temperature in kelvin: Planck's radiance at a red, a green and a
		/// blue wavelength, each relative to its value at 6500 K (white), scaled so the largest
		/// channel is 1.
		/// </summary>
		public static Color CorrelatedColorTemperatureToRGB(float kelvin)
		{
			float r = Planck(610e-9, kelvin) / Planck(610e-9, 6500);
			float g = Planck(550e-9, kelvin) / Planck(550e-9, 6500);
			float b = Planck(465e-9, kelvin) / Planck(465e-9, 6500);
			float max = Math.Max(r, Math.Max(g, b));
			return new Color(r / max, g / max, b / max);
		}

		private static float Planck(double wavelength, double kelvin)
		{
			return (float)(1e-30 / (Math.Pow(wavelength, 5) * (Math.Exp(0.014388 / (wavelength * kelvin)) - 1)));
		}
	}
}

namespace Unity.Mathematics
{
	public static class math
	{
		/// <summary>Maps x from the range a..b onto c..d, unclamped.</summary>
		public static float remap(float a, float b, float c, float d, float x)
		{
			return c + (x - a) / (b - a) * (d - c);
		}
	}
}
