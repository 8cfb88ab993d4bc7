/*
 * Sets the animator's "shooting" bool and the static shooting flag that ball checks before
 * applying the player's kick force.
 */
using UnityEngine;

public class shoot : MonoBehaviour {
	
	public static bool shooting;
	Animator anim;

	void Start () {
		Physics2D.IgnoreLayerCollision (8, 9); 

		anim = GetComponent<Animator>();
	}
	
	void Update () {
	}

	public void shootball(){
		anim.SetBool("shooting", true);
		shooting = true;
	}

	public void unshootball(){
		anim.SetBool("shooting", false);
		shooting = false;

	}
}
