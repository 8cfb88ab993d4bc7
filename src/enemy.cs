/*
 * Drives the computer opponent. Start sets speed and jump force from its class and the player's
 * cup count. Update chases the ball's x position and jumps when the ball is close. When
 * goal.goalAnim sets goal, resetPos moves it back to its start spot once per goal.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour {
	float speed ;
	float direction;
	float jumpHeight;
	bool jumped;
	public static int score;
	public static bool goal;
	bool resetting;

	Rigidbody2D rb;
	AudioSource sound;

	float xdif;
	
	void Start () {
		// More cups raise both values. For example, 30 cups gives 0.4, so class 2 runs at 3.4 and
		// jumps with 240 force.
		int cups = PlayerPrefs.GetInt("cups");
		float globalSpeedPlus = 0f;
		if (cups < 5) globalSpeedPlus = 0f;
		else if (cups < 20) globalSpeedPlus = 0.2f;
		else if (cups < 50) globalSpeedPlus = 0.4f;
		else if (cups < 100) globalSpeedPlus = 0.6f;
		else if (cups < 200) globalSpeedPlus = 0.8f;
		else globalSpeedPlus = 1f;

		// Reads the class that ball.Start stores; a class outside 1–4 leaves speed and jumpHeight
		// at 0.
		int enemyClass = PlayerPrefs.GetInt("enemyClass");
		if(enemyClass == 1){
			speed = 3.5f + globalSpeedPlus;
			jumpHeight = 250 + globalSpeedPlus * 100;
		} else if(enemyClass == 2){
			speed = 3f + globalSpeedPlus;
			jumpHeight = 200 + globalSpeedPlus * 100;
		} else if(enemyClass == 3){
			speed = 2.5f + globalSpeedPlus;
			jumpHeight = 150 + globalSpeedPlus * 100;
		} else if(enemyClass == 4){
			speed = 2f + globalSpeedPlus;
			jumpHeight = 100 + globalSpeedPlus * 100;
		}
		
		score = 0;
		Physics2D.IgnoreLayerCollision (10, 11); 
		
		rb = GetComponent<Rigidbody2D>();
		sound = GetComponent<AudioSource>();
	}

	void Update () {
		if(goal){
			if(!resetting) StartCoroutine(resetPos());
		} else {
			
			//On Idle
			xdif = ball.ballPos.x - transform.position.x;
			// Aims 0.4 to the right of the ball and stops inside a 0.1 dead zone. With the ball at
			// x 1 and the enemy at x 2, the offset is -0.6, so it runs left at full speed.
			direction = Mathf.Sign(xdif + 0.4f);
			if(direction * (xdif+0.4f) > 0.1f){
				rb.velocity = new Vector2(speed * direction, rb.velocity.y);
			} else {
				rb.velocity = new Vector2(0f,rb.velocity.y);
			}
			
			//Jump Detection
			if(!jumped){
				
				//When Facing Right
				if((ball.ballPos.y < transform.position.y) && (xdif > 0f) && (xdif < 1f)){
					// Jumps when the ball is lower and up to 1 unit to the right, or higher and up
					// to 1 unit to the left; at most one jump force is added per frame.
					rb.AddForce(new Vector2(0,jumpHeight));
					jumped = true;
				}	
				
				////When Facing Left
				if(!jumped){
					if((ball.ballPos.y > transform.position.y) && (xdif > -1f) && (xdif < 0f)){
						rb.AddForce(new Vector2(0,jumpHeight));
						jumped = true;
					}
				}	
				
				
			}
		}
	}

	void OnCollisionEnter2D (Collision2D collision) {
        if (collision.gameObject.CompareTag("g"))
        {
            // Landing on a "g"-tagged collider re-arms jumping.
            jumped = false;
        }
    }

	

	IEnumerator resetPos(){
		// Respawn on the right and stand still there; runs once a goal, playing the sound once.
		resetting = true;
		rb.MovePosition(new Vector2(4f,-1.9f));
		rb.velocity = Vector2.zero;
		sound.Play();
		yield return new WaitForSeconds(2);
		goal = false;
		resetting = false;
	}
}
