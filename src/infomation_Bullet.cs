/*
 * Holds a bullet's power, set by the aircraft that fires it, and its speed, which Control_Bullet2
 * reads as an int.
 */
using UnityEngine;

public class infomation_Bullet : MonoBehaviour
{
    public int i_Power;
    public int f_Speed;
}
