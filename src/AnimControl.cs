using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns explosion effects from its own pool; Instance is set in Awake for other scripts.
/// </summary>
public class AnimControl : MonoBehaviour
{
    public static AnimControl Instance;

    public GameObject obj_Effect;// Effect prefab, cloned when the pool has no free one

    private List<GameObject> pool;// Effects made so far, reused once hidden

    private void Awake()
    {
        Instance = this;
        pool = new List<GameObject>();
    }

    /// <summary>
    /// Reuses an inactive effect, else creates one, then places, scales and plays animation id.
    /// </summary>
    public void SpawnEffect(int id, Vector3 position, Vector3 scale)
    {
        GameObject effect = null;
        foreach (GameObject o in pool)
        {
            if (!o.activeInHierarchy)
            {
                effect = o;
                break;
            }
        }
        if (effect == null)
        {
            effect = Instantiate(obj_Effect, position, Quaternion.identity);
            pool.Add(effect);
        }
        effect.transform.position = position;
        effect.transform.localScale = scale;
        effect.SetActive(true);
        effect.GetComponent<DeadEffect>().PlayAnim(id);
    }
}
