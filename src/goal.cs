/*
 * Handles goal celebrations and the on-screen touch controls. A goal detector sets scored, and
 * Update then runs goalAnim. It shows this renderer, pauses the clock through time.wait, and after
 * two seconds tells the player, enemy and ball to reset. Each frame it also maps every touch to
 * the collider under it and forwards tagged buttons to the player's movement and boot.
 */
using UnityEngine;
using System.Collections;

public class goal : MonoBehaviour {
	Renderer rend;

	public static bool scored;

	bool touching;

	public GameObject player;
	playerControl control;
	shoot foot;

	void Start () {
		rend = GetComponent<Renderer>();
		rend.enabled = false;
		scored = false;
		control = player.GetComponent<playerControl>();
		// The kick button drives the shoot script on the player's bootContainer1 child.
		foot = player.transform.FindChild("bootContainer1").GetComponent<shoot>();
	}

	void Update () {
		// scored stays true for two seconds; the banner shows while goalAnim runs, so only one
		// starts.
		if(scored && !rend.enabled){
			StartCoroutine(goalAnim());
		}

		for(int i = 0 ; i < Input.touchCount ; i++){
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			Collider2D coll = Physics2D.OverlapPoint(touchPos);

			// Buttons act only on Stationary touches; a touch that has just begun or is moving
			// triggers nothing until it rests.
			if(Input.GetTouch(i).phase == TouchPhase.Stationary){
				if(coll){
					if(coll.transform.gameObject.CompareTag("s")){
						foot.shootball();
					} else if(Input.touchCount == 1){
						// A lone finger held off the shoot button releases the kick; with more
						// fingers down another one may be holding it.
						foot.unshootball();
					}

					if(coll.transform.gameObject.CompareTag("l")){
						control.onLeftArrow();
					}
					
					if(coll.transform.gameObject.CompareTag("r")){ 
						control.onRightArrow();
					}
					
					if(coll.transform.gameObject.CompareTag("u")){
						control.onUpArrow();
					}
				} 
			}	
			if(Input.GetTouch(i).phase == TouchPhase.Ended){
				
				if(coll){
					if(coll.transform.gameObject.CompareTag("s")){
						foot.unshootball();
					}
					if(coll.transform.gameObject.CompareTag("u")){
						control.onJumpBtnUp();
					}
				}
				// Releasing either arrow stops horizontal movement.
				if(coll && (coll.transform.gameObject.CompareTag("r") || coll.transform.gameObject.CompareTag("l"))){
					control.onMoveBtnUp();
				}
			}
		}
	}

	IEnumerator goalAnim(){
		time.wait = true;
		rend.enabled = true;
		yield return new WaitForSeconds(2);
		// ball.resetPos clears time.wait once the ball has been placed again.
		playerControl.goal = true;
		enemy.goal = true;
		ball.goal = true;
		scored = false;
		rend.enabled = false;
	}
}
