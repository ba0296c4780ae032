/*
 * Runs a cannon enemy that closes in on the player, turns its first child toward the player and
 * fires pooled bullets along its barrel. Update does nothing until play starts. The trigger
 * callbacks set isShoot to true while the cannon overlaps the camera box and to false when it
 * leaves, so the cannon only aims, fires and counts down its cooldown while it is on screen. A
 * shot needs both the barrel lined up with the player and a cooldown at or below zero.
 */
using UnityEngine;

public class Control_Cano : MonoBehaviour
{
    float f_Speed;
    public Transform pos_Bullet;
    Transform tf_Player;
    Transform tf;
    float f_RotateZ;
    public float time_toShoot;
    float time_toInstance;
    public bool isShoot;
    // Start is called before the first frame update
    void Start()
    {
        isShoot = false;
        time_toInstance = 0;
        f_Speed = transform.GetComponent<infomation_AirCraft>().f_Speed;
        tf = transform;
        tf_Player = GameObject.FindGameObjectWithTag(Constrains.TAG_ME_PLAYER).transform;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_BULLETPLAYER))
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }

        float f_Distance = Vector3.Distance(tf.position, tf_Player.position);
        if (f_Distance >= 4)
        {
            tf.position = Vector3.MoveTowards(tf.position, tf_Player.position, f_Speed * Time.deltaTime);
        }
        else
        {
            tf.position = Vector3.MoveTowards(tf.position, tf_Player.position, 0);
            float f_Temp_Angle = GetAngle(tf_Player.position, tf.GetChild(0).position);
            // GetAngle(player, child) points from the child to the player. Subtracting 180 turns
            // the child's negative x axis toward the player.
            f_Temp_Angle -= 180;
            tf.GetChild(0).rotation = Quaternion.Lerp(tf.GetChild(0).rotation, Quaternion.Euler(tf.GetChild(0).localRotation.x, tf.GetChild(0).localRotation.y, f_Temp_Angle), Time.deltaTime * f_Speed);
        }
        if (isShoot)
        {
            // Both angles point backwards along their lines: from the player to the turret, and
            // from the muzzle to the body. The 180 degree reversal is the same for both, so it
            // cancels in the comparison.
            float f_Angle_Player = GetAngle(tf.GetChild(0).position, tf_Player.position);
            float f_Angle_Barrel = GetAngle(tf.position, pos_Bullet.position);
            // Fires only when the barrel's line is within ±10 degrees of the line to the player,
            // measured across the -90/270 seam.
            if (Mathf.Abs(Mathf.DeltaAngle(f_Angle_Player, f_Angle_Barrel)) < 10)
            {
                shoot();
            }

            // The cooldown only runs while isShoot is true. It can go below zero while the cannon
            // waits for alignment, so the next aligned frame fires at once.
            time_toInstance -= Time.deltaTime;
        }
    }

    void shoot()
    {
        if (time_toInstance <= 0)
        {
            time_toInstance = time_toShoot;
            // The bullet takes the child's local rotation and flies from the body toward the
            // muzzle, along the barrel.
            GameObject obj_Bullet = object_pooling.instance.instance_Bullet3(pos_Bullet.position, tf.GetChild(0).localRotation);
            obj_Bullet.GetComponent<Control_Bullet2>().dir = (pos_Bullet.position - tf.position);
            obj_Bullet.GetComponent<infomation_Bullet>().i_Power = transform.GetComponent<infomation_AirCraft>().i_Power;
        }
    }

    /// <summary>
    /// Same angle rule as in Control_Boss2: the degrees of the vector from v2 to v1, from -90 to
    /// 270, and 0 for equal points.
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
    /// <summary>
    /// Stay is called on every physics step while the cannon overlaps the camera box, so isShoot is
    /// set again for as long as it stays in view.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            isShoot = true;
        }
    }

}
