/*
 * Controls a tank enemy that does not move itself; its head turns toward the player and it fires
 * pooled bullets along its barrel. Update returns early unless play is on and the player is within
 * 8 units. The trigger callbacks set isShoot while the tank overlaps the camera box. In range and
 * on screen, the head eases toward the aim angle, and shoot fires once the barrel is within 10
 * degrees of the player's direction and the cooldown has run out.
 */
using UnityEngine;

public class Control_Tank : MonoBehaviour
{
    float speed_rotate;
    public GameObject obj_Bullet;
    public Transform pos_Bullet;
    public Transform tf_Header;
    Transform tf_Player;
    int id_Level;
    Transform tf;
    bool is_Left;
    float f_RotateZ;

    public float time_toShoot;
    float time_toInstance;


    public bool isShoot;
    void Start()
    {
        isShoot = false;
        time_toInstance = 0;
        speed_rotate = transform.GetComponent<infomation_AirCraft>().f_Speed;
        tf = transform;
        tf_Player = GameObject.FindGameObjectWithTag(Constrains.TAG_ME_PLAYER).transform;
        id_Level = 0;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_BULLETPLAYER))
        {

        }
    }

    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }

        float f_Distance = Vector3.Distance(tf.position, tf_Player.position);

        if (f_Distance >= 8)
        {
            return;
        }

        if (isShoot)
        {
            float f_Angle_Aim = GetAngle(tf_Player.position, pos_Bullet.position);
            // The angle is measured from the muzzle to the player; the head turns at speed_rotate.
            tf_Header.rotation = Quaternion.Lerp(tf_Header.rotation, Quaternion.Euler(tf_Header.localRotation.x, tf_Header.localRotation.y, f_Angle_Aim), Time.deltaTime * speed_rotate);

            // Both angles use the body as v1, which gives the reversed direction of each line. The
            // reversal is the same for both, so when the angles agree, the barrel lies on the line
            // to the player.
            float f_Angle_Player = GetAngle(tf.position, tf_Player.position);
            float f_Angle_Barrel = GetAngle(tf.position, pos_Bullet.position);
            if (Mathf.Abs(Mathf.DeltaAngle(f_Angle_Player, f_Angle_Barrel)) < 10)
            {
                shoot();
            }
            // The cooldown only runs while the tank is in range and on screen. It can go below
            // zero while the tank waits for alignment, so the next aligned frame fires at once.
            time_toInstance -= Time.deltaTime;
        }
    }

    void shoot()
    {
        if (time_toInstance <= 0)
        {
            time_toInstance = time_toShoot;
            Debug.Log("shoot");
            GameObject obj_Bullet = object_pooling.instance.instance_Bullet3(pos_Bullet.position, tf_Header.localRotation);
            // TAG_BULLET is the tag PlayerCollider checks before it applies the bullet's power as
            // damage.
            obj_Bullet.tag = Constrains.TAG_BULLET;
            // dir points from the body to the muzzle, along the barrel. Control_Bullet2 normalizes
            // it.
            obj_Bullet.GetComponent<Control_Bullet2>().dir = (pos_Bullet.position  - tf.position);
            obj_Bullet.GetComponent<infomation_Bullet>().i_Power = transform.GetComponent<infomation_AirCraft>().i_Power;
        }
    }

    /// <summary>
    /// Same rule as the other enemies: the degrees of v1 - v2, from -90 to 270, and 0 for equal
    /// points.
    /// </summary>
    public float GetAngle(Vector3 v1, Vector3 v2)
    {
        if (v1 == v2)
        {
            return 0;
        }
        return (Mathf.Atan((v1.y - v2.y) / (v1.x - v2.x)) + ((v1.x - v2.x) < 0 ? Mathf.PI : 0)) *
                180 / Mathf.PI;
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            isShoot = false;
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            isShoot = true;
        }
    }

}
