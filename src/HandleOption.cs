/*
 * Options screen for volume: Start shows the saved music and effect volumes on two scrollbars, and
 * btn_Accept saves the scrollbar values and applies them to both sound singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandleOption : MonoBehaviour {
	public GameObject scrollMusic;
	public GameObject scrollSFX;

	// Use this for initialization
	void Start () {
		scrollMusic.GetComponent<Scrollbar> ().value = DataGame.instance.get_VolumeMusic ();
		scrollSFX.GetComponent<Scrollbar> ().value = DataGame.instance.get_VolumeSFX ();
	}
	public void btn_Accept(){
		// Scrollbar values lie between 0 and 1, the same range AudioSource.volume uses.
		float fMusicValue = scrollMusic.GetComponent<Scrollbar> ().value;
		float fSFXValue = scrollSFX.GetComponent<Scrollbar> ().value;

		DataGame.instance.save_VolumeMusic (fMusicValue);
		DataGame.instance.save_VolumeSFX (fSFXValue);
				

		BackgroundSoundHandle.instance.setVolumeBackground (fMusicValue);
		SoundEffectHandle.instance.setVolumeSoundEffect (fSFXValue);
	
	}
}
