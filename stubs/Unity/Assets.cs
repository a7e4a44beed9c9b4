// Stand-in for the Unity engine (UnityEngine): textures, sprites, sound and the player's devices.
// Sound is a printed line, PlayerPrefs are kept in the file PlayerPrefs.txt of the working folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 }

    public enum SpriteMeshType { FullRect }

    public class Texture2D : Object
    {
        private Color32[] itsPixels;

        public Texture2D(int theWidth, int theHeight, TextureFormat theFormat = TextureFormat.RGBA32, bool theMipChain = true)
        {
            width = theWidth;
            height = theHeight;
            itsPixels = new Color32[theWidth * theHeight];
        }

        public int width { get; }
        public int height { get; }

        public Color32[] GetPixels32() => (Color32[])itsPixels.Clone();
        public void SetPixels32(Color32[] thePixels) => itsPixels = (Color32[])thePixels.Clone();

        public void Apply()
        {
            // Nothing to upload: there is no graphics device.
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// Pivot, pixels per unit, extrude, mesh type and border are ignored and only texture and
        /// rect are kept, whereas Unity builds the sprite's geometry from them.
        /// </summary>
        public static Sprite Create(Texture2D theTexture, Rect theRect, Vector2 thePivot, float thePixelsPerUnit,
            uint theExtrude, SpriteMeshType theMeshType) => new Sprite { texture = theTexture, rect = theRect };

        public static Sprite Create(Texture2D theTexture, Rect theRect, Vector2 thePivot, float thePixelsPerUnit,
            uint theExtrude, SpriteMeshType theMeshType, Vector4 theBorder) => new Sprite { texture = theTexture, rect = theRect };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
        public Vector2 size { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip theClip, float theVolumeScale) => System.Console.WriteLine("play " + theClip.name);
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public static class PlayerPrefs
    {
        private const string itsFile = "PlayerPrefs.txt";

        public static int GetInt(string theKey, int theDefault) => Load().TryGetValue(theKey, out var value) ? value : theDefault;

        public static void SetInt(string theKey, int theValue)
        {
            var prefs = Load();
            prefs[theKey] = theValue;
            File.WriteAllLines(itsFile, prefs.Select(e => e.Key + "=" + e.Value));
        }

        private static Dictionary<string, int> Load()
        {
            if (!File.Exists(itsFile)) {
                return new Dictionary<string, int>();
            }
            return File.ReadLines(itsFile).Select(e => e.Split('=')).ToDictionary(e => e[0], e => int.Parse(e[1]));
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 600;

        /// <summary>
        /// The size changes at once and the full-screen flag is ignored; in Unity the switch
        /// happens when the current frame ends.
        /// </summary>
        public static void SetResolution(int theWidth, int theHeight, bool theFullScreen) => (width, height) = (theWidth, theHeight);
    }

    public static class Application
    {
        public static event System.Action quitting;

        public static string version => Assembly.GetEntryAssembly().GetName().Version.ToString(3);
        public static bool isEditor => false;

        public static void Quit() => quitting?.Invoke();
    }
}
