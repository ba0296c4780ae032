/*
 * Shows the top-three table in three text fields; updateHighScore first reloads the lists from
 * PlayerPrefs through DataGame, so the display matches the last save_HighScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandleHighScore : MonoBehaviour {
    public static HandleHighScore instance;
    public Text text_ScoreTop1;
    public Text text_ScoreTop2;
    public Text text_ScoreTop3;
    private void Awake() {
        instance = this;
    }
    public void updateHighScore()
    {
        DataGame.instance.get_HighScore();
        // Each line reads rank, name and score; an empty name with 0 gives "1. : 0".
        text_ScoreTop1.text = "1. " + DataGame.instance.list_HighScoreName[0] + ": " + DataGame.instance.listHighScore[0].ToString();
        text_ScoreTop2.text = "2. " + DataGame.instance.list_HighScoreName[1] + ": " + DataGame.instance.listHighScore[1].ToString();
        text_ScoreTop3.text = "3. " + DataGame.instance.list_HighScoreName[2] + ": " + DataGame.instance.listHighScore[2].ToString();
    }
    
}
