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

        [Obsolete("Deprecated. Use InitState() function or Random.state property instead.")]
        public static int seed { get { return s_Seed; } set { InitState(value); } }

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

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0f, 2f * Mathf.PI);
                float radius = Mathf.Sqrt(Range(0f, 1f));
                return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 dir = onUnitSphere;
                return dir * (float)Math.Pow(Range(0f, 1f), 1.0 / 3.0);
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, 2f * Mathf.PI);
                float r = Mathf.Sqrt(1f - z * z);
                return new Vector3(r * Mathf.Cos(angle), r * Mathf.Sin(angle), z);
            }
        }

        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }

        public static Color ColorHSV() { return new Color(Range(0f, 1f), Range(0f, 1f), Range(0f, 1f), 1f); }
    }
}
