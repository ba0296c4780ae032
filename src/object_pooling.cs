using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools and spawns enemies, bullets, items and the boss; instance is set in Awake for other
/// scripts.
/// </summary>
public class object_pooling : MonoBehaviour
{
    public static object_pooling instance;

    public GameObject obj_AirCraft1;
    public GameObject obj_AirCraft2;

    public GameObject obj_AirCraft;

    public GameObject obj_Bullet2;
    public GameObject obj_BulletPlayer;
    public GameObject obj_Bullet3;
    public GameObject obj_Bullet4;

    public GameObject obj_Item;//item cho người chơi ăn

    public GameObject obj_Boss;// Con boss của trận đánh

    public List<GameObject> list_AirCraft;//Chứa máy bay vốn đang tồn tại, để tái tạo tránh lãng phí tài nguyên

    public List<GameObject> list_AirCraft1;
    public List<GameObject> list_AirCraft2;

    public List<GameObject> list_Item;//Chứa item vốn đang tồn tại, để tái tạo tránh lãng phí tài nguyên

    public List<GameObject> list_Bullet2;//Chứa đạn vốn đang tồn tại, để tái tạo tránh lãng phí tài nguyên
    public List<GameObject> list_BulletPlayer;//Chứa đạn vốn đang tồn tại, để tái tạo tránh lãng phí tài nguyên
    public List<GameObject> list_Bullet3;//Chứa đạn vốn đang tồn tại, để tái tạo tránh lãng phí tài nguyên
    public List<GameObject> list_Bullet4;//Chứa đạn vốn đang tồn tại, để tái tạo tránh lãng phí tài nguyên
    
    /// <summary>
    /// Spawn period in seconds; the extra type spawns at its halfway point.
    /// </summary>
    public float f_TimeInstance = 2;// Thời gian đợi tổ tạo

    public bool isActive_Boss;

    //Số phải luôn luôn dương
    private float f_Right;//Bên phải bên trái
    private float f_Top;//trên

    //----

    private Transform tf_Camera;//Tham chiếu tọa độ camera

    private float f_TimeToCount;

    private int idLevel;

    private bool isInstance_AirCraft;

    private void Awake()
    {
        instance = this;
        tf_Camera = Camera.main.transform;
        f_Top = Camera.main.orthographicSize;
        // Half the camera width plus 1, so spawns appear just past the right edge.
        f_Right = Camera.main.orthographicSize * Camera.main.aspect + 1f;
    }

    // Start is called before the first frame update
    void Start()
    {

        idLevel = DataGame.instance.get_idMission();

        f_TimeToCount = f_TimeInstance;
        //Con boss chưa xuất hiện lần nào
        isActive_Boss = false;

        list_AirCraft = new List<GameObject>();

        list_AirCraft1 = new List<GameObject>();
        list_AirCraft2 = new List<GameObject>();

        list_Item = new List<GameObject>();

        list_Bullet2 = new List<GameObject>();
        list_BulletPlayer = new List<GameObject>();
        list_Bullet3 = new List<GameObject>();
        list_Bullet4 = new List<GameObject>();

        isInstance_AirCraft = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }
        // Regular spawning stops once the boss is active.
        if (!isActive_Boss)
        {
            f_TimeToCount -= Time.deltaTime;

            //Chỉ có map 2,3 mới có
            if (idLevel > 0 && f_TimeToCount <= f_TimeInstance / 2 && !isInstance_AirCraft)
            {
                isInstance_AirCraft = true;
                float posi = tf_Camera.position.x + f_Right;
                float top = Random.Range(-f_Top, f_Top);
                Vector3 position = new Vector3(posi, top, 0f);
                GameObject o = instance_Aircraft(position, Quaternion.identity);
                if (idLevel >= 2)
                {
                    Debug.Log("??" + o.GetComponent<Control_AirCraft2>());
                    o.GetComponent<Control_AirCraft2>().randomRotation();
                    o.GetComponent<Control_AirCraft2>().idMove = 1;
                } else
                {
                    // Reached only at mission 1, since the outer check needs idLevel above 0.
                    o.GetComponent<Control_AirCraft2>().idMove = 0;
                }
            }

            if (f_TimeToCount <= 0)
            {
                isInstance_AirCraft = false;
                f_TimeToCount = f_TimeInstance;
                spanw_AirCraft();
            }
        }
    }

    //Cập nhật lại máy bay sau mỗi 2 giây
    private void spanw_AirCraft()
    {
        float posi = tf_Camera.position.x + f_Right;
        float top = Random.Range(-f_Top, f_Top);
        Vector3 position = new Vector3(posi, top, 0f);
        // Mission 0 and missions above 3 keep id 0, straight flight.
        int id = 0;
        switch (idLevel)
        {
            case 1:
                id = Random.Range(0, 2);
                break;
            case 2:
                id = 1;
                break;
            case 3:
                id = 1;
                break;
        }

        // Three cases where two give type 1, so type 1 spawns about twice as often as type 2.
        switch (Random.Range(0, 3))
        {
            case 0:
                GameObject o = instance_Aircraft1(position, Quaternion.identity);
                o.GetComponent<Control_AirCraft1>().idMove = id;
                break;
            case 1:
                GameObject o2 = instance_Aircraft2(position, Quaternion.identity);
                // Type 2 prefab is expected to carry Control_AirCraft1 too; without it this
                // throws.
                o2.GetComponent<Control_AirCraft1>().idMove = id;
                break;
            default:
                GameObject o3 = instance_Aircraft1(position, Quaternion.identity);
                o3.GetComponent<Control_AirCraft1>().idMove = id;
                break;
        }
    }

    public GameObject instance_Aircraft(Vector3 pos, Quaternion rotation)
    {
        // Linear search returning the first inactive entry; pools only grow, never shrink.
        foreach (GameObject o in list_AirCraft)
        {
            if (!o.activeInHierarchy)
            {
                // Reused planes skip Init, keeping their previous speed; enegy is reset.
                o.SetActive(true);
                o.GetComponent<AirCraft_Collider>().enegy = o.GetComponent<AirCraft_Collider>().get_EnergyDefault();
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_AirCraft, pos, rotation);

        instantce.GetComponent<Control_AirCraft2>().Init();
        instantce.tag = Constrains.TAG_ENEMY;
        //Đưa vào danh sách máy bay
        list_AirCraft.Add(instantce);

        return instantce;
    }

    public GameObject instance_Aircraft1(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_AirCraft1)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.GetComponent<AirCraft_Collider>().enegy = o.GetComponent<AirCraft_Collider>().get_EnergyDefault();
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_AirCraft1, pos, rotation);

        instantce.GetComponent<Control_AirCraft1>().Init();
        // Name marks the mission type for the death counters in AirCraft_Collider.
        instantce.name = DataGame.instance.AIRCRAFT_MISSION1;
        instantce.tag = Constrains.TAG_ENEMY;
        //Set lại enegy
        instantce.GetComponent<AirCraft_Collider>().enegy = instantce.GetComponent<AirCraft_Collider>().get_EnergyDefault();
        //Đưa vào danh sách máy bay
        list_AirCraft1.Add(instantce);

        return instantce;
    }

    public GameObject instance_Aircraft2(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_AirCraft2)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.GetComponent<AirCraft_Collider>().enegy = o.GetComponent<AirCraft_Collider>().get_EnergyDefault();
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_AirCraft2, pos, rotation);
        instantce.GetComponent<Control_AirCraft1>().Init();
        instantce.name = DataGame.instance.AIRCRAFT_MISSION2;
        instantce.tag = Constrains.TAG_ENEMY;
        //Set lại enegy
        instantce.GetComponent<AirCraft_Collider>().enegy = instantce.GetComponent<AirCraft_Collider>().get_EnergyDefault();
        //Đưa vào danh sách máy bay
        list_AirCraft2.Add(instantce);

        return instantce;
    }

    public GameObject instance_Bullet2(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_Bullet2)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_Bullet2, pos, rotation);
        instantce.tag = Constrains.TAG_BULLET;
        //Đưa vào danh sách máy bay
        list_Bullet2.Add(instantce);
        return instantce;
    }

    public GameObject instance_BulletPlayer(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_BulletPlayer)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_BulletPlayer, pos, rotation);
        instantce.tag = Constrains.TAG_BULLETPLAYER;
        //Đưa vào danh sách đạn
        list_BulletPlayer.Add(instantce);
        return instantce;
    }

    public GameObject instance_Bullet3(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_Bullet3)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_Bullet3, pos, rotation);
        instantce.tag = Constrains.TAG_BULLET;
        //Đưa vào danh sách máy bay
        list_Bullet3.Add(instantce);
        return instantce;
    }

    public GameObject instance_Bullet4(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_Bullet4)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_Bullet4, pos, rotation);
        instantce.tag = Constrains.TAG_BULLET;
        //Đưa vào danh sách máy bay
        list_Bullet4.Add(instantce);
        return instantce;
    }

    public GameObject instance_Item(Vector3 pos, Quaternion rotation)
    {
        foreach (GameObject o in list_Item)
        {
            if (!o.activeInHierarchy)
            {
                o.SetActive(true);
                o.transform.position = pos;
                o.transform.rotation = rotation;
                return o;
            }
        }

        GameObject instantce = Instantiate(obj_Item, pos, rotation);
        
        //Load lại ảnh
        instantce.GetComponent<HandleItem>().Init();
        // New and reused items alike are set by the caller's load_Item.

        //Đưa vào danh sách máy bay
        list_Item.Add(instantce);

        return instantce;
    }

    /// <summary>
    /// Boss is created fresh each call, not pooled; setting the flag stops regular spawning.
    /// </summary>
    public GameObject instance_Boss()
    {
        //Thay đổi boss = true
        isActive_Boss = true;
        //Khởi tạo boss xuất hiện
        float posi = tf_Camera.position.x + f_Right;
        float top = Random.Range(-f_Top, f_Top);
        Vector3 position = new Vector3(posi, top, 0f);

        GameObject instantce = Instantiate(obj_Boss, position, Quaternion.identity);

        return instantce;
    }
}
