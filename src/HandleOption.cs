using UnityEngine;
using UnityEngine.UI;

public class HandleOption : MonoBehaviour {
	public GameObject scrollMusic;
	public GameObject scrollSFX;

	// Use this for initialization
	void Start () {
		// Scrollbar values run 0–1, the same range as the stored volumes.
		scrollMusic.GetComponent<Scrollbar> ().value = DataGame.instance.get_VolumeMusic ();
		scrollSFX.GetComponent<Scrollbar> ().value = DataGame.instance.get_VolumeSFX ();
	}
	/// <summary>
	/// Moving the bars alone changes nothing. Volumes are saved and applied only on Accept.
	/// </summary>
	public void btn_Accept(){
		float iMusicValue = scrollMusic.GetComponent<Scrollbar> ().value;
		float iSFXValue = scrollSFX.GetComponent<Scrollbar> ().value;

		DataGame.instance.save_VolumeMusic (iMusicValue);
		DataGame.instance.save_VolumeSFX (iSFXValue);
				

		BackgroundSoundHandle.instance.setVolumeBackground (iMusicValue);
		SoundEffectHandle.instance.setVolumeSoundEffect (iSFXValue);
	
	}
}
