/*
 * Randomly shows or hides each child of a background tile, once at Start and again whenever
 * HandleBackground moves the tile to the end of the strip.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomMap : MonoBehaviour
{
    private List<GameObject> list_Object = new List<GameObject>();//Chứa object quảng lý

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            list_Object.Add(transform.GetChild(i).gameObject);
        }
        random_map();
    }

    public void random_map()
    {
        foreach (GameObject o in list_Object)
        {
            // The integer form of Random.Range excludes its upper bound, so this gives only 0 or
            // 1; each child has even odds of showing, and default is never reached.
            switch (Random.Range(0, 2))
            {
                case 0:
                    o.SetActive(true);
                    break;
                case 1:
                    o.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }
}
