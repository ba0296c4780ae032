using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies the chosen plane's stats to the player at scene start, sets the mission's kill targets,
/// fills the HUD, plays the level music (looping) and resets the boss flag.
/// </summary>
public class GameController : MonoBehaviour
{
    [System.Serializable]
    public class PlaneInfo
    {
        public int energy;
        public int power;
        public float speed;
        public GameObject sprite;
    }
    public PlaneInfo[] listPlane;
    public PlayerController player;

    public Text numRocket;
    public int numAirCraft1;// Kill target for enemy type 1
    public int numAirCraft2;// Kill target for enemy type 2
    public AudioClip musicLevel;// Level music, played looping
    // Start is called before the first frame update
    void Start()
    {
        SelectPlane();
        DataGame.instance.save_AircraftMission1(numAirCraft1);
        DataGame.instance.save_AircraftMission2(numAirCraft2);
        HandleUIGame.instance.load_Default();
        HandleUIGame.instance.load_UI();
        BackgroundSoundHandle.instance.Play(musicLevel, true);
        SetDataRocket();
        // Runs after object_pooling.Awake has set instance, so the static reference is ready here.
        object_pooling.instance.isActive_Boss = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Chọn máy bay người chơi chọn
    public void SelectPlane()
    {
        // The id indexes listPlane directly, so it must be below listPlane.Length or this throws.
        int id = DataGame.instance.get_IDPlayer();
        listPlane[id].sprite.SetActive(true);
        player.SetData(listPlane[id].energy, listPlane[id].power, listPlane[id].speed);
        PlaneSPController p = listPlane[id].sprite.GetComponent<PlaneSPController>();
        // The special-plane sprite gets the same power value as the player so both deal matching
        // damage.
        p.power = listPlane[id].power;
    }

    public void SetDataRocket()
    {
        numRocket.text = DataGame.instance.numRocket.ToString();
    }
}
