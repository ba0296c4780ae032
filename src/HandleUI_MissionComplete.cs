/*
 * Mission-complete panel. show_MissionComplete stops play and shows the medal count and running
 * score. OK advances through missions 0 to 3, carrying hearts and HP into the next level. After
 * mission 3 it swaps to the second view with the high-score table, whose OK returns to the start
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Evredex.CorePlugin;

public class HandleUI_MissionComplete : MonoBehaviour {
    public Text txtScore1;
    public Text txtScore2;
    public static HandleUI_MissionComplete instance;
    public GameObject UI1;
    public GameObject UI2;
    public Text text_Medal;

    private void Awake()
    {
        instance = this;
    }
    public void show_MissionComplete(){
        DataGame.instance.isPlay = false;
        DataGame.instance.isPauseGame = true;
        UI1.SetActive(true);
        UI2.SetActive(false);

        string strMedal = DataGame.instance.get_Medal().ToString();
        for (int i = strMedal.Length - 1; i < 5; i++)
        {
            strMedal = "0" + strMedal;
        }
        text_Medal.text = strMedal;

        string strScore = DataGame.instance.i_highscore.ToString();
        for (int i = strScore.Length - 1; i < 6; i++)
        {
            strScore = "0" + strScore;
        }
        txtScore1.text = strScore;
        txtScore2.text = strScore;
    }

    public void onClick_btnOK(){
		// Finishing mission n stores n + 1 and loads scene "level" + (n + 2), e.g. mission 0
		// stores 1 and loads level2.
		if (DataGame.instance.get_idMission () <= 2) {
			DataGame.instance.save_idMission(DataGame.instance.get_idMission() + 1);
            DataGame.instance.currentHeart = HandleUIGame.instance.i_Heart;
            DataGame.instance.currentHP = HandleUIGame.instance.i_CurrentHP;
			Application.LoadLevel ("level" + (DataGame.instance.get_idMission()+1)) ;
        }
        else
        {
            UI1.SetActive(false);
            UI2.SetActive(true);
            HandleHighScore.instance.updateHighScore();
        }
	}

    public void onClick_btnOK2()
    {
		// Resets the mission index so the next run starts from mission 0.
		if (DataGame.instance.get_idMission () == 3) {
            DataGame.instance.save_idMission(0);
            Application.LoadLevel("sceneStart");
        }
    }
    public void onClick_ShareFB()
    {
    }
}
