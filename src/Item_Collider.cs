/*
 * Deactivates a pickup when the player touches it or when it leaves the camera box, so each item
 * is collected at most once.
 */
using UnityEngine;

public class Item_Collider : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_ME_PLAYER))
        {
            Debug.Log("Player");
            gameObject.SetActive(false);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag(Constrains.TAG_CAMERA_BOX))
        {
            gameObject.SetActive(false);
        }
    }

}
