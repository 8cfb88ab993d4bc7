/*
 * Copies the static show flag, which other scripts set, into the animator's "show" bool every
 * frame.
 */
using UnityEngine;

public class settingsPanel : MonoBehaviour {

	Animator anim;
	public static bool show;

	void Start () {
		anim = GetComponent<Animator>();
		show = false;
	}

	void Update () {
		anim.SetBool("show",show);
	}

}
