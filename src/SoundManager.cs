using UnityEngine;

/// <summary>
/// Blast sounds, played through SoundEffectHandle; instance is set in Awake for other scripts.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioClip clip_BlastLazer;
    public AudioClip clip_BlastAir;
    public AudioClip clip_BlastAirSmall;

    private void Awake()
    {
        instance = this;
    }

    public void play_BlastLazer()
    {
        SoundEffectHandle.instance.PlayOneShot(clip_BlastLazer);
    }

    public void play_BlastAir()
    {
        SoundEffectHandle.instance.PlayOneShot(clip_BlastAir);
    }

    public void play_BlastAirSmall()
    {
        SoundEffectHandle.instance.PlayOneShot(clip_BlastAirSmall);
    }
}
