using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; attaching it adds no firing logic.
/// </summary>
public class FireControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
