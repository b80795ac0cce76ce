// Stand-in for Unity's engine: the OpenEXR writing behind Texture2D.EncodeToEXR.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// A single-part scanline OpenEXR file with channels A, B, G and R; the top row of the image is
	/// the file's first line. ZIP stores half floats in blocks of 16 lines; otherwise 32-bit floats,
	/// uncompressed.
	/// </summary>
	internal static class Exr
	{
		internal static byte[] Encode(Texture texture, bool zip)
		{
			int width = texture.width, height = texture.height, linesPerBlock = zip ? 16 : 1;
			MemoryStream file = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(file);
			writer.Write(20000630);
			writer.Write(2);
			Attribute(writer, "channels", "chlist", 4 * 18 + 1);
			foreach (char channel in "ABGR")
			{
				writer.Write(new[] { (byte)channel, (byte)0 });
				writer.Write(zip ? 1 : 2);
				writer.Write(0);
				writer.Write(1);
				writer.Write(1);
			}
			writer.Write((byte)0);
			Attribute(writer, "compression", "compression", 1);
			writer.Write((byte)(zip ? 3 : 0));
			foreach (string window in new[] { "dataWindow", "displayWindow" })
			{
				Attribute(writer, window, "box2i", 16);
				writer.Write(0);
				writer.Write(0);
				writer.Write(width - 1);
				writer.Write(height - 1);
			}
			Attribute(writer, "lineOrder", "lineOrder", 1);
			writer.Write((byte)0);
			Attribute(writer, "pixelAspectRatio", "float", 4);
			writer.Write(1f);
			Attribute(writer, "screenWindowCenter", "v2f", 8);
			writer.Write(0f);
			writer.Write(0f);
			Attribute(writer, "screenWindowWidth", "float", 4);
			writer.Write(1f);
			writer.Write((byte)0);

			int blocks = (height + linesPerBlock - 1) / linesPerBlock;
			long offsetTable = file.Position;
			long[] offsets = new long[blocks];
			writer.Write(new byte[8 * blocks]);
			for (int block = 0; block < blocks; block++)
			{
				offsets[block] = file.Position;
				MemoryStream lines = new MemoryStream();
				BinaryWriter data = new BinaryWriter(lines);
				for (int line = block * linesPerBlock; line < Math.Min(height, (block + 1) * linesPerBlock); line++)
				{
					// Channels A, B, G, R are offsets 3, 2, 1, 0 of each RGBA pixel.
					for (int channel = 3; channel >= 0; channel--)
					{
						for (int x = 0; x < width; x++)
						{
							float value = texture.pixels[((height - 1 - line) * width + x) * 4 + channel];
							if (zip)
							{
								data.Write((Half)value);
							}
							else
							{
								data.Write(value);
							}
						}
					}
				}
				byte[] bytes = zip ? Zip(lines.ToArray()) : lines.ToArray();
				writer.Write(block * linesPerBlock);
				writer.Write(bytes.Length);
				writer.Write(bytes);
			}
			file.Position = offsetTable;
			foreach (long offset in offsets)
			{
				writer.Write(offset);
			}
			return file.ToArray();
		}

		private static void Attribute(BinaryWriter writer, string name, string type, int size)
		{
			writer.Write(Encoding.ASCII.GetBytes(name + "\0" + type + "\0"));
			writer.Write(size);
		}

		/// <summary>
		/// Even bytes then odd bytes, each byte stored as its difference from the one before plus
		/// 128, then zlib; a block that would not shrink is stored as it was.
		/// </summary>
		private static byte[] Zip(byte[] raw)
		{
			byte[] split = new byte[raw.Length];
			for (int i = 0; i < raw.Length; i++)
			{
				split[i % 2 == 0 ? i / 2 : (raw.Length + 1) / 2 + i / 2] = raw[i];
			}
			for (int i = split.Length - 1; i > 0; i--)
			{
				split[i] = (byte)(split[i] - split[i - 1] + 128);
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(packed, CompressionLevel.Optimal))
			{
				zlib.Write(split);
			}
			byte[] bytes = packed.ToArray();
			return bytes.Length < raw.Length ? bytes : raw;
		}
	}
}
