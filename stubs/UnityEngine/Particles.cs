// Part of the Unity engine stand-in (headless): ParticleSystem — play state, the main module and the
// particle buffer (Emit/GetParticles/SetParticles); nothing is simulated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
            public float startSize { get; set; }
            public float rotation { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public int maxParticles { get { return m_System.m_MaxParticles; } set { m_System.m_MaxParticles = Math.Max(0, value); } }
            public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
            public bool loop { get { return m_System.m_Loop; } set { m_System.m_Loop = value; } }
            public bool playOnAwake { get { return m_System.m_PlayOnAwake; } set { m_System.m_PlayOnAwake = value; } }
            public float simulationSpeed { get { return m_System.m_SimulationSpeed; } set { m_System.m_SimulationSpeed = value; } }
        }

        [SerializeField] internal int m_MaxParticles = 1000;
        [SerializeField] internal float m_Duration = 5f;
        [SerializeField] internal bool m_Loop = true;
        [SerializeField] internal bool m_PlayOnAwake = true;
        [SerializeField] internal float m_SimulationSpeed = 1f;
        readonly List<Particle> m_Particles = new List<Particle>();
        bool m_Playing;
        bool m_Paused;
        float m_Time;

        static readonly List<ParticleSystem> s_Systems = new List<ParticleSystem>();

        public MainModule main { get { return new MainModule(this); } }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing && !m_Paused; } }
        public bool isEmitting { get { return m_Playing; } }
        public bool IsAlive() { return m_Playing || m_Particles.Count > 0; }
        public int particleCount { get { return m_Particles.Count; } }
        public float time { get { return m_Time; } set { m_Time = value; } }

        [Obsolete("use main.duration")] public float duration { get { return m_Duration; } }
        [Obsolete("use main.loop")] public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        [Obsolete("use main.playOnAwake")] public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        [Obsolete("use main.maxParticles")] public int maxParticles { get { return m_MaxParticles; } set { m_MaxParticles = value; } }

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
                if (!ps.m_Paused) ps.m_Time = 0f;
                ps.m_Playing = true;
                ps.m_Paused = false;
                if (!s_Systems.Contains(ps)) s_Systems.Add(ps);
            }
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var ps in WithChildren(withChildren))
            {
                ps.m_Playing = false;
                ps.m_Paused = false;
                ps.m_Particles.Clear();
            }
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            foreach (var ps in WithChildren(withChildren)) if (ps.m_Playing) ps.m_Paused = true;
        }

        public void Clear() { Clear(true); }

        public void Clear(bool withChildren) { foreach (var ps in WithChildren(withChildren)) ps.m_Particles.Clear(); }

        public void Simulate(float t) { m_Time += t; }

        public void Emit(int count)
        {
            for (int i = 0; i < count && m_Particles.Count < m_MaxParticles; i++)
                m_Particles.Add(new Particle { position = Vector3.zero, remainingLifetime = m_Duration, startLifetime = m_Duration, startColor = Color.white, startSize = 1f });
        }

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
            else if (!active) { m_Playing = false; m_Paused = false; m_Particles.Clear(); }
        }

        internal static void TickAll()
        {
            s_Systems.RemoveAll(ps => ps.destroyed || !ps.m_Playing);
            foreach (var ps in s_Systems.ToArray())
            {
                if (ps.m_Paused || !ps.gameObject.activeInHierarchy) continue;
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
