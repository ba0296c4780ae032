using UnityEngine;

/// <summary>
/// Per-plane stats read by the collider, shooter and movement scripts.
/// </summary>
public class infomation_AirCraft : MonoBehaviour
{
    [SerializeField]
    public int i_Power;//Dame của máy bay

    public int i_Energy;//Số phát đạn làm cho máy bay này nổ


    public float f_Speed;//Tốc độ máy bay

}
