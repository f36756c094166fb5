/*
 * Wraps one shared System.Random, created once in the static constructor, and scales its output
 * into caller-given ranges. Float and double results lie in [min, max). GetRandomInt excludes
 * iMax, so GetRandomInt(0, 3) yields 0, 1 or 2, and Next throws ArgumentOutOfRangeException when
 * iMin exceeds iMax.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    public static class Rand
    {
        private static Random random;

        public static Random Random
        {
            get { return random; }
            private set { random = value; }
        }

        static Rand()
        {
            Random = new Random();
        }   

        public static float GetRandomFloat(float fMin, float fMax)
        {
            return (float)random.NextDouble() * (fMax - fMin) + fMin;
        }

        public static double GetRandomDouble(double dMin, double dMax)
        {
            return random.NextDouble() * (dMax - dMin) + dMin;
        }

        public static Vector2 GetRandomVector2(float xMin, float xMax, float yMin, float yMax)
        {
            return new Vector2(GetRandomFloat(xMin, xMax), GetRandomFloat(yMin, yMax));
        }

        public static int GetRandomInt(int iMin, int iMax)
        {
            return random.Next(iMin, iMax);
        }
    }
}
