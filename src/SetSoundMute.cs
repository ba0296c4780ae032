/*
 * Toggles the saved mute flag and applies it: onClick_Sound flips the PlayerPrefs value, then
 * load_Sound shows or hides the sound-off icon and mutes or unmutes both the music and effect
 * sources to match.
 */
using UnityEngine;

public class SetSoundMute : MonoBehaviour {
    public GameObject obj_SoundOff;
    public void onClick_Sound()
    {
        if(DataGame.instance.get_SoundMute())
        {
            DataGame.instance.save_SoundMute(false);
        }
        else
        {
            DataGame.instance.save_SoundMute(true);
        }
        load_Sound();
    }

    public void load_Sound()
    {
        if (DataGame.instance.get_SoundMute())
        {
            obj_SoundOff.SetActive(true);
            BackgroundSoundHandle.instance.setMute(true);
            SoundEffectHandle.instance.setMute(true);
        }
        else
        {
            obj_SoundOff.SetActive(false);
            BackgroundSoundHandle.instance.setMute(false);
            SoundEffectHandle.instance.setMute(false);
        }
    }
}
