/*
 * Drives an enemy that homes in on the player and fires volleys of pooled bullets. While play is
 * on, Update moves it toward the player at its aircraft speed until it is within 4 units. After
 * that it holds its position and turns its first child toward the player. Each frame shoot counts
 * down, and when the time runs out it takes a bullet from the pool at every muzzle in
 * list_PosBullet, aims it at the player's current position and gives it the aircraft's power.
 */
using UnityEngine;

public class Control_Boss2 : MonoBehaviour
{
    float f_Speed;
    public Transform[] list_PosBullet;
    Transform tf_Player;
    int id_Level;
    Transform tf;
    float f_RotateZ;
    public float time_toShoot;
    float time_toInstance;
    // Start is called before the first frame update
    void Start()
    {
        time_toInstance = 0;
        f_Speed = transform.GetComponent<infomation_AirCraft>().f_Speed;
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
            // A step of 0 in MoveTowards leaves the position unchanged, so the body stops inside 4
            // units.
            tf.position = Vector3.MoveTowards(tf.position, tf_Player.position, 0);
            float f_Temp_Angle = GetAngle(tf_Player.position, tf.GetChild(0).position);
            // GetAngle(player, child) points from the child to the player. Subtracting 180 turns
            // the child's negative x axis toward the player.
            f_Temp_Angle -= 180;
            // The child eases a fraction Time.deltaTime * f_Speed of the way each frame, so faster
            // aircraft also turn faster.
            tf.GetChild(0).rotation = Quaternion.Lerp(tf.GetChild(0).rotation, Quaternion.Euler(tf.GetChild(0).localRotation.x, tf.GetChild(0).localRotation.y, f_Temp_Angle), Time.deltaTime * f_Speed);
        }
        shoot();
    }

    void shoot()
    {
        // time_toInstance starts at 0, so the first volley fires on the first played frame. After
        // that there is one volley every time_toShoot seconds.
        time_toInstance -= Time.deltaTime;
        if (time_toInstance <= 0)
        {
            time_toInstance = time_toShoot;
            for (int i = 0; i < list_PosBullet.Length; i++)
            {
                GameObject obj_Bullet = object_pooling.instance.instance_Bullet4(list_PosBullet[i].position, Quaternion.identity);
                // dir is not normalized here. Control_Bullet2 normalizes it when it moves the
                // bullet, so only the direction matters.
                obj_Bullet.GetComponent<Control_Bullet2>().dir = (tf_Player.position - obj_Bullet.transform.position);
                obj_Bullet.GetComponent<infomation_Bullet>().i_Power = transform.GetComponent<infomation_AirCraft>().i_Power;
            }
        }
    }

    public float GetAngle(Vector3 v1, Vector3 v2)
    {
        // Returns the angle in degrees of the vector from v2 to v1, in the range -90 to 270. Atan
        // covers -90 to 90, and π is added when the x difference is negative. Example: v1 = (0,0)
        // and v2 = (1,1) give atan(1) + π, which is 225. Equal points give 0. A purely vertical
        // difference divides by zero, and Atan of the resulting infinity gives ±90.
        if (v1 == v2)
        {
            return 0;
        }
        return (Mathf.Atan((v1.y - v2.y) / (v1.x - v2.x)) + ((v1.x - v2.x) < 0 ? Mathf.PI : 0)) *
                180 / Mathf.PI;
    }
}
