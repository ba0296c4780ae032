using UnityEngine;

/// <summary>
/// The player's gun: while play is on and the screen is held, or isAutoShot is set, fires every
/// f_TimeToShoot seconds. currentBulletType 0 fires one bullet, 1 two side by side, 2 none (the
/// laser item shows the laser instead).
/// </summary>
public class ShotBullet : MonoBehaviour
{
    public int powerDefault;
    public bool isAutoShot;
    public int currentBulletType;
    public GameObject laser;
    public float f_TimeToShoot = 0.2f;

    private float f_TimeCount;// Counts down to the next shot

    // Update is called once per frame
    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }
        if (Input.GetMouseButton(0) || isAutoShot)
        {
            f_TimeCount -= Time.deltaTime;
            if (f_TimeCount <= 0)
            {
                f_TimeCount = f_TimeToShoot;
                create_Bullet();
            }
        }
    }

    private void create_Bullet()
    {
        switch (currentBulletType)
        {
            case 0:
                shot(transform.position);
                break;
            case 1:
                shot(transform.position + new Vector3(0f, 0.2f, 0f));
                shot(transform.position - new Vector3(0f, 0.2f, 0f));
                break;
        }
    }

    private void shot(Vector3 pos)
    {
        GameObject obj = object_pooling.instance.instance_BulletPlayer(pos, Quaternion.identity);
        obj.GetComponent<Bullet>().power = powerDefault;
    }

    public void HideLaser()
    {
        laser.SetActive(false);
    }
}
