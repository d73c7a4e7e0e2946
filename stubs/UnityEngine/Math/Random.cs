// Stand-in for UnityEngine.Random: a xorshift128 generator, the same sequence for the same InitState seed.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static uint s0, s1, s2, s3;

        static Random()
        {
            InitState(Environment.TickCount);
        }

        public static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1;
            s2 = s1 * 1812433253u + 1;
            s3 = s2 * 1812433253u + 1;
        }

        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        /// <summary>A float between the two bounds, given in either order, both included.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * ((Next() & 0x7FFFFF) / (float)0x7FFFFF);

        /// <summary>An int from min up to but not including max (bounds swapped when given the other way round).</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive > maxExclusive) (minInclusive, maxExclusive) = (maxExclusive, minInclusive);
            if (minInclusive == maxExclusive) return minInclusive;
            return (int)(minInclusive + Next() % (long)((long)maxExclusive - minInclusive));
        }
    }
}
