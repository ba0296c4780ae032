/*
 * Wraps the AudioSource on this object as one music player, reachable through the static instance
 * after JAwake runs; each method forwards to that source.
 */
using UnityEngine;

public class BackgroundSoundHandle : SingletonObject
{

    private AudioSource source;
    public static BackgroundSoundHandle instance = null;

    // Use this for initialization
    public override void JAwake()
    {
        source = GetComponent<AudioSource>();
        instance = this;
    }

    /// <summary>
    /// Replaces any playing track and starts the new clip from its beginning.
    /// </summary>
    public void Play(AudioClip clip, bool repeated)
    {
        if (repeated == true)
            source.loop = true;
        else
            source.loop = false;
        source.clip = clip;
        source.Play();
    }


    public void setVolumeBackground(float fVolume)
    {
        source.volume = fVolume;
    }

    public void setEnable(bool enable)
    {
        source.enabled = enable;
    }

    public void setMute(bool mute)
    {
        source.mute = mute;
    }
}
