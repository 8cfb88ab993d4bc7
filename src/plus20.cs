/*
 * add20 plays its animation and sets the shared time.sec to 20, replacing the old value rather
 * than adding to it.
 */
using UnityEngine;

public class plus20 : MonoBehaviour {

    private Animator anim;


	// Use this for initialization
	void Start () {

        anim = GetComponent<Animator>();
    }
	

    public void add20()
    {
        anim.Play("plus20-nor");
        time.sec = 20;
    }
}
