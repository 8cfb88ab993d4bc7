/*
 * A physics ball that gets a fixed push up and to the right when a boot touches it while
 * shoot.shooting is set.
 */
using UnityEngine;

public class DummyBall : MonoBehaviour {

	float enemyShootPower;
	Rigidbody2D rb;

	void Start () {
		rb = GetComponent<Rigidbody2D>();

	}
	
	void Update () {
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.CompareTag("boot")){
					if(shoot.shooting){
						rb.AddForce(new Vector2(4f, 1.2f));
					}
		}

	}

	void resetPos(){
		rb.velocity = Vector2.zero;
		rb.angularVelocity = 0;
		transform.position = new Vector2(-2f, 0);
	}
}
