/*
 * Lets the player pick joystick or touch input. The buttons swap which control object is visible
 * and stage the choice in idClick. Only onClick_btnAccept writes it to DataGame.idControl, which
 * is held in memory only.
 */
using UnityEngine;

public class HandlePanelControl : MonoBehaviour {
    public GameObject objJoystick;
    public GameObject objTouch;
    private int idClick;
	// Use this for initialization
	void Start () {
        idClick = DataGame.instance.idControl;
        // Any value other than 0 shows touch.
        if (idClick == 0)
            setActiveJoystick();
        else
        {
            setActiveTouch();
        }
	}
    public void onClick_btnJoystick()
    {
        setActiveJoystick();
        idClick = 0;
    }
    public void onClick_btnTouch()
    {
        setActiveTouch();
        idClick = 1;
    }
    public void onClick_btnAccept()
    {
        DataGame.instance.idControl = idClick;
    }

    void setActiveJoystick()
    {
        objJoystick.SetActive(true);
        objTouch.SetActive(false);
    }    
    void setActiveTouch()
    {
        objTouch.SetActive(true);
        objJoystick.SetActive(false);
    }    
}
