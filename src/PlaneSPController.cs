using UnityEngine;

/// <summary>
/// On a player plane sprite: while isShot and play is on, its two support planes (children 0 and
/// 1) each fire a player bullet of this power every f_TimeToShoot seconds.
/// </summary>
public class PlaneSPController : MonoBehaviour
{
    public int power;
    public bool isShot;
    public float f_TimeToShoot = 0.3f;

    private float f_TimeCount;// Counts down to the next shot

    // Update is called once per frame
    void Update()
    {
        if (!isShot || !DataGame.instance.isPlay)
        {
            return;
        }
        f_TimeCount -= Time.deltaTime;
        if (f_TimeCount <= 0)
        {
            f_TimeCount = f_TimeToShoot;
            shot(transform.GetChild(0));
            shot(transform.GetChild(1));
        }
    }

    private void shot(Transform tf_Support)
    {
        GameObject obj = object_pooling.instance.instance_BulletPlayer(tf_Support.position, Quaternion.identity);
        obj.GetComponent<Bullet>().power = power;
    }
}
