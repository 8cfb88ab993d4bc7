/*
 * Drives the competition panel's animator from a static show flag that Start clears.
 */
using UnityEngine;

public class comPanel : MonoBehaviour {

	//Updated from parent settings buttons
	private Animator anim;
	public static bool show;

	void Start ()
    {
		anim = GetComponent<Animator> ();

		show = false;
	}

	void Update ()
    {
		anim.SetBool ("show", show);
	}
}
