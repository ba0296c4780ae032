/*
 * Pause panel buttons: Continue clears the pause flags and hides this panel, and Menu loads the
 * start scene.
 */
using UnityEngine;

public class HandleUIPause : MonoBehaviour {
    public void onClick_Menu()
    {
        Application.LoadLevel("sceneStart");
    }
    public void onClick_Continue()
    {
        DataGame.instance.isPauseGame = false;
        DataGame.instance.isPlay = true;
        this.gameObject.SetActive(false);
    }
}
