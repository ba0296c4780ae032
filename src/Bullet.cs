using UnityEngine;

/// <summary>
/// The player's bullet: flies right at f_Speed while play is on and hides itself when it leaves
/// the camera box, so the pool can hand it out again.
/// </summary>
public class Bullet : MonoBehaviour
{
    public int power;// Damage dealt on a hit, set by whoever fires it
    public float f_Speed = 15f;

    // Update is called once per frame
    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }
        transform.position += Vector3.right * f_Speed * Time.deltaTime;
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            gameObject.SetActive(false);
        }
    }
}
