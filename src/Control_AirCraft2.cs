using UnityEngine;

/// <summary>
/// Movement for enemy type 2; flips its child sprite from mission 2 on.
/// </summary>
public class Control_AirCraft2 : MonoBehaviour
{
    private float speedX;
    private int idLevel;
    private Rigidbody2D rg;
    private Transform tf;
    private int iRandom;
    private float f_Rotate;
    public int idMove;//idMove = 0: Bay thẳng, idMove= 1: bay xung quanh

    public void Init()
    {
        idLevel = DataGame.instance.get_idMission();
        if (idLevel >= 2)
        {
            // Flipping x on a reused object toggles again each time Init runs.
            transform.GetChild(0).localScale = new Vector3(-transform.GetChild(0).localScale.x, transform.localScale.y, transform.localScale.z);
        }
        //Tốc độ của máy bay
        speedX = GetComponent<infomation_AirCraft>().f_Speed;
        idLevel = DataGame.instance.get_idMission();
        speedX = speedX + idLevel * 1.5f;//Tăng dần vận tốc máy bay
        //Lấy component rigibody
        rg = GetComponent<Rigidbody2D>();
        tf = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }
        if (idMove == 0)
        {
            fly_straight();
        } else
        {
            fly_arround();
        }
    }

    //Máy bay bay thẳng
    private void fly_straight()
    {
        rg.velocity = new Vector2(-speedX, 0);
    }

    private void fly_arround()
    {
        tf.rotation = Quaternion.Lerp(tf.rotation, Quaternion.Euler(tf.localRotation.x, tf.localRotation.y, f_Rotate), speedX / 1000);
        // Moves at double speed along its facing, versus half speed in type 1.
        tf.position +=  tf.right * speedX * Time.deltaTime * 2f;
    }

    //random rotation cho máy bay bay Zigzac
        public void randomRotation()
    {
        iRandom = Random.Range(0, 2);
        // Forced to 2, so rotation always starts at 180 and turns toward 270.
        iRandom = 2;
        if (iRandom == 1)
        {
            tf.localRotation = Quaternion.Euler(tf.localRotation.x, tf.localRotation.y, 270f);
            f_Rotate = 180f;
        }
        else
        {
            tf.localRotation = Quaternion.Euler(tf.localRotation.x, tf.localRotation.y, 180f);
            f_Rotate = 270f;
        }
    }
}
