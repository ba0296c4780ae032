using UnityEngine;

/// <summary>
/// Scrolls left at f_Speed units per second while play is on.
/// </summary>
public class BackgroundMove : MonoBehaviour
{
    public float f_Speed;
    // Update is called once per frame
    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            return;
        }
        transform.position -= Vector3.right * f_Speed * Time.deltaTime;
    }
}
