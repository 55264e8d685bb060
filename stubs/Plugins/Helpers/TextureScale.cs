// Stand-in for the TextureScale helper script (community "TextureScale"): resizes a texture in place.
using UnityEngine;

public static class TextureScale
{
	/// <summary>Resizes the texture to newWidth x newHeight, each new pixel taking the nearest old one.</summary>
	public static void Point(Texture2D tex, int newWidth, int newHeight)
	{
		int oldWidth = tex.width, oldHeight = tex.height;
		var oldPixels = tex.GetPixels();
		var newPixels = new Color[newWidth * newHeight];
		if (oldWidth > 0 && oldHeight > 0 && oldPixels.Length >= oldWidth * oldHeight)
		{
			for (int y = 0; y < newHeight; y++)
			{
				int sy = (int)((long)y * oldHeight / newHeight);
				for (int x = 0; x < newWidth; x++)
				{
					int sx = (int)((long)x * oldWidth / newWidth);
					newPixels[y * newWidth + x] = oldPixels[sy * oldWidth + sx];
				}
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(newPixels);
		tex.Apply();
	}
}
