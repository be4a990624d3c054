// Part of the Unity engine stand-in (headless): AudioClip and AudioSource — nothing is heard; a
// source "plays" for its clip's length (or until stopped when looping).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] float m_Length = 1f;

        public AudioClip() { }

        /// <summary>A placeholder clip lasts 1 s.</summary>
        public float length { get { return m_Length; } }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_Mute;
        [SerializeField] bool m_PlayOnAwake = true;
        bool m_Playing;
        float m_Time;
        // One-shot clips play over the main clip; each is done after its own length.
        readonly List<float> m_OneShots = new List<float>();

        static readonly List<AudioSource> s_Sources = new List<AudioSource>();

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }

        public bool isPlaying { get { return m_Playing || m_OneShots.Count > 0; } }

        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled) return;
            m_Playing = true;
            m_Time = 0f;
            Register();
        }

        /// <summary>
        /// The delay is ignored and playback starts at once; in Unity it postpones the start by
        /// that many samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }

        /// <summary>
        /// volumeScale is ignored and only the clip's length is kept, so a one-shot here just keeps
        /// isPlaying true until that length has run out.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled) return;
            m_OneShots.Add(clip.length);
            Register();
        }

        public void Stop()
        {
            m_Playing = false;
            m_Time = 0f;
            m_OneShots.Clear();
        }

        void Register() { if (!s_Sources.Contains(this)) s_Sources.Add(this); }

        internal override void OnActiveChanged(bool active)
        {
            if (active && enabled && m_PlayOnAwake && m_Clip != null) Play();
            else if (!active) Stop();
        }

        internal override void OnEnabledChanged() { OnActiveChanged(enabled && gameObject.activeInHierarchy); }

        /// <summary>Advances playback by this frame's unscaled time (sound is not slowed by timeScale).</summary>
        internal static void TickAll()
        {
            s_Sources.RemoveAll(s => s.destroyed || !s.isPlaying);
            float dt = Time.unscaledDeltaTime;
            foreach (var s in s_Sources.ToArray())
            {
                if (!s.isActiveAndEnabled) continue;
                for (int i = s.m_OneShots.Count - 1; i >= 0; i--)
                {
                    s.m_OneShots[i] -= dt;
                    if (s.m_OneShots[i] <= 0f) s.m_OneShots.RemoveAt(i);
                }
                if (!s.m_Playing || s.m_Clip == null) continue;
                s.m_Time += dt * Math.Abs(s.m_Pitch);
                float length = s.m_Clip.length;
                if (s.m_Time >= length)
                {
                    if (s.m_Loop && length > 0f) s.m_Time %= length;
                    else { s.m_Playing = false; s.m_Time = 0f; }
                }
            }
        }
    }
}
