using UnityEngine;

/// <summary>
/// Fires iBullet shots every f_TimeToShoot seconds; only the first two shots have distinct muzzles.
/// </summary>
public class AirCraft_Shoot1 : MonoBehaviour
{
    public Transform postionBullet1;
    public Transform postionBullet2;
    public int iBullet;//Số đạn bắn 
    public float f_TimeToShoot;//Thời gian đợi để bắn tiếp

    private float f_TimeInstance;//Bộ đếm để thời gian bắn đạn

    private int idLevel;

    private Transform tf_Player;
    // Start is called before the first frame update
    void Start()
    {
        // Starting at 0 makes the first volley fire on the first frame.
        f_TimeInstance = 0;
        idLevel = DataGame.instance.get_idMission();
        tf_Player = GameObject.FindGameObjectWithTag(Constrains.TAG_ME_PLAYER).transform;
    }

    // Update is called once per frame
    void Update()
    {
        f_TimeInstance -= Time.deltaTime;
        if (f_TimeInstance <= 0)
        {
            f_TimeInstance = f_TimeToShoot;
            create_Bullet();
        }
    }

    private void create_Bullet()
    {
        for (int i = 0; i < iBullet; i++)
        {
            Vector3 pos;
            if (i == 0)
            {
                pos = postionBullet1.position;
            } else
            {
                // Every shot after the first uses the second muzzle, so iBullet above 2 stacks
                // bullets there.
                pos = postionBullet2.position;
            }
            GameObject obj = object_pooling.instance.instance_Bullet2(pos, Quaternion.identity);
            // Missions 0 and 1 shoot straight left; later missions aim at the player.
            if (idLevel < 2)
            {
                obj.GetComponent<Control_Bullet2>().dir = - Vector3.right;
            } else
            {
                // The direction is unnormalised, so its length grows with distance to the player.
                obj.GetComponent<Control_Bullet2>().dir = tf_Player.position - obj.transform.position;
            }
            obj.GetComponent<infomation_Bullet>().i_Power = transform.GetComponent<infomation_AirCraft>().i_Power;
        }
    }
}
