/*
 * Holds the tag strings that the collision and pooling code compares with CompareTag or assigns to
 * spawned objects; the item tags name the pickups.
 */
using UnityEngine;

public class Constrains{
	public const string TAG_ME_PLAYER = "Player";
	public const string TAG_ENEMY = "Enemy";
    public const string TAG_BULLETPLAYER = "bulletPlayer";
    public const string TAG_BULLETLASER = "bulletLaser";
    public const string TAG_BULLET = "Bullet";

    public const string TAG_AUTOSHOT_ITEM = "AutoShot";
    public const string TAG_ROCKET_ITEM = "Rocket";
    public const string TAG_PLANESP_ITEM = "PlaneSP";
    public const string TAG_MEDAL_ITEM = "Medal";
    public const string TAG_DOUBLEPOWER_ITEM = "DoublePower";
    public const string TAG_GUARD_ITEM = "Guard";
    public const string TAG_LASER_ITEM = "Laser";

    /// <summary>
    /// Camera-box checks match whichever object carries Unity's MainCamera tag.
    /// </summary>
    public const string TAG_CAMERA_BOX = "MainCamera";
}
