// Stand-in for Unity's engine: renderers, lights, materials, textures and cameras. Nothing is
// drawn: a camera clears its target to its background colour.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, float> floats;

		public Material()
		{
			floats = new Dictionary<string, float>();
		}

		public Material(Material source)
		{
			floats = new Dictionary<string, float>(source.floats);
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.GetValueOrDefault(name);
		}
	}

	public class Renderer : Component
	{
		private Material instance;

		public Material sharedMaterial { get; set; }

		/// <summary>The object's own copy of the shared material, made on first access.</summary>
		public Material material => instance ??= sharedMaterial = new Material(sharedMaterial ?? new Material());
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1f, 1f, 1f);

		public Sprite sprite;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;

		public Color color = new Color(1f, 1f, 1f);

		public float spotAngle = 30f;

		public Texture cookie;
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
		/// <summary>RGBA floats, row by row from the bottom row up.</summary>
		internal float[] pixels;

		/// <summary>How many textures hold native memory: made and not yet destroyed.</summary>
		internal static int alive;

		public int width { get; }

		public int height { get; }

		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new float[width * height * 4];
			alive++;
		}

		internal override void Release()
		{
			if (pixels != null)
			{
				pixels = null;
				alive--;
			}
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth) : base(width, height)
		{
		}

		internal void Clear(Color color)
		{
			for (int i = 0; i < pixels.Length; i += 4)
			{
				pixels[i] = color.r;
				pixels[i + 1] = color.g;
				pixels[i + 2] = color.b;
				pixels[i + 3] = color.a;
			}
		}
	}

	public enum TextureFormat
	{
		RGBAFloat
	}

	public class Texture2D : Texture
	{
		[Flags]
		public enum EXRFlags
		{
			None = 0,
			OutputAsFloat = 1,
			CompressZIP = 2
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height)
		{
		}

		/// <summary>Copies the rect of RenderTexture.active into this texture at destX, destY.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
			{
				Array.Copy(from.pixels, (((int)source.y + y) * from.width + (int)source.x) * 4, pixels, ((destY + y) * width + destX) * 4, (int)source.width * 4);
			}
		}

		public void Apply()
		{
		}

		/// <summary>8 bits per channel RGBA, the top row first.</summary>
		public byte[] EncodeToPNG()
		{
			byte[] data = new byte[pixels.Length];
			for (int i = 0; i < data.Length; i++)
			{
				int row = height - 1 - i / (width * 4);
				data[i] = ColorUtility.ToByte(pixels[row * width * 4 + i % (width * 4)]);
			}
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}

		public byte[] EncodeToEXR(EXRFlags flags)
		{
			return Exr.Encode(this, (flags & EXRFlags.CompressZIP) != 0);
		}
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		public Color backgroundColor;

		public bool RenderToCubemap(RenderTexture cubemap)
		{
			cubemap.Clear(backgroundColor);
			return true;
		}

		/// <summary>The player loop calls this each frame.</summary>
		public void Render()
		{
			targetTexture?.Clear(backgroundColor);
		}
	}
}
