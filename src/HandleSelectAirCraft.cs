/*
 * Aircraft selection screen. Start restores the last chosen aircraft and the medal count, and next
 * and back cycle through listPlayer with wrap-around. loadIndex redraws the stats and offers
 * upgrade and purchase while the current aircraft is locked. Spending enough medals or buying
 * in-app sets its saved flag to 1, and onClick_btnNextScene starts level1 only with an unlocked
 * aircraft, storing its stats in DataGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using Evredex.CorePlugin;

public class HandleSelectAirCraft : MonoBehaviour
{
    #region "CLASS"
    [Serializable]
    public class player
    {
        public int id;
        public Sprite spritePlayer;
        public int iEnergy;
        public int iPower;
        public int iSpeed;
        public int iMedal;
        /// <summary>
        /// Shown to the player as the purchase price after a dollar sign.
        /// </summary>
        public float iPrice;
    }
    #endregion
    #region "Variable"
    public player[] listPlayer;
    public Image img_player;
    public Text text_myMetal;
    public Text text_Energy;
    public Text text_Power;
    public Text text_Speed;
    public Text text_MetalUpgrade;
    public GameObject btnUpgrade;
    public Text text_Inapp;
    private int id_playerNow;
    public Animator anim_Image;
    #endregion

    // Use this for initialization
    void Start ()
    {
        anim_Image.SetBool("play", false);
        // A missing key gives 0, and the saved id indexes listPlayer directly.
        id_playerNow = DataGame.instance.get_IDPlayer ();
		
		loadIndex (listPlayer [id_playerNow]);

        string strMedal = DataGame.instance.get_Medal().ToString();
        // Pads the medal count to six digits: "42" gets one zero for each i from 1 to 4, giving
        // "000042"; longer counts are left unchanged.
        for(int i = strMedal.Length - 1; i < 5; i++)
        {
            strMedal = "0" + strMedal;
        }
        text_myMetal.text = strMedal;
    }

	public void onClick_btnNext(){
        // The coroutine redraws the aircraft again after its one-second animation.
        StartCoroutine(playAnim());
        if (id_playerNow < listPlayer.Length - 1)
			id_playerNow++;
		else {
			id_playerNow = 0;
		}
		loadIndex (listPlayer [id_playerNow]);
	}
	
	public void onClick_btnBack(){
        StartCoroutine(playAnim());
        if (id_playerNow > 0)
			id_playerNow--;
		else {
			id_playerNow = listPlayer.Length - 1;
		}
		loadIndex (listPlayer [id_playerNow]);
	}

	public void onClick_btnUpgrade(){
		// Compares the medal count with the aircraft's cost and marks the aircraft unlocked; the
		// medal count itself is not changed here.
		if (DataGame.instance.get_Medal () >= listPlayer [id_playerNow].iMedal){
			DataGame.instance.save_InfoAirCraft(id_playerNow,1);
            btnUpgrade.SetActive(false);
        }
	}
    public void onClick_btnInApp()
    {
        // Only list entries whose id is 1 to 4 have a purchase; other ids do nothing.
        switch(listPlayer[id_playerNow].id)
        {
            case 1:
                InAppPurchaseControl.buyItem01();
                StartCoroutine(BuySuccessFull());
                break;
            case 2:
                InAppPurchaseControl.buyItem02();
                StartCoroutine(BuySuccessFull());
                break;
            case 3:
                InAppPurchaseControl.buyItem03();
                StartCoroutine(BuySuccessFull());
                break;
            case 4:
                InAppPurchaseControl.buyItem04();
                StartCoroutine(BuySuccessFull());
                break;

        }
    }
    /// <summary>
    /// Polls the shared success flag once per frame, then hides both unlock options and clears the
    /// flag so a later purchase waits again.
    /// </summary>
    IEnumerator BuySuccessFull()
    {
        while (!InAppPurchaseHandle.Instance.isBuySuccess)
        {
            yield return null;
        }
        btnUpgrade.SetActive(false);
        text_Inapp.transform.parent.gameObject.SetActive(false);
        InAppPurchaseHandle.Instance.isBuySuccess = false;
        yield return new WaitForEndOfFrame();
    }
	public void loadIndex(player iplayer){
        img_player.sprite = iplayer.spritePlayer;

        text_Energy.text = iplayer.iEnergy.ToString();

        text_Power.text = iplayer.iPower.ToString();

        text_Speed.text = iplayer.iSpeed.ToString();

        // Aircraft 0 is marked unlocked the first time any aircraft is drawn.
        if (DataGame.instance.get_InfoAirCraft(0) == 0)
            DataGame.instance.save_InfoAirCraft(0,1);

        if (DataGame.instance.get_InfoAirCraft(id_playerNow) == 0)
        {
            btnUpgrade.SetActive(true);
            text_MetalUpgrade.text = iplayer.iMedal.ToString();
            text_Inapp.text = "$" + iplayer.iPrice.ToString();
            text_Inapp.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            btnUpgrade.SetActive(false);
            text_Inapp.transform.parent.gameObject.SetActive(false);
        }

	}
	public void onClick_btnNextScene(){
        if (DataGame.instance.get_InfoAirCraft(id_playerNow) == 1)
        {
            DataGame.instance.save_IDPlayer(id_playerNow);
            DataGame.instance.save_Index(listPlayer[id_playerNow].iEnergy, listPlayer[id_playerNow].iPower, listPlayer[id_playerNow].iSpeed);
            // Each run starts fresh at mission 0 with zero score, as Retry does.
            DataGame.instance.i_highscore = 0;
            DataGame.instance.save_idMission(0);
	        loadgame();
        }
	}

	public void loadgame(){
		Application.LoadLevel ("level1");
	}

    IEnumerator playAnim()
    {
        if (!anim_Image.GetBool("play"))
            anim_Image.SetBool("play", true);
        yield return new WaitForSeconds(1);
        anim_Image.SetBool("play",false);
        Debug.Log("??");
        loadIndex(listPlayer[id_playerNow]);
    }
}
