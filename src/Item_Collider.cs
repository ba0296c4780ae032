using UnityEngine;

public class Item_Collider : MonoBehaviour
{
    /// <summary>
    /// Only hides the pickup; PlayerCollider applies the effect.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            Debug.Log("Player");
            gameObject.SetActive(false);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("MainCamera"))
        {
            gameObject.SetActive(false);
        }
    }

}
