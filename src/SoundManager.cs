using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects from Resources/Sound. The music and effect switches of
/// the options (GameData.Bg_Snd, Effect_Snd) mute the two sources while they are off.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    AudioSource m_BGM;
    AudioSource m_Effect;
    Coroutine m_FadeRoutine;

    /// <summary>
    /// Seconds a fading-in music track takes to reach its volume.
    /// </summary>
    const float FadeTime = 1f;

    void Awake()
    {
        m_BGM = gameObject.AddComponent<AudioSource>();
        m_Effect = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        // Follows the option switches while a track plays, so turning music off mutes it at once.
        ApplySetting();
    }

    /// <summary>
    /// Plays an effect once, or keeps it looping on the effect source when loop is set.
    /// </summary>
    public void PlayEffect(string name, bool loop = false, float volume = 1)
    {
        ApplySetting();
        AudioClip clip = LoadClip(name);

        if (loop)
        {
            m_Effect.clip = clip;
            m_Effect.loop = true;
            m_Effect.volume = volume;
            m_Effect.Play();
        }
        else
        {
            m_Effect.PlayOneShot(clip, volume);
        }
    }

    /// <summary>
    /// Replaces the current music. With fade the track starts silent and rises to volume.
    /// </summary>
    public void PlayBGM(string name, bool loop = true, bool fade = false, float volume = 1)
    {
        ApplySetting();

        if (m_FadeRoutine != null)
        {
            StopCoroutine(m_FadeRoutine);
            m_FadeRoutine = null;
        }

        m_BGM.Stop();
        m_BGM.clip = LoadClip(name);
        m_BGM.loop = loop;
        m_BGM.volume = fade ? 0 : volume;
        m_BGM.Play();

        if (fade)
        {
            m_FadeRoutine = StartCoroutine(FadeIn(volume));
        }
    }

    IEnumerator FadeIn(float volume)
    {
        float time = 0;
        while (time < FadeTime)
        {
            time += Time.deltaTime;
            m_BGM.volume = Mathf.Lerp(0, volume, time / FadeTime);
            yield return null;
        }
        m_BGM.volume = volume;
        m_FadeRoutine = null;
    }

    AudioClip LoadClip(string name)
    {
        return Resources.Load("Sound/" + name, typeof(AudioClip)) as AudioClip;
    }

    void ApplySetting()
    {
        GameData data = GameManager.Instance.m_GameData;
        m_BGM.mute = !data.Bg_Snd;
        m_Effect.mute = !data.Effect_Snd;
    }
}
