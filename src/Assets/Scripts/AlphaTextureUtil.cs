/*
 * Builds a new all-white RGBA32 texture of the source's size, whose alpha is the source's red
 * channel inverted.
 */
using UnityEngine;

public class AlphaTextureUtil
{
    public static Texture2D MakeWhiteTexture(Texture2D theAlphaTexture)
    {
        var new_tex = new Texture2D(theAlphaTexture.width, theAlphaTexture.height, TextureFormat.RGBA32, false);
        var pixels = theAlphaTexture.GetPixels32();
        var len = pixels.Length;
        var wpix = new Color32(255, 255, 255, 255);
        for (int i = 0; i < len; ++i) {
            // Example: red 0 gives alpha 255 and red 200 gives alpha 55, so dark source pixels
            // become opaque white.
            wpix.a = (byte)(255 - pixels[i].r);
            pixels[i] = wpix;
        }
        new_tex.SetPixels32(pixels);
        new_tex.Apply();

        return new_tex;
    }
}
