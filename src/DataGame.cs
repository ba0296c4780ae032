/*
 * Holds game-wide state. Settings, medals, unlocked aircraft and the top-three table are stored in
 * PlayerPrefs. Run data, such as the chosen aircraft's stats, the mission index, the running score
 * and carried-over HP and hearts, is kept in memory only. Setters named save_ write either to
 * PlayerPrefs or only to a field, and the matching get_ reads from the same place. Start loads the
 * high-score table, resets the run and applies the saved mute flag to both sound singletons, so
 * their JAwake must already have run.
 */
using UnityEngine;

public class DataGame : SingletonObject
{
    public string AIRCRAFT_MISSION1 = "AIRCRAFT_MISSION1";
    public string AIRCRAFT_MISSION2 = "AIRCRAFT_MISSION2";
    public string AIRCRAFT = "AIRCRAFT";
    public string ID_PLAYERSELECT = "ID_PLAYERSELECT"; 
    public string TOPSCORE_NAME = "TOPSCORE_NAME";
    /// <summary>
    /// The stored key text differs from the field name; changing it would leave scores saved under
    /// the current key unread.
    /// </summary>
    public string TOPSCORE = "TOPSOCRE";
    public string MEDAL = "MEDAL";
    public string VOLUME_MUSIC = "VOLUME_MUSIC";
    public string VOLUME_SFX = "VOLUME_SFX";
    public string SOUND_MUTE = "VOLUME_MUTE";

    public int idControl = 1; //0: joystick, 1: touch

    /// <summary>
    /// Kept in rank order with index 0 the best; SaveHighScore inserts into it and save_HighScore
    /// writes it back.
    /// </summary>
    public int[] listHighScore = new int[3];
    public string[] list_HighScoreName = new string[3];
    
    public const string ITEM0_BADGES = "ITEM_BADGES";
    public const string ITEM1_DOUBLEBULLET = "ITEM_DOUBLEBULLET";
    public const string ITEM2_HP = "ITEM_HP";
    public const string ITEM3_LASERWEAPON = "ITEM_LASERWEAPON";
    public const string ITEM4_PROTECTSHIELD = "ITEM_PROTECTSHIELD";
    public const string ITEM5_SOCKET = "ITEM_SOCKET";
    public const string ITEM6_TEAMMATE = "ITEM_TEAMMATE";

	public static DataGame instance;
    public static int i_myScore = 0;
	private int id_mission = 0;
    public string name_highscore;
    public int i_highscore;
    string strSave_HighScore = string.Empty;
    //data_player
    private int iEnergy;
    private int iPower;
    private int iSpeed;
	private int number_AirCraft1;
	private int number_AirCraft2;
	
	public int score;
	public int numRocket;
	public bool isPlay;
	public bool isPauseGame;

    /// <summary>
    /// Copied in when a mission is completed so the next level starts with the same HP and hearts;
    /// read only when the mission index is not 0.
    /// </summary>
    public int currentHP;
    public int currentHeart;

	// Called on new awake
	public override void JAwake ()
    {
		instance = this;
		// Written on every awake, so saved volumes go back to full each launch.
		save_VolumeMusic (1f);
		save_VolumeSFX (1f);
	}

	void Start ()
	{
        get_HighScore();
        // Clears the running score and mission at launch; Play clears them again for each run.
        i_highscore = 0;
		save_idMission (0);
		BackgroundSoundHandle.instance.setMute (get_SoundMute ());
		SoundEffectHandle.instance.setMute (get_SoundMute ());
	}


	public int GetNumRocket() {
		return numRocket;
	}
	
	public void AddRocket() {
		numRocket++;
	}
	
	public void SubRocket() {
		numRocket--;
	}
	#region "SAVE"
	public void save_HighScore(){
        // Stores each list as one comma-joined string, e.g. scores 500, 300, 100 become
        // "500,300,100"; a null name joins as an empty field.
        PlayerPrefs.SetString(TOPSCORE_NAME, list_HighScoreName[0] + "," + list_HighScoreName[1] + "," + list_HighScoreName[2]);
        PlayerPrefs.SetString(TOPSCORE, listHighScore[0].ToString() + "," + listHighScore[1].ToString() + "," + listHighScore[2].ToString());
    }	
	public void save_Index(int iValue1, int iValue2, int iValue3){
		iEnergy = iValue1;
		iPower = iValue2;
		iSpeed = iValue3;
			
	}
	public void save_IDPlayer(int idPlayer){
		PlayerPrefs.SetInt(ID_PLAYERSELECT,idPlayer);
	}
	/// <summary>
	/// Each aircraft has its own key, made by appending the id to the base key; 1 means unlocked,
	/// and 0 or a missing key means locked.
	/// </summary>
	public void save_InfoAirCraft(int id, int iValue){
		PlayerPrefs.SetInt (AIRCRAFT + id, iValue);
	}
	public void save_Medal(int iMedal){
		PlayerPrefs.SetInt (MEDAL,iMedal);
	}
	public void save_VolumeMusic(float fVolumeMusic){
		PlayerPrefs.SetFloat (VOLUME_MUSIC, fVolumeMusic);
	}
	public void save_VolumeSFX(float fVolumeSFX){
		PlayerPrefs.SetFloat (VOLUME_SFX, fVolumeSFX);
	}
	public void save_SoundMute(bool isMute){
		if(isMute)
			PlayerPrefs.SetInt (SOUND_MUTE,1);
		else
		{
			PlayerPrefs.SetInt (SOUND_MUTE,0);
		}
	}
	public void save_idMission(int idMission){
		id_mission = idMission;
	}
	public void save_AircraftMission1(int iAirCraft){
		number_AirCraft1 = iAirCraft;
	}
	public void save_AircraftMission2(int iAirCraft){
		number_AirCraft2 = iAirCraft;
	}
	#endregion
	#region "GET"
    public void get_HighScore(){
        // On first run the name key is missing, so the current arrays are written first (names as
        // empty fields, scores "0,0,0") and the parse below finds three entries.
        if (PlayerPrefs.GetString(TOPSCORE_NAME).Equals(string.Empty))
        {
            save_HighScore();
        }
        list_HighScoreName = PlayerPrefs.GetString(TOPSCORE_NAME).Split(',');
        string[] temp = PlayerPrefs.GetString(TOPSCORE).Split(',');
        for (int i = 0; i < 3; i++)
        {
            // int.Parse throws FormatException if a stored field is not a plain integer.
            listHighScore[i] = int.Parse(temp[i]);
        }
    }
    public int get_Medal(){
		return PlayerPrefs.GetInt (MEDAL);
	}	
	public float get_VolumeMusic(){
		return PlayerPrefs.GetFloat (VOLUME_MUSIC);
	}	
	public float get_VolumeSFX(){
		return PlayerPrefs.GetFloat (VOLUME_SFX);
	}	
	public int get_IDPlayer(){
		return PlayerPrefs.GetInt (ID_PLAYERSELECT);
	}		
	public int get_InfoAirCraft(int id){
		return PlayerPrefs.GetInt (AIRCRAFT + id);
	}	
	public int get_Energy(){
		return iEnergy;
	}
	public int get_Power(){
		return iPower;
	}
	public int get_Speed(){
		return iSpeed;
	}
	public int get_idMission(){
		return id_mission;
	}
	public int get_AircraftMission1(){
		return number_AirCraft1;
	}
	public int get_AircraftMission2(){
		return number_AirCraft2;
	}
	/// <summary>
	/// Maps item ids 0 to 6 to their key strings; any other id gives an empty string.
	/// </summary>
	public string get_ItemName(int id){
		switch (id) {
		case 0:
				return ITEM0_BADGES;
		case 1:
				return ITEM1_DOUBLEBULLET;
		case 2:
				return ITEM2_HP;
		case 3:
				return ITEM3_LASERWEAPON;
		case 4:
				return ITEM4_PROTECTSHIELD;
		case 5:
				return ITEM5_SOCKET;
		case 6:
				return ITEM6_TEAMMATE;
		}
		return string.Empty;
	}
	public bool get_SoundMute(){
		// Only a stored 1 counts as muted; a missing key reads as 0, so sound starts unmuted.
		if (PlayerPrefs.GetInt (SOUND_MUTE) == 1)
			return true;
		return false;
	}
    #endregion
}
