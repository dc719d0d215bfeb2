// Stand-in for UnityEngine (the Unity engine): Random.Range.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        // Both ends included.
        public static float Range(float min, float max) => min + (float)Source.NextDouble() * (max - min);

        // The maximum excluded.
        public static int Range(int min, int max) => max > min ? Source.Next(min, max) : min;
    }
}
