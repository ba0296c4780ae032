/*
 * Sets the Animator's animOnDie integer on request, and can deactivate its own GameObject.
 */
using UnityEngine;

public class DeadEffect : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Cached in Awake so PlayAnim can be called during other scripts' Start.
        anim = GetComponent<Animator>();
	}
	
	void Start () {
	}

    void Update () {
        
	}

    private Animator anim;

    public void PlayAnim(int animValue)
    {
        anim.SetInteger("animOnDie", animValue);
    }

    public void HideEffect()
    {
        this.transform.gameObject.SetActive(false);
    }
}
