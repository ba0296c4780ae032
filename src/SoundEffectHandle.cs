/*
 * One AudioSource for sound effects, reachable through the static instance after JAwake; the play
 * methods set looping and the clip, then start it.
 */
using UnityEngine;

public class SoundEffectHandle : SingletonObject
{

    private AudioSource source;
    public static SoundEffectHandle instance = null;

	// Use this for initialization
    public override void JAwake()
    {
		source = GetComponent <AudioSource> ();
		instance = this;
	}

    public void PlayOneShot(AudioClip clip)
    {
        if (source == null)
            Debug.Log("WTFFFFFFFFFFFFFF" + gameObject.name);
        source.loop = false;
		source.clip = clip;
		// Because the source is shared, a new effect stops and replaces any clip still playing,
		// including one started by PlayRepeat.
		source.Play ();
	}

    public void PlayRepeat(AudioClip clip)
    {
        source.loop = true;
        source.clip = clip;        
        source.Play();
    }

	public void setVolumeSoundEffect(float fVolume){
		source.volume = fVolume;
	}

	public void setEnable(bool enable){
		source.enabled = enable;
	}

	public void setMute(bool mute){		
		source.mute = mute;
	}
}
