/*
 * Moves the human player from touch input forwarded by goal. The arrows set horizontal velocity,
 * and the up button jumps on the ground or heads the ball in the air. Speed and jump strength come
 * from the class that ball stores, and goal makes resetPos return the player to the start spot.
 */
using UnityEngine;
using System.Collections;

public class playerControl : MonoBehaviour {
	float jumpForce;
	float speed;
	public static int score;
	public static bool goal;
	public head playerHead;

	bool falling;
	bool canHead;
	
	Rigidbody2D rb;
	public GameObject btn;
	
	SpriteRenderer sr;
	public Sprite jumpSprite;
	public Sprite headerSprite;

	void Start () {
		rb = GetComponent<Rigidbody2D>();
		sr = btn.GetComponent<SpriteRenderer>();
		int playerClass = PlayerPrefs.GetInt("playerClass");
		if(playerClass == 1){
			jumpForce = 4.3f;
			speed = 4.3f;
		} else if(playerClass == 2){
			jumpForce = 4f;
			speed = 4f;
		} else if(playerClass == 3){
			jumpForce = 3.7f;
			speed = 3.7f;
		} else if(playerClass == 4){
			jumpForce = 3.5f;
			speed = 3.5f;
		}

		falling = false;
		canHead = false;

		score = 0;

		Physics2D.IgnoreLayerCollision (8, 9); 
	}

	void Update () {
		if(goal){
			StartCoroutine(resetPos());
		}
		// Being above y -1.5 marks the player as airborne; touching a "g" collider clears the mark
		// again.
		if(transform.localPosition.y > -1.5f && ! falling){
			falling = true;
		}
	}

	void OnCollisionStay2D(Collision2D collision)	{
		if (collision.gameObject.CompareTag("g"))
		{
			falling = false;
		}
	}

	void OnCollisionEnter2D(Collision2D collision)	{
		if (collision.gameObject.CompareTag("g"))
		{
			sr.sprite = jumpSprite;
		}
	}

	public void onLeftArrow() {
		rb.velocity = new Vector2( -speed, rb.velocity.y);
	}

	public void onRightArrow() {
		rb.velocity = new Vector2( speed, rb.velocity.y);
	}

	public void onUpArrow() {
		// canHead is set only by onJumpBtnUp and cleared after every press, so releasing the jump
		// button and pressing again in the air gives exactly one header.
		if(!falling){
			rb.velocity = new Vector2(rb.velocity.x, jumpForce);
		} else if(canHead){
			playerHead.hit();
		}

		canHead = false;
	}

	public void onJumpBtnUp(){
		falling = true;
		canHead = true;
		sr.sprite = headerSprite;
	}

	public void onMoveBtnUp(){
		rb.velocity = new Vector2(0,rb.velocity.y);
	}

	IEnumerator resetPos(){
		rb.MovePosition(new Vector2(-4f,-2f));
		yield return new WaitForSeconds(2);
		goal = false;
	}
}
