/*
 * Mission-failed panel: it stops play, refreshes the high-score table and shows the score padded
 * to seven digits. Its buttons return to the menu, restart from level1 with score and mission
 * reset, or share a link to Facebook.
 */
using UnityEngine;
using UnityEngine.UI;
using Evredex.CorePlugin;

public class HandleUI_MissionFail : MonoBehaviour {
    public Text txtScore;
    public static HandleUI_MissionFail instance;
    private void Awake()
    {
        instance = this;
    }
    public void show_MissionFail(){
        DataGame.instance.isPlay = false;
        DataGame.instance.isPauseGame = true;
        HandleHighScore.instance.updateHighScore();
        string strScore = DataGame.instance.i_highscore.ToString();
        for (int i = strScore.Length - 1; i < 6; i++)
        {
            strScore = "0" + strScore;
        }
        txtScore.text = strScore;
    }

    public void hide_MissionFail(){
        this.gameObject.SetActive(false);
	}
    
    public void onClick_btnMenu()
    {
        Application.LoadLevel("sceneStart");
    }

    public void onClick_btnReload()
    {
        // Clears the running score that load_Default would otherwise carry into the new level.
        DataGame.instance.i_highscore = 0;
        Application.LoadLevel("level1");
		DataGame.instance.save_idMission (0);
    }
    public void onClick_ShareFB()
    {
        SocialControl.Instance.ShareLinkFacebook();
    }
}
