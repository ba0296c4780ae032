/*
 * Tracks an enemy plane's remaining energy and resolves its death. Touching the camera box makes
 * the plane able to take hits (OnTriggerStay2D), and leaving the box hides non-boss planes
 * (OnTriggerExit2D). Player bullets and lasers subtract their power from enegy. When enegy reaches
 * zero or below, the plane drops pooled items, spawns an effect and sound, adds its default energy
 * to the score and deactivates; a boss also starts the win screen. Contact with the player's own
 * plane is handled separately in OnCollisionEnter2D.
 */
using UnityEngine;

public class AirCraft_Collider : MonoBehaviour
{
    /// <summary>
    /// Remaining hit points, counted down by each hit's power and starting from the value on
    /// infomation_AirCraft.
    /// </summary>
    public int enegy;

    /// <summary>
    /// Set while the plane overlaps the camera box; OnTriggerEnter2D ignores every hit until this
    /// is true.
    /// </summary>
    public bool isActive;//Trang thái đang ở trong màn hình

    public bool isBoss;

    private bool is_Lazze;//Trang thái có bị đạn Lazze đánh trúng hay không

    public bool isLand;//Xem có phải là máy bay đáp đất không

    private float timeCount = 1f;// đếm thời gian dính tia Lazze mới trừ dame

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per object, so pooled reuse relies on object_pooling resetting enegy on
        // creation and reuse.
        enegy = get_EnergyDefault();
    }

    // Update is called once per frame
    void Update()
    {
        //Kiểm tra có bị đạn lazze đánh trúng hay không
        if (is_Lazze)
        {
        }
    }

    //Hàm xử lý khi máy bay ở bên ngoài màn hình
    private void OnTriggerExit2D(Collider2D col)
    {
        // Bosses stay active after leaving the camera box, while other planes go back to the pool
        // by being deactivated.
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX) && !isBoss)
        {
            isActive = false;
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("xe tang " + col.gameObject.name);
        // Only OnTriggerStay2D sets isActive, so a bullet that enters before the plane has touched
        // the camera box does no damage.
        if (isActive)
        {

            //Kiểm tra có bị dính đạn hay không
            if (col.gameObject.CompareTag(Constrains.TAG_BULLETLASER))
            {
                // The laser's power is read from the Laser component on the parent of the collider
                // that hit, not from the collider itself; for example, enegy 5 and power 2 leaves
                // 3.
                enegy = enegy - col.transform.parent.GetComponent<Laser>().power;

                Debug.Log("enegy" + enegy);

                if (enegy <= 0)
                {
                    //----------
                    //Xử lý vụ nổ
                    if (isBoss)
                    {
                        Vector3 posiItem = this.transform.position;
                        // Drops about ten items, and each position adds a new random offset to the
                        // previous one, so the items scatter around the boss in a random walk.
                        for (float i = -1; i < 1; i +=0.2f)
                        {
                            posiItem.x += Random.Range(-1f, 1f);
                            posiItem.y += Random.Range(-1f, 1f);
                            GameObject o = object_pooling.instance.instance_Item(posiItem, Quaternion.identity);
                            o.GetComponent<HandleItem>().load_Item(0);
                        }
                        //Xử lý Win lúc này nè
                        HandleUIGame.instance.isWin = true;
                        HandleUIGame.instance.wait_ShowWin();
                        AnimControl.Instance.SpawnEffect(2, transform.position, new Vector3(3f, 3f, 1f));
                    }
                    else
                    {
                        // object_pooling sets this name when it creates the plane, so the name
                        // decides which mission kill counter is updated.
                        if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION1))
                        {
                            HandleUIGame.instance.load_AirCraft1Die();
                        }
                        if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION2))
                        {
                            HandleUIGame.instance.load_AirCraft2Die();
                        }
                        // An ordinary kill drops one item at the plane's position, loaded with -1.
                        GameObject o = object_pooling.instance.instance_Item(transform.position, Quaternion.identity);
                        o.GetComponent<HandleItem>().load_Item(-1);
                        AnimControl.Instance.SpawnEffect(2, transform.position, new Vector3(2f, 2f, 1f));
                    }
                    // The score added below is the default energy from infomation_AirCraft, so a
                    // plane with 5 energy always gives 5 points, however much damage the last hit
                    // did.
                    SoundManager.instance.play_BlastLazer();
                    //Cộng điểm
                    HandleUIGame.instance.load_Score(get_EnergyDefault());
                    gameObject.SetActive(false);
                }
            }

            if (col.gameObject.CompareTag(Constrains.TAG_BULLETPLAYER))
            {
                // A player bullet carries its power on its own Bullet component; for example,
                // enegy 5 and three hits of power 2 go to 3, then 1, then -1, destroying the plane
                // on the third hit.
                enegy = enegy - col.gameObject.GetComponent<Bullet>().power;
                if (enegy <= 0)
                {
                    //----------
                    //Xử lý vụ nổ
                    if (isBoss)
                    {
                        Vector3 posiItem = this.transform.position;
                        for (float i = -1; i < 1; i +=0.2f)
                        {
                            posiItem.x += Random.Range(-1f, 1f);
                            posiItem.y += Random.Range(-1f, 1f);
                            GameObject o = object_pooling.instance.instance_Item(posiItem, Quaternion.identity);
                            o.GetComponent<HandleItem>().load_Item(0);
                        }
                        //Xử lý Win lúc này nè
                        HandleUIGame.instance.wait_ShowWin();
                        AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(3f, 3f, 1f));
                        SoundManager.instance.play_BlastAir();
                    }
                    else
                    {
                        if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION1))
                        {
                            SoundManager.instance.play_BlastAirSmall();
                            HandleUIGame.instance.load_AirCraft1Die();
                        }
                        if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION2))
                        {
                            SoundManager.instance.play_BlastAir();
                            HandleUIGame.instance.load_AirCraft2Die();
                        }
                        GameObject o = object_pooling.instance.instance_Item(transform.position, Quaternion.identity);
                        o.GetComponent<HandleItem>().load_Item(-1);
                        AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(2f, 2f, 1f));
                    }
                    //Cộng điểm
                    HandleUIGame.instance.load_Score(get_EnergyDefault());
                    gameObject.SetActive(false);
                }
                // Every player bullet that hits an active plane is used up, whether or not the hit
                // kills, and a small impact effect spawns where the bullet was.
                col.gameObject.SetActive(false);
                AnimControl.Instance.SpawnEffect(1, col.transform.position, new Vector3(0.5f, 0.5f, 1f));
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Landing planes ignore contact with the player's plane; all other planes react to it.
        if (col.gameObject.CompareTag(Constrains.TAG_ME_PLAYER) && !isLand)//Nếu không phải là máy bay đáp đất
        {
            // A boss loses the player's Damage and dies only once enegy runs out, while any other
            // plane is destroyed on contact.
            if (isBoss)
            {
                enegy = enegy - col.gameObject.GetComponent<PlayerController>().Damage;
                if (enegy <= 0)
                {
                    Vector3 posiItem = this.transform.position;
                    //----------
                    //Xử lý vụ nổ
                    for (float i = -1; i < 1; i +=0.2f)
                    {
                        posiItem.x += Random.Range(-1f, 1f);
                        posiItem.y += Random.Range(-1f, 1f);
                        GameObject o = object_pooling.instance.instance_Item(posiItem, Quaternion.identity);
                        o.GetComponent<HandleItem>().load_Item(0);
                    }
                    AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(2f, 2f, 1f));
                    SoundManager.instance.play_BlastAir();
                    //Xử lý Win lúc này nè
                    HandleUIGame.instance.wait_ShowWin();
                    gameObject.SetActive(false);
                }
            }
            else
            {
                //Chuyển thông tin máy bay này lên bảng thành tích
                if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION1))
                {
                    HandleUIGame.instance.load_AirCraft1Die();
                }
                if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION2))
                {
                    HandleUIGame.instance.load_AirCraft2Die();
                }
                AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(2f, 2f, 1f));
                SoundManager.instance.play_BlastAir();
                // A kill by contact gives no score and drops no item.
                gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Runs on every physics step of an overlap. Touching the camera box marks the plane active,
    /// and a laser that stays in contact subtracts its power on each step, so laser damage grows
    /// with contact time; for example, power 1 at a 0.02 s physics step removes 50 energy per
    /// second.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            isActive = true;
        } 

        if (isActive && col.gameObject.CompareTag(Constrains.TAG_BULLETLASER))
        {

            Debug.Log("?????");


            enegy = enegy - col.transform.parent.GetComponent<Laser>().power;
            if(enegy <= 0)
            {
                if (isBoss)
                {
                    Vector3 posiItem = this.transform.position;
                    for (float i = -1; i < 1; i +=0.2f)
                    {
                        posiItem.x += Random.Range(-1f, 1f);
                        posiItem.y += Random.Range(-1f, 1f);
                        GameObject o = object_pooling.instance.instance_Item(posiItem, Quaternion.identity);
                        o.GetComponent<HandleItem>().load_Item(0);
                    }
                    //Xử lý Win lúc này nè
                    HandleUIGame.instance.wait_ShowWin();
                    AnimControl.Instance.SpawnEffect(2, transform.position, new Vector3(3f, 3f, 1f));
                }
                else
                {
                    if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION1))
                    {
                        HandleUIGame.instance.load_AirCraft1Die();
                    }
                    if (gameObject.name.Equals(DataGame.instance.AIRCRAFT_MISSION2))
                    {
                        HandleUIGame.instance.load_AirCraft2Die();
                    }
                    GameObject o = object_pooling.instance.instance_Item(transform.position, Quaternion.identity);
                    // Here a non-boss laser kill loads its item with 0, the same value boss drops
                    // use, while OnTriggerEnter2D uses -1.
                    o.GetComponent<HandleItem>().load_Item(0);
                    AnimControl.Instance.SpawnEffect(2, transform.position, new Vector3(2f, 2f, 1f));
                }
                SoundManager.instance.play_BlastLazer();
                HandleUIGame.instance.load_Score(get_EnergyDefault());
                gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Reads the starting energy from the infomation_AirCraft component on the same object; the
    /// value is used both to reset enegy and as the score for a kill.
    /// </summary>
    public int get_EnergyDefault()
    {
        return transform.GetComponent<infomation_AirCraft>().i_Energy;
    }

}
