/*
 * Handles what happens when the player's aircraft touches things. Pickups are matched by object
 * name and either start or refresh a timed power-up or give an instant reward. Enemy bullets cost
 * HP, and enemy bodies cost a heart. When a heart is lost, the current plane child is hidden, an
 * effect is spawned and item effects are reset; PlayerAwake then brings the plane back after one
 * second with five seconds of flashing invulnerability. Game state comes from HandleUIGame, and
 * the guard and invulnerability flags live on PlayerController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerCollider : MonoBehaviour
{
    private GameObject colliderObject;
    public ShotBullet shotBullet;
    public PlayerController playerController;
    public GameObject laser;
    public Text numRocket;
    Transform plane;
    SpriteRenderer planeSprite;
    /// <summary>
    /// Duration in seconds of each timed pickup effect.
    /// </summary>
    float timeLimit = 5f;
    /// <summary>
    /// Alpha offset for the flashing effect. Its sign flips each frame, so the alpha alternates
    /// between 0.5 and 1.0.
    /// </summary>
    float colorAlpha = 0.25f;
    Coroutine autoShotCoroutine;
    Coroutine selectPlaneSPItem;
    Coroutine selectDoublePowerItem;
    Coroutine selectGuardItem;
    Coroutine selectLaserItem;

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Item names come from DataGame.get_ItemName through HandleItem, so the cases use the same
        // DataGame names.
        switch (col.gameObject.name)
        {
            case DataGame.ITEM1_DOUBLEBULLET:
                // Stopping the running coroutine first makes a second pickup restart the 5 second
                // timer. Otherwise the first coroutine would end the effect early.
                if (selectDoublePowerItem != null)
                {
                    StopCoroutine(selectDoublePowerItem);
                }
                selectDoublePowerItem = StartCoroutine(SelectDoublePowerItem());
                break;
            case DataGame.ITEM4_PROTECTSHIELD:
                if (selectGuardItem != null)
                {
                    StopCoroutine(selectGuardItem);
                }
                selectGuardItem = StartCoroutine(SelectGuardItem());
                break;
            case DataGame.ITEM3_LASERWEAPON:
                if (selectLaserItem != null)
                {
                    StopCoroutine(selectLaserItem);
                }
                shotBullet.HideLaser();
                selectLaserItem = StartCoroutine(SelectLaserItem());
                break;
            case DataGame.ITEM0_BADGES:
                SelectMedalItem();
                break;
            case DataGame.ITEM6_TEAMMATE:
                if (selectPlaneSPItem != null)
                {
                    StopCoroutine(selectPlaneSPItem);
                }
                selectPlaneSPItem = StartCoroutine(SelectPlaneSPItem());
                break;
            case DataGame.ITEM5_SOCKET:
                SelectRocketItem();
                break;
            case DataGame.ITEM2_HP:
                SelectHPBox();
                break;
        }
        // Enemy bullets only do damage while the level is not won.
        switch (col.gameObject.tag)
        {
            case Constrains.TAG_BULLET:
                if (!HandleUIGame.instance.isWin)
                {
                    CollideBullet(col.gameObject.GetComponent<infomation_Bullet>().i_Power);
                }
                break;
        }
    }
    public void OnCollisionEnter2D(Collision2D col)
    {
        switch (col.gameObject.tag)
        {
            case Constrains.TAG_ENEMY:
                if (!HandleUIGame.instance.isWin)
                {
                    CollideEnemy();
                }
                break;
        }
    }
    void Start()
    {
        ShowNumRocket();
    }
    private void Update()
    {
        if (playerController.isDeathless)
        {
            DeathlessEffect();
        }
    }

    public void CollideEnemy()
    {
        if (playerController.isDeathless)
        {
            return ;
        }
        // The guard absorbs one enemy collision and is removed instead of a heart being lost.
        if (playerController.isGuard)
        {
            playerController.ShowGuard(false);
            return;
        }

        HandleUIGame.instance.load_heart();
        // The selected plane is the child at index get_IDPlayer() + 2, so player 0 uses child 2.
        plane = transform.GetChild((DataGame.instance.get_IDPlayer() + 2));
        plane.gameObject.SetActive(false);

        AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(2f, 2f, 1));
        // On final death the plane stays hidden and PlayerAwake is not started.
        if (HandleUIGame.instance.isDie)
        {
            return;
        }

        resetItemEffect();
        StartCoroutine(PlayerAwake());
    }

    public void CollideBullet(int power)
    {
        if (playerController.isDeathless)
        {
            return;
        }

        // With the guard up, damage is cut to a fifth using integer division: power 12 becomes 2,
        // and any power below 5 becomes 0.
        int divisor = 1;
        if (playerController.isGuard)
        {
            divisor = 5;
        }
        
        HandleUIGame.instance.load_HP(power / divisor);
        if (HandleUIGame.instance.isDie)
        {
            plane = transform.GetChild((DataGame.instance.get_IDPlayer() + 2));
            plane.gameObject.SetActive(false);
            AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(2f, 2f, 1));
            return;
        }

        // When the hit costs a heart, the plane goes through the same hide-and-respawn as after an
        // enemy collision. PlayerAwake clears isSubHeart at the end.
        if(HandleUIGame.instance.isSubHeart)
        {
            plane = transform.GetChild((DataGame.instance.get_IDPlayer() + 2));
            plane.gameObject.SetActive(false);
            resetItemEffect();

            AnimControl.Instance.SpawnEffect(1, transform.position, new Vector3(2f, 2f, 1));
            StartCoroutine(PlayerAwake());
            return;
        }
    }

    public void SelectHPBox()
    {
        // Passes -50 to the same load_HP call that bullet damage uses, which is the opposite sign
        // of damage.
        HandleUIGame.instance.load_HP(-50);
    }



    IEnumerator SelectAutoShotItem()
    {
        shotBullet.isAutoShot = true;
        yield return new WaitForSeconds(timeLimit);
        shotBullet.isAutoShot = false;
    }

    IEnumerator SelectDoublePowerItem()
    {
        shotBullet.currentBulletType = 1;
        yield return new WaitForSeconds(timeLimit);
        shotBullet.currentBulletType = 0;
    }

    IEnumerator SelectGuardItem()
    {
        // Child 1 of the player controller is the visible shield and is kept in step with isGuard.
        playerController.transform.GetChild(1).gameObject.SetActive(true);
        playerController.isGuard = true;
        yield return new WaitForSeconds(timeLimit);
        playerController.isGuard = false;
        playerController.transform.GetChild(1).gameObject.SetActive(false);
    }

    IEnumerator SelectLaserItem()
    {
        laser.SetActive(true);
        shotBullet.currentBulletType = 2;
        yield return new WaitForSeconds(timeLimit);
        Debug.Log("start hide");
        shotBullet.currentBulletType = 0;
        shotBullet.HideLaser();
    }

    public void SelectMedalItem()
    {
        HandleUIGame.instance.load_Medal();
    }

    IEnumerator SelectPlaneSPItem()
    {
        playerController.ShowPlaneSupport(true);
        yield return new WaitForSeconds(timeLimit);
        playerController.ShowPlaneSupport(false);
    }

    public void SelectRocketItem()
    {
        DataGame.instance.AddRocket();
        ShowNumRocket();
    }

    public void ShowNumRocket()
    {
        // Copies DataGame's rocket count into the UI text. It is called at Start and after each
        // rocket pickup.
        numRocket.text = DataGame.instance.GetNumRocket().ToString();
    }
    IEnumerator PlayerAwake()
    {
        yield return new WaitForSeconds(1f);
        plane.gameObject.SetActive(true);
        // isDeathless is set after planeSprite so that the flashing in Update has a sprite to
        // change.
        planeSprite = plane.GetComponent<SpriteRenderer>();
        playerController.isDeathless = true;
        // While isDeathless is true, CollideEnemy and CollideBullet return at once. This gives
        // five seconds of invulnerability after the one second respawn delay.
        yield return new WaitForSeconds(5f);
        playerController.isDeathless = false;
        // Full opacity is restored because the flashing may have stopped on a 0.5 alpha frame.
        planeSprite.color = new Color(1,1,1,1);
        HandleUIGame.instance.isSubHeart = false;
    }

    public void DeathlessEffect()
    {
        colorAlpha = -colorAlpha;
        planeSprite.color = new Color(1, 1, 1, 0.75f + colorAlpha);
    }

    /// <summary>
    /// Turns off the guard, the bullet type, the laser and the support planes together. It is
    /// called whenever the player loses a heart, so power-ups do not carry over the respawn.
    /// </summary>
    void resetItemEffect()
    {
        playerController.isGuard = false;
        playerController.transform.GetChild(1).gameObject.SetActive(false);
        shotBullet.currentBulletType = 0;
        shotBullet.HideLaser();
        playerController.ShowPlaneSupport(false);
    }
}
