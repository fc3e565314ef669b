// Stand-in for the engine's textures: Texture2D keeps real pixels, camera and render textures keep state.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; }
	}

	// Pixels are kept bottom row first, as the engine does.
	public class Texture2D : Texture
	{
		private Color32[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height; this.format = format;
			pixels = new Color32[width * height];
		}

		public TextureFormat format { get; private set; }

		internal override void CopyOwnState() { pixels = (Color32[])pixels.Clone(); }

		private int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Repeat) { x = ((x % width) + width) % width; y = ((y % height) + height) % height; }
			else { x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1); }
			return y * width + x;
		}

		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			Color32 c = color;
			if (format == TextureFormat.RGB24) c.a = 255;
			pixels[y * width + x] = c;
		}

		/// <summary>
		/// The miplevel argument is ignored because no mipmaps are kept, unlike Unity, which reads
		/// the given mip level.
		/// </summary>
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
			return block;
		}

		public void SetPixels(Color[] colors)
		{
			for (int i = 0; i < pixels.Length; i++) SetPixel(i % width, i / width, colors[i]);
		}

		/// <summary>
		/// Empty in this stub, because reads and writes use the kept pixel array at once. Unity's
		/// Apply uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		// Nothing is drawn, so the screen holds nothing to copy.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

		public bool LoadImage(byte[] data)
		{
			ImageResult image;
			try { image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			width = image.Width; height = image.Height;
			format = data[0] == 0xFF && data[1] == 0xD8 ? TextureFormat.RGB24 : TextureFormat.ARGB32;
			pixels = new Color32[width * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int s = ((height - 1 - y) * width + x) * 4;
					pixels[y * width + x] = new Color32(image.Data[s], image.Data[s + 1], image.Data[s + 2], image.Data[s + 3]);
				}
			return true;
		}

		private byte[] TopDownBytes()
		{
			byte[] data = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					int d = ((height - 1 - y) * width + x) * 4;
					data[d] = c.r; data[d + 1] = c.g; data[d + 2] = c.b; data[d + 3] = c.a;
				}
			return data;
		}

		public byte[] EncodeToPNG()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WritePng(TopDownBytes(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}

		public byte[] EncodeToJPG()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WriteJpg(TopDownBytes(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
				return stream.ToArray();
			}
		}
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	// The device has no camera: the device list is empty and frames stay blank.
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
		public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
		{
			this.deviceName = deviceName; width = requestedWidth; height = requestedHeight;
		}
		public string deviceName { get; set; }
		public bool isPlaying { get; private set; }
		public int videoRotationAngle { get { return 0; } }
		public bool videoVerticallyMirrored { get { return false; } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) { return new Color[blockWidth * blockHeight]; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public int depth { get; set; }
		/// <summary>
		/// GetTemporary always makes a new texture, and ReleaseTemporary does nothing with it,
		/// unlike Unity, which pools temporary render textures and hands them out again.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5, PVRTC_RGBA4 = 33 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
}
