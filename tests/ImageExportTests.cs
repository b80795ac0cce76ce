/*
 * Checks that the image-export PlayMaker actions turn a camera's render target into the expected
 * pixels: a cubemap copy, an 8-bit PNG, and EXR files both with and without compression. Each test
 * renders a 4×2 target cleared to one background colour and runs the action once through Fsm.Run.
 * It then reads the result back, using StbImageSharp for the PNG and the small ReadExr parser for
 * the EXR header and first chunk. The PNG and EXR tests also compare Texture.alive before and
 * after the run, so an action that leaves extra textures alive fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using StbImageSharp;
using UnityEngine;
using Xunit;
using static TestHost;

public class ImageExportTests
{
	/// <summary>
	/// In 8-bit form this colour is 255, 128, 64, 255, since 0.5×255 = 127.5 rounds to 128 and
	/// 0.25×255 = 63.75 rounds to 64.
	/// </summary>
	private static readonly Color background = new Color(1f, 0.5f, 0.25f, 1f);

	private static Camera RenderedCamera()
	{
		var camera = new GameObject().AddComponent<Camera>();
		camera.backgroundColor = background;
		camera.targetTexture = new RenderTexture(4, 2, 24);
		// Runs one frame so the camera has drawn its background into the target before any action
		// reads it.
		PlayerLoop.RunFrame();
		return camera;
	}

	[Fact]
	public void RenderCubemapFillsTheOutputWithTheCameraColour()
	{
		var action = new render_cubemap { camera_RTT_cubemap = RenderedCamera(), output_cubemap = new RenderTexture(2, 2, 0) };
		Fsm.Run(action, new GameObject());
		// The 2×2 output has 4 pixels of 4 floats each, so the expected array is the RGBA colour
		// repeated 4 times and flattened to 16 values.
		Assert.Equal(Enumerable.Repeat(new[] { 1f, 0.5f, 0.25f, 1f }, 4).SelectMany(p => p), action.output_cubemap.pixels);
	}

	[Fact]
	public void SaveRttPngWritesEightBitPixelsOfTheColour()
	{
		var action = New<Save_RTT_PNG>();
		action.output_equirect = RenderedCamera().targetTexture;
		action.filename = Path.GetTempFileName();
		int alive = Texture.alive;
		Fsm.Run(action, new GameObject());
		Assert.Equal(alive, Texture.alive);
		// Decoding always asks for RGBA, so 4×2 = 8 pixels give 32 bytes, whatever channel layout
		// the file stores.
		var image = ImageResult.FromMemory(File.ReadAllBytes(action.filename.Value), ColorComponents.RedGreenBlueAlpha);
		Assert.Equal((4, 2), (image.Width, image.Height));
		Assert.Equal(Enumerable.Repeat(new byte[] { 255, 128, 64, 255 }, 8).SelectMany(p => p), image.Data);
	}

	/// <summary>The header's attributes by name, and the first chunk: its first line and its data.</summary>
	private static (Dictionary<string, byte[]> header, int line, byte[] data) ReadExr(byte[] file)
	{
		var header = new Dictionary<string, byte[]>();
		// OpenEXR attributes begin after the 4-byte magic number and the 4-byte version field.
		int at = 8;
		// Reads one NUL-terminated ASCII string at the cursor and moves the cursor past its NUL.
		string Text() { int end = Array.IndexOf(file, (byte)0, at); string text = Encoding.ASCII.GetString(file, at, end - at); at = end + 1; return text; }
		// Each attribute is a name, a type name, a 4-byte size and then the value; a lone zero
		// byte ends the header.
		while (file[at] != 0)
		{
			string name = Text();
			Text();
			header[name] = file[(at + 4)..(at + 4 + BitConverter.ToInt32(file, at))];
			at += 4 + header[name].Length;
		}
		// The offset table begins just after the header's closing zero byte, and its first 8-byte
		// entry gives the first chunk's position.
		int chunk = (int)BitConverter.ToInt64(file, at + 1);
		// A chunk holds the 4-byte number of its first line, the 4-byte size of its data, and then
		// the data.
		return (header, BitConverter.ToInt32(file, chunk), file[(chunk + 8)..(chunk + 8 + BitConverter.ToInt32(file, chunk + 4))]);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SaveRttExrWritesTheColourInEitherCompression(bool compression)
	{
		var action = New<Save_RTT_EXR>();
		(action.output_equirect, action.filename, action.compression) = (RenderedCamera().targetTexture, Path.GetTempFileName(), compression);
		int alive = Texture.alive;
		Fsm.Run(action, new GameObject());
		Assert.Equal(alive, Texture.alive);
		var (header, line, data) = ReadExr(File.ReadAllBytes(action.filename.Value));

		// Each channel entry for a one-letter name is 18 bytes long: name, NUL, 4-byte type,
		// linear flag, 3 reserved bytes and two 4-byte sampling values. Stepping by 18 therefore
		// reads each name, and EXR sorts the names as A, B, G, R.
		Assert.Equal("ABGR", string.Concat(Enumerable.Range(0, 4).Select(i => (char)header["channels"][i * 18])));
		// In OpenEXR, compression code 0 means none and 3 means ZIP, which packs 16 lines per
		// chunk.
		Assert.Equal(compression ? 3 : 0, header["compression"][0]);
		// The data window is xMin, yMin, xMax, yMax, all inclusive, so 0, 0, 3, 1 means 4 pixels
		// wide and 2 lines high.
		Assert.Equal(new[] { 0, 0, 3, 1 }, Enumerable.Range(0, 4).Select(i => BitConverter.ToInt32(header["dataWindow"], i * 4)));
		Assert.Equal(0, line);
		float[] abgr = { 1f, 0.25f, 0.5f, 1f };
		if (!compression)
		{
			// Without compression a chunk is one line, stored channel by channel: 4 channels × 4
			// pixels of 32-bit floats.
			Assert.Equal(abgr.SelectMany(v => Enumerable.Repeat(v, 4)), Enumerable.Range(0, data.Length / 4).Select(i => BitConverter.ToSingle(data, i * 4)));
			return;
		}
		// A ZIP chunk holds both lines as half floats: 2 × 4 channels × 4 pixels × 2 bytes = 64
		// bytes.
		byte[] split = new byte[64];
		new ZLibStream(new MemoryStream(data), CompressionMode.Decompress).ReadExactly(split);
		// Undoes the ZIP predictor: each stored byte is the difference from the previous byte plus
		// 128, with byte wrap-around.
		for (int i = 1; i < split.Length; i++)
		{
			split[i] = (byte)(split[i - 1] + split[i] - 128);
		}
		// ZIP stores the even-indexed bytes first and the odd-indexed bytes after them. Byte i
		// therefore comes from split[i/2] when i is even and from split[32 + i/2] when it is odd.
		byte[] raw = Enumerable.Range(0, 64).Select(i => split[i % 2 == 0 ? i / 2 : 32 + i / 2]).ToArray();
		Assert.Equal(abgr.SelectMany(v => Enumerable.Repeat((Half)v, 4)).Concat(abgr.SelectMany(v => Enumerable.Repeat((Half)v, 4))),
			Enumerable.Range(0, 32).Select(i => BitConverter.ToHalf(raw, i * 2)));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SaveExrWritesTheCameraTargetToTheDesktop(bool compression)
	{
		// Save_EXR writes into Desktop under HOME, so HOME points at a temporary folder with that
		// subfolder and is restored afterwards.
		string home = Environment.GetEnvironmentVariable("HOME");
		string temp = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(temp, "Desktop"));
		Environment.SetEnvironmentVariable("HOME", temp);
		try
		{
			var action = New<Save_EXR>();
			(action._cameraWithRendTexture, action.filename, action.compression) = (RenderedCamera(), "sky.exr", compression);
			int alive = Texture.alive;
			Fsm.Run(action, new GameObject());
			Assert.Equal(alive, Texture.alive);
			byte[] file = File.ReadAllBytes(Path.Combine(temp, "Desktop", "sky.exr"));
			Assert.Equal(compression ? 3 : 0, ReadExr(file).header["compression"][0]);
			if (!compression)
			{
				// With no compression, the file's last 4 bytes are the R channel of the last
				// pixel, because R sorts last.
				Assert.Equal(background.r, BitConverter.ToSingle(file, file.Length - 4));
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("HOME", home);
		}
	}
}
