using UnityEngine;

public class Laser : MonoBehaviour
{
    /// <summary>
    /// Set from the player's power in PlayerController.SetData.
    /// </summary>
    public int power;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
