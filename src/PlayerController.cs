/*
 * Moves the player's plane by joystick or by touch, chosen by DataGame.instance.idControl (0 means
 * joystick). Before play starts, Update only waits for a tap, which starts play unless the game is
 * paused; after that, Fly runs each frame. The joystick writes a direction through the IMove.move
 * callback, and JoyStickControl moves the plane by it; touch mode moves the plane toward the
 * pointer. Both modes keep the plane inside the camera view. The class also holds the guard and
 * support-plane switches and the stat setter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Test;

public class PlayerController : Plane, IMove
{
    public ShotBullet shotBullet;
    public Laser laser;
    public JoyStick moveControl;
    private Vector3 direction;
    public bool isGuard;
    public bool isDeathless;
    public bool isOutScreen;

    void Start()
    {
        if (DataGame.instance.idControl == 0)
        {
            moveControl.gameObject.SetActive(true);
        }
        else
        {
            moveControl.gameObject.SetActive(false);
        }
        // The joystick sends its stick direction to this object through move.
        moveControl.move = this;
        DataGame.instance.isPauseGame = false;
    }

    void Update()
    {
        if (!DataGame.instance.isPlay)
        {
            if (Input.GetMouseButtonDown(0) && !DataGame.instance.isPauseGame)
            {
                // The method returns on this frame, so movement starts from the next frame.
                DataGame.instance.isPlay = true;
            }
            return;
        }
        Fly();
    }

    /// <summary>
    /// direction is a stick vector of length 0 to 1 from JoyStick. It is kept until the next call.
    /// </summary>
    public void move(Vector2 direction)
    {
        this.direction = new Vector3(direction.x, direction.y, 0);
    }

    public override void Fly()
    {
        if (DataGame.instance.idControl == 0)
        {
            JoyStickControl();
        }
        else
        {
            TouchControl();
        }
    }

    public void SetData(int energy, int power, float speed)
    {
        this.Energy = energy;
        this.Damage = power;
        this.Speed = speed;
        shotBullet.powerDefault = power;
        laser.power = power;
        // Speed is truncated to an int for saving, so 4.7 is stored as 4.
        DataGame.instance.save_Index(energy, power, (int)speed);
    }

    public void ShowPlaneSupport(bool isShow)
    {
        // The support planes are children 0 and 1 of the active plane. They are shown and hidden
        // together with its isShot flag.
        Transform tfPlane = transform.GetChild(DataGame.instance.get_IDPlayer() + 2);
        PlaneSPController planeSP = tfPlane.GetComponent<PlaneSPController>();
        planeSP.isShot = isShow ;
        tfPlane.GetChild(0).gameObject.SetActive(isShow);
        tfPlane.GetChild(1).gameObject.SetActive(isShow);
    }

    public void ShowGuard(bool isShow)
    {
        transform.GetChild(1).gameObject.SetActive(isShow);
        isGuard = isShow;
    }

    public void TouchControl()
    {
        if (Input.GetMouseButton(0))
        {
            // Any touch over a UI element cancels movement for this frame, so pressing buttons
            // does not drag the plane.
            foreach (var touch in Input.touches)
            {
                if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                    return;
            }
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchPos.z = transform.position.z;

            touchPos = CheckPostMove(touchPos);

            // MoveTowards caps each frame's step at speed * deltaTime, so the plane glides toward
            // the finger without overshooting.
            transform.position = Vector3.MoveTowards(transform.position, touchPos, speed * Time.deltaTime);
        }
        else
        {
            return;
        }

    }

    Vector3 CheckPostMove(Vector3 pos)
    {
        // Clamps a target to the view rectangle. With orthographicSize 5 and aspect 0.5, x is kept
        // in -2.5 to 2.5 and y in -5 to 5.
        float height = Camera.main.orthographicSize;
        // The view's left edge; -left is the right edge. This assumes the camera is centred at the
        // origin.
        float left = -Camera.main.orthographicSize * Camera.main.aspect;
        if (pos.x < left)
        {
            pos.x = left;
        }
        else if (pos.x > -left)
        {
            pos.x = -left;
        }
        if (pos.y < -height)
        {
            pos.y = -height;
        }
        else if (pos.y > height)
        {
            pos.y = height;
        }
        return pos;
    }

    /// <summary>
    /// Returns the step the plane is allowed to take: the requested step, trimmed so the plane ends
    /// inside the view. Example: at x 2.4 with the right edge at 2.5, a step of 0.3 becomes 0.1.
    /// </summary>
    public Vector3 CheckJoystickMove(Vector3 direction)
    {
        float height = Camera.main.orthographicSize;
        float left = -Camera.main.orthographicSize * Camera.main.aspect;
        Vector3 des = transform.position + direction;
        if (des.x < left)
        {
            des.x = left;
        }
        else if (des.x > -left)
        {
            des.x = -left;
        }
        if (des.y < -height)
        {
            des.y = -height;
        }
        else if (des.y > height)
        {
            
            des.y = height;
        }
        return (des - transform.position);
    }

    public void JoyStickControl()
    {
        // Translate works in local space by default, so this step matches the world axes only
        // while the plane is unrotated.
        transform.Translate(CheckJoystickMove(direction * speed * Time.deltaTime));
    }
}
