using UnityEngine;

/// <summary>
/// Movement for enemy type 1; Init must run before Update because rg stays null until then.
/// </summary>
public class Control_AirCraft1 : MonoBehaviour
{
    private float speedX;
    private float speedY;
    private int idLevel;
    private Rigidbody2D rg;
    private Transform tf;
    private float f_Rotate;
    private int iRandom;
    private float f_Top;
    /// <summary>
    /// Any idMove other than 0 or 1 falls through to fly_arround.
    /// </summary>
    public int idMove;//idMove = 0: Bay thẳng, idMove= 1: Bay zigzac, bay xung quanh

    public void Init()
    {
        //Lấy component rigibody
        rg = GetComponent<Rigidbody2D>();
        tf = transform;

        //Tốc độ của máy bay
        idLevel = DataGame.instance.get_idMission();
        speedX = transform.GetComponent<infomation_AirCraft>().f_Speed;
        // Example: base 3 at mission 2 gives 3 + 2*1.5 = 6.
        speedX = speedX + idLevel * 1.5f;//Tăng dần vận tốc máy bay

        if (idLevel >= 1)//Vùng trời thứ 2
        {
            speedY = speedX;
            iRandom = Random.Range(0, 2);
            if (iRandom == 1)
            {
                speedY = -speedY;
            }
            // f_Top keeps the whole collider on screen: half-height minus half the plane height.
            f_Top = Camera.main.orthographicSize - GetComponent<BoxCollider2D>().bounds.size.y / 2f;
        }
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
        } else if (idMove == 1)
        {
            fly_awry();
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

    // Maý bay bay zigzac
    private void fly_awry()
    {
        // Reverses when past either edge; since the check repeats each frame, a plane still
        // outside after one step can flip back and forth.
        if (transform.position.y > f_Top || transform.position.y < -f_Top)//Bay trên trời 
        {
            speedY = -speedY;

        }
        // Vertical speed is one fifth of horizontal, giving a shallow slope.
        rg.velocity = new Vector2(-speedX, -speedY / 5);
    }

    private void fly_arround()
    {
        // Lerp factor speedX/1000 is per frame, so turning speed depends on frame rate.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(transform.localRotation.x, transform.localRotation.y, f_Rotate), speedX / 1000);
        transform.position += transform.right * speedX * Time.deltaTime / 2f;
    }

    //random rotation cho máy bay bay Zigzac
    public void randomRotation()
    {
        iRandom = Random.Range(0, 2);
        // Overwritten to 2, so the else branch always runs.
        iRandom = 2;
        if (iRandom == 1)
        {
            tf.localRotation = Quaternion.Euler(tf.localRotation.x, tf.localRotation.y, 180f);
            f_Rotate = 270f;
        }
        else
        {
            tf.localRotation = Quaternion.Euler(tf.localRotation.x, tf.localRotation.y, -180f);
            f_Rotate = -270f;
        }
    }
}
