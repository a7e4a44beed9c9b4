// Stand-in for the Unity engine (UnityEngine): the value types, Mathf and Random that the game calls.
namespace UnityEngine
{
    public record struct Color(float r, float g, float b, float a = 1f);

    public record struct Color32(byte r, byte g, byte b, byte a);

    public record struct Vector2(float x, float y);

    public record struct Vector2Int(int x, int y);

    /// <summary>
    /// Equality here compares each field exactly, unlike Unity, whose Vector3 == allows a tiny
    /// tolerance.
    /// </summary>
    public record struct Vector3(float x, float y, float z);

    public record struct Vector4(float x, float y, float z, float w);

    public record struct Rect(float x, float y, float width, float height)
    {
        public void Set(float theX, float theY, float theWidth, float theHeight) => this = new Rect(theX, theY, theWidth, theHeight);
    }

    public static class Mathf
    {
        public static int Clamp(int theValue, int theMin, int theMax) => System.Math.Clamp(theValue, theMin, theMax);
        public static float Clamp01(float theValue) => System.Math.Clamp(theValue, 0f, 1f);
        public static int RoundToInt(float theValue) => (int)System.Math.Round(theValue);
        public static float Log(float theValue, float theBase) => (float)System.Math.Log(theValue, theBase);
        public static float Pow(float theValue, float thePower) => (float)System.Math.Pow(theValue, thePower);
    }

    public static class Random
    {
        private static System.Random itsRandom = new System.Random();

        /// <summary>
        /// A seed here gives System.Random's sequence, not Unity's.
        /// </summary>
        public static void InitState(int theSeed) => itsRandom = new System.Random(theSeed);
        public static int Range(int theMin, int theMax) => itsRandom.Next(theMin, theMax);
    }
}
