/*
 * In-mission HUD and rules. load_Default sets up a mission from DataGame: kill targets, carried
 * score, and either three full hearts on mission 0 or the HP and hearts saved at the last mission
 * end. Damage goes through load_HP, which spends a heart and refills HP when HP runs out; losing
 * the last heart shows the failure panel. Kill counters call checkWin, which spawns the boss once
 * both targets are met, and wait_ShowWin shows the completion panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Evredex.CorePlugin;

public class HandleUIGame : MonoBehaviour {
	//static
	
	public static HandleUIGame instance;
	
	//biến
	public GameObject[] list_Heart; //list tim
	public GameObject obj_HP; //thanh Máu
	public Image sp_AirCraft1; // hình máy bay
	public Image sp_AirCraft2; // hinh máy bay
	public Text AirCraft1_Die;	// số máy bay 1 bị giết
	public Text AirCraft1_Max; // tổng số máy bay 1
	public Text AirCraft2_Die;	// số máy bay 2 bị giết
	public Text AirCraft2_Max; // tổng số máy bay 2
	public Text text_Score; // điểm
	public Text text_Medal; // huy chương
	public GameObject obj_AirCraft1; // máy bay 1
	public GameObject obj_AirCraft2; // máy bay 2
	public int i_MaxHP; //Hp tối đa
	public int i_CurrentHP;//Máu hiện tại
	public int i_Heart; // số trái tim
	public GameObject panel_MissionFail;
	public GameObject obj_SoundFail;
	public GameObject panel_MissionComplete;
    public GameObject panel_pause;
    public GameObject obj_Sound;

    public bool isDie;
	public bool isWin;
	public bool isSubHeart;

    private int i_Score;
    private int i_Medal;
    private int i_AirCraftDie1;
    private int i_AirCraftMax1;
    private int i_AirCraftDie2;
    private int i_AirCraftMax2;
	
	#region "Function"
	// Use this for initialization
	private void Awake(){
		instance = this;
	}
	void Start () {
        panel_MissionFail.SetActive(false);
        panel_MissionComplete.SetActive(false);
        panel_pause.SetActive(false);
        string strMedal = DataGame.instance.get_Medal ().ToString();
		for (int i = strMedal.Length - 1; i <5 ; i++) {
			strMedal = "0" + strMedal;
		}
		text_Medal.text =  strMedal;
    }

	public void load_Default(){
        i_Score = DataGame.instance.i_highscore;		
		i_AirCraftMax1 = DataGame.instance.get_AircraftMission1 ();
		i_AirCraftMax2 = DataGame.instance.get_AircraftMission2 ();
		// Starting at -1 lets the two calls below raise the counters to 0, refresh their texts and
		// run checkWin; a mission with both targets at 0 spawns the boss at once.
		i_AirCraftDie1 = -1;
		i_AirCraftDie2 = -1;
        load_AirCraft1Die();
        load_AirCraft2Die();
		// Adding 0 only redraws the carried score.
		load_Score (0);

		i_MaxHP = DataGame.instance.get_Energy();

        if (DataGame.instance.get_idMission() == 0)
        {
            i_Heart = 3;
            i_CurrentHP = i_MaxHP;
        }
        else
        {
            i_Heart = DataGame.instance.currentHeart;
            i_CurrentHP = DataGame.instance.currentHP;
        }

		load_HP (0);

		for (int i = 0; i< 3; i++) {
			if (i < i_Heart)
				list_Heart[i].SetActive(true);
			else
				list_Heart[i].SetActive(false);
		}
	}

	public void load_HP(int i_Down){
		// With max 100: HP 30 hit for 50 gives -20, so a heart is spent and HP refills to 100; HP
		// 30 hit for 10 gives 20; a result of 100 or more, as from a negative amount, sets HP to
		// exactly 100.
		float sum = i_CurrentHP - i_Down;
		if (sum > 0 && sum < i_MaxHP) {
			i_CurrentHP = i_CurrentHP - i_Down;
		} else if (sum <= 0) {
			if(i_Heart > 0){
				load_heart ();
				i_CurrentHP = i_MaxHP;
			}else{
				i_CurrentHP = 0;
			}
		} else {
			i_CurrentHP = i_MaxHP;
		}
		// Keeps the bar scale below from dividing by zero when the aircraft's energy is 0.
		if (i_MaxHP == 0)
			i_MaxHP = 1;
		// The bar's x scale is the HP fraction, e.g. 20 of 100 gives 0.2.
		obj_HP.transform.localScale = new Vector3 ((float)i_CurrentHP / i_MaxHP, obj_HP.transform.localScale.y, obj_HP.transform.localScale.z);
	}
	
	
	public void load_heart(){
		// With three hearts, the third time HP runs out brings this to 0 and ends the mission.
		i_Heart--;
		for (int i = 0; i< 3; i++) {
			if (i < i_Heart)
				list_Heart[i].SetActive(true);
			else
				list_Heart[i].SetActive(false);
			i_CurrentHP = i_MaxHP;
			load_HP(0);
		}
		if (i_Heart <= 0) {
            i_Heart = 0;
            show_MissionFail();   
			isDie = true;
		}else
		{
			isSubHeart = true;
		}
	}
	
	
	public void load_AirCraft1Die(){
		i_AirCraftDie1++;
        AirCraft1_Die.text = i_AirCraftDie1.ToString();
		checkWin ();
	}

	public void load_AirCraft2Die(){
		i_AirCraftDie2++;
        AirCraft2_Die.text = i_AirCraftDie2.ToString();
		checkWin ();
	}	

	public void load_Score(int i_AddScore){
        i_Score = i_Score + i_AddScore;
        string strScore = i_Score.ToString();
		// Pads the score to seven digits, e.g. "42" becomes "0000042".
		for (int i = strScore.Length - 1; i <6 ; i++) {
			strScore = "0" + strScore;
		}
		text_Score.text =  strScore;

		// Keeps DataGame's running score current so the next mission and the result panels read
		// it.
		DataGame.instance.i_highscore = i_Score;
	}

	public void load_Medal(){
		 // Reads the saved count, adds one, redraws it padded to six digits and saves it straight
		 // to PlayerPrefs.
		 i_Medal = DataGame.instance.get_Medal ();
		i_Medal ++;
		string strMedal = i_Medal.ToString ();
		for (int i = strMedal.Length - 1; i <5 ; i++) {
			strMedal = "0" + strMedal;
		}
		text_Medal.text =  strMedal;
		DataGame.instance.save_Medal (i_Medal);
    }

    public void load_UI(){
		// Takes the sprite from the SpriteRenderer on the first child of each aircraft object.
		sp_AirCraft1.sprite = obj_AirCraft1.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
		sp_AirCraft2.sprite = obj_AirCraft2.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
		AirCraft1_Max.text = "/" + DataGame.instance.get_AircraftMission1();
		AirCraft2_Max.text = "/" + DataGame.instance.get_AircraftMission2();
	}

	public void show_MissionFail(){
		panel_MissionFail.SetActive (true);
		HandleUI_MissionFail.instance.show_MissionFail ();
		panel_MissionComplete.SetActive (false);
 		StartCoroutine(AdsFull());
    }

    IEnumerator AdsFull()
    {
        // The interstitial ad appears three seconds after the failure panel.
        yield return new WaitForSeconds(3);
        AdmobControl.Instance.showInterstitial();
    }
	public void show_MissionComplete(){
		panel_MissionComplete.SetActive (true);
		HandleUI_MissionComplete.instance.show_MissionComplete ();
		panel_MissionFail.SetActive (false);
	}
    
    public void onClick_btnPause()
    {
        // Pausing is ignored once the mission is lost or won.
        if (!instance.isDie && !instance.isWin)
        {
            DataGame.instance.isPlay = false;
            DataGame.instance.isPauseGame = true;
            panel_pause.SetActive(true);
            obj_Sound.GetComponent<SetSoundMute>().load_Sound();
        }

    }

	//hàm check thắng chưa
	public void checkWin(){
		// Spawns the boss only when both kill counts reach their targets and the pool reports no
		// active boss.
		if (i_AirCraftDie1 >= i_AirCraftMax1 && i_AirCraftDie2 >= i_AirCraftMax2 && !object_pooling.instance.isActive_Boss) {
			object_pooling.instance.instance_Boss();
		}
    }
	
	#endregion

    public void wait_ShowWin()
    {
        // Every boss kill comes here, so the win counts at once for pause and hits.
        isWin = true;
        StartCoroutine(show_Win());
    }
    IEnumerator show_Win()
    {
        yield return new WaitForSeconds(3);
        instance.show_MissionComplete();        
    }
}
