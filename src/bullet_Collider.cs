/*
 * Switches off an enemy bullet when it leaves the camera box or hits the player, and spawns a
 * small effect on a hit. PlayerCollider applies the damage, reading the bullet's power.
 */
using UnityEngine;

public class bullet_Collider : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_ME_PLAYER))
        {
            gameObject.SetActive(false);
            AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(.5f, .5f, 1));
        }
    }

}
