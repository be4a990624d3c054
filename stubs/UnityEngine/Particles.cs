// Part of the Unity engine stand-in (headless): ParticleSystem — play state, the main module and the
// particle buffer (GetParticles/SetParticles); nothing is simulated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmitting = 1 }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public int maxParticles { get { return m_System.m_MaxParticles; } set { m_System.m_MaxParticles = Math.Max(0, value); } }
        }

        [SerializeField] internal int m_MaxParticles = 1000;
        [SerializeField] internal float m_Duration = 5f;
        [SerializeField] internal bool m_Loop = true;
        [SerializeField] internal bool m_PlayOnAwake = true;
        [SerializeField] internal float m_SimulationSpeed = 1f;
        readonly List<Particle> m_Particles = new List<Particle>();
        bool m_Playing;
        float m_Time;

        static readonly List<ParticleSystem> s_Systems = new List<ParticleSystem>();

        public MainModule main { get { return new MainModule(this); } }

        IEnumerable<ParticleSystem> WithChildren(bool withChildren)
        {
            if (!withChildren) { yield return this; yield break; }
            foreach (var ps in GetComponentsInChildren<ParticleSystem>(true)) yield return ps;
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (var ps in WithChildren(withChildren))
            {
                ps.m_Time = 0f;
                ps.m_Playing = true;
                if (!s_Systems.Contains(ps)) s_Systems.Add(ps);
            }
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        /// <summary>
        /// The stopBehavior argument is ignored and particles are always cleared. In Unity,
        /// StopEmitting stops new emission but lets the existing particles live out their lifetime.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var ps in WithChildren(withChildren))
            {
                ps.m_Playing = false;
                ps.m_Particles.Clear();
            }
        }

        public void Clear() { Clear(true); }

        public void Clear(bool withChildren) { foreach (var ps in WithChildren(withChildren)) ps.m_Particles.Clear(); }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, m_Particles.Count);
            m_Particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles.Clear();
            for (int i = 0; i < size && i < particles.Length && i < m_MaxParticles; i++) m_Particles.Add(particles[i]);
        }

        internal override void OnActiveChanged(bool active)
        {
            if (active && m_PlayOnAwake) Play(false);
            else if (!active) { m_Playing = false; m_Particles.Clear(); }
        }

        internal static void TickAll()
        {
            s_Systems.RemoveAll(ps => ps.destroyed || !ps.m_Playing);
            foreach (var ps in s_Systems.ToArray())
            {
                if (!ps.gameObject.activeInHierarchy) continue;
                ps.m_Time += Time.deltaTime * ps.m_SimulationSpeed;
                if (ps.m_Time >= ps.m_Duration)
                {
                    if (ps.m_Loop) ps.m_Time %= Math.Max(1e-6f, ps.m_Duration);
                    else { ps.m_Playing = false; ps.m_Particles.Clear(); }
                }
            }
        }
    }
}
