// Stand-in for Unity's Texture2D and Sprite (not the real engine): a texture keeps its size;
// LoadImage decodes PNG/JPEG through StbImageSharp.
using StbImageSharp;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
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
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}
}
