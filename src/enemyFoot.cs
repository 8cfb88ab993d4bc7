/*
 * Sets the static shootIt flag whenever the ball is below a point 0.5 above this foot and less
 * than 2 units to its left. ball checks this flag before kicking, and the flag is mirrored into
 * the animator's "shooting" bool.
 */
using UnityEngine;

public class enemyFoot : MonoBehaviour {

	public static bool shootIt;
	Animator anim;

	void Start () {
		Physics2D.IgnoreLayerCollision (10, 11); 
		shootIt = false;
		anim = GetComponent<Animator>();
	}

	void Update () {
		if(ball.ballPos.y < transform.position.y + 0.5f){
			if(ball.ballPos.x - transform.position.x > -2f){
				if(ball.ballPos.x - transform.position.x < 0f){
					shootIt = true;
				} else {
					shootIt = false;
				}
			} else {
				shootIt = false;
			}
		} else {
			shootIt = false;
		}
		

		if(shootIt){
			anim.SetBool("shooting",true);
		}
		if(!shootIt){
			anim.SetBool("shooting",false);
		}
	}
}
