// Part of the Unity engine stand-in (headless): UnityEngine.Random — Unity's API over System.Random.
using System;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        public struct State
        {
            [SerializeField] internal int s0;
            [SerializeField] internal long s1;
        }

        // The generator is replayable from (seed, draws), which is what State captures.
        static int s_Seed = Environment.TickCount;
        static long s_Draws;
        static System.Random s_Random = new System.Random(s_Seed);

        public static void InitState(int seed)
        {
            s_Seed = seed;
            s_Draws = 0;
            s_Random = new System.Random(seed);
        }

        public static State state
        {
            get { return new State { s0 = s_Seed, s1 = s_Draws }; }
            set
            {
                s_Seed = value.s0;
                s_Random = new System.Random(s_Seed);
                s_Draws = 0;
                while (s_Draws < value.s1) NextDouble();
            }
        }

        static double NextDouble()
        {
            s_Draws++;
            return s_Random.NextDouble();
        }

        /// <summary>A float in [min, max] (both inclusive).</summary>
        public static float Range(float min, float max)
        {
            double u = Math.Min(1.0, NextDouble() * (1.0 + 1.0 / 16777216.0));
            return (float)(min + (max - min) * u);
        }

        /// <summary>An int in [min, max) (max exclusive); min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return min + (int)Math.Floor(NextDouble() * (max - min));
        }

        /// <summary>A float in [0, 1] (both inclusive).</summary>
        public static float value { get { return Range(0f, 1f); } }
    }
}
