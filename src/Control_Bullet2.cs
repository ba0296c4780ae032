using UnityEngine;

public class Control_Bullet2 : MonoBehaviour
{
    public Vector3 dir;
    float speedX;
    int idLevel;
    Rigidbody2D rg;
    Transform tf;
    int iRandom;
    // Start is called before the first frame update
    void Start()
    {
        idLevel = DataGame.instance.get_idMission();
        speedX = transform.GetComponent<infomation_Bullet>().f_Speed;
        // Bullet speed goes up by 2 per mission id. For example, 5 on mission 2 gives 9.
        speedX = speedX + idLevel * 2;
        rg = GetComponent<Rigidbody2D>();
        tf = transform;
    }

    // Update is called once per frame
    void Update()
    {
        fly_followDirection();
    }


    void fly_followDirection()
    {
        // Z is zeroed so normalizing keeps the bullet in the 2D plane at full planar speed.
        dir.z = 0;
        tf.position += dir.normalized * Time.deltaTime * speedX;
    }

}
