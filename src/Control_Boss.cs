/*
 * Moves a boss with its Rigidbody2D in a bouncing pattern. Start works out the speeds and the
 * turning limits once, so the camera, the player and the first child sprite must exist before it
 * runs. Each frame Update checks the boss against the player and the camera view, flips the sign
 * of the horizontal or vertical speed when a limit is crossed, and then move sets the velocity.
 */
using UnityEngine;
public class Control_Boss : MonoBehaviour
{
    private float f_SpeedX, f_SpeedY;
    private Rigidbody2D rg;
    Transform tf;
    int idLevel;
    float f_Top, f_Right;
    Transform tf_Camera;
    Transform tf_Player;
    bool isRight, isUp;
    float f_Size;
    // Start is called before the first frame update
    void Start()
    {
        isRight = false;
        isUp = false;
        tf = transform;
        rg = GetComponent<Rigidbody2D>();
        idLevel = DataGame.instance.get_idMission();
        f_SpeedX = transform.GetComponent<infomation_AirCraft>().f_Speed;
        // Speed rises with the mission id. A base speed of 2 on mission 3 gives 2 + 4.5 = 6.5
        // horizontally and 6.5 / 5 = 1.3 vertically.
        f_SpeedX = f_SpeedX + idLevel * 1.5f;
        f_SpeedY = f_SpeedX / 5;
        tf_Camera = Camera.main.transform;
        tf_Player = GameObject.FindGameObjectWithTag(Constrains.TAG_ME_PLAYER).transform;
        // The view's half-height minus half the sprite height, so the vertical bounce turns when
        // the sprite's edge reaches the view's edge.
        f_Top = Camera.main.orthographicSize - transform.GetChild(0).GetComponent<SpriteRenderer>().bounds.size.y / 2;
        // Half the view width plus half the sprite width, so the right-hand limit lies just past
        // the right edge of the view.
        f_Right = Camera.main.orthographicSize * Camera.main.aspect + transform.GetChild(0).GetComponent<SpriteRenderer>().bounds.size.x / 2;
        f_Size = transform.GetChild(0).GetComponent<SpriteRenderer>().bounds.size.x * 3 / 2;

    }

    // Update is called once per frame
    void Update()
    {
        // The flags let each flip happen once per crossing. Without them the speed would flip back
        // every frame while the boss stays past a limit.
        if (tf.position.x - f_Size <= tf_Player.position.x && !isRight)
        {
            isRight = true;
            f_SpeedX = -f_SpeedX;
        }

        if (tf.position.x >= tf_Camera.position.x + f_Right && isRight)
        {
            isRight = false;
            f_SpeedX = -f_SpeedX;
        }

        if (tf.position.y <= tf_Camera.position.y - f_Top && !isUp)
        {
            isUp = true;
            f_SpeedY = -f_SpeedY;
        }

        if (tf.position.y >= tf_Camera.position.y + f_Top && isUp)
        {
            isUp = false;
            f_SpeedY = -f_SpeedY;
        }

        move();
    }


    void move()
    {
        Debug.Log("speedXX");
        // The speeds are negated here, so a positive f_SpeedX moves the boss left until it comes
        // within f_Size of the player.
        rg.velocity = new Vector2(-f_SpeedX, -f_SpeedY);
    }
}
