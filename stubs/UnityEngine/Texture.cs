// Stand-in for Unity's Texture2D and Sprite (not the real engine): a texture keeps its pixels;
// LoadImage decodes PNG/JPEG through StbImageSharp.
using StbImageSharp;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
	}

	public class Texture2D : Object
	{
		Color32[] m_pixels;

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			m_pixels = new Color32[width * height];
		}

		/// <summary>
		/// Decodes a PNG or JPEG and takes its size. False, and the texture unchanged, when the
		/// bytes are not an image.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			ImageResult image;
			try
			{
				image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
			}
			catch (System.Exception)
			{
				return false;
			}
			width = image.Width;
			height = image.Height;
			m_pixels = new Color32[width * height];
			// Unity's rows run bottom to top; the decoder's run top to bottom.
			for (int row = 0; row < height; row++)
			{
				for (int col = 0; col < width; col++)
				{
					int src = ((height - 1 - row) * width + col) * 4;
					m_pixels[row * width + col] = new Color32(image.Data[src], image.Data[src + 1], image.Data[src + 2], image.Data[src + 3]);
				}
			}
			return true;
		}

		/// <summary>
		/// The pixels, row by row from the bottom left.
		/// </summary>
		public Color32[] GetPixels32()
		{
			return (Color32[])m_pixels.Clone();
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot };
		}
	}
}
