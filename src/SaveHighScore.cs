/*
 * Inserts the running score into the top-three table with the typed name if it beats an entry,
 * then saves and redraws the table and switches to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveHighScore : MonoBehaviour {
    public GameObject text_name;
    public GameObject menuObj;

    public void onClick_SaveScore()
    {
        for (int i = 0; i < 3; i++)
        {
            // Strictly greater, so a tie does not displace an entry. With a table of 500, 300,
            // 100, a score of 350 moves 300 to third, drops 100 and takes second place.
            if(DataGame.instance.i_highscore > DataGame.instance.listHighScore[i])
            {
                for(int j=DataGame.instance.listHighScore.Length-1;j>i;j--)
                {
                    DataGame.instance.listHighScore[j] = DataGame.instance.listHighScore[j - 1];
                    DataGame.instance.list_HighScoreName[j] = DataGame.instance.list_HighScoreName[j - 1];
                }
                DataGame.instance.listHighScore[i] = DataGame.instance.i_highscore;
                DataGame.instance.list_HighScoreName[i] = text_name.GetComponent<InputField>().text;
                DataGame.instance.save_HighScore();
                HandleHighScore.instance.updateHighScore();
                this.gameObject.SetActive(false);
                break;
            }
        }
        menuObj.SetActive(true);
        transform.parent.gameObject.SetActive(false);        
    }
}
