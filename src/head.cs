/*
 * Controls the player's head. Start shows the chosen team's face, and hit starts the header1
 * animation. While header is set, a ball entering the trigger is stopped and knocked right and
 * slightly down.
 */
using UnityEngine;

public class head : MonoBehaviour {

	GameObject globals;
	Animator anim;
	public Rigidbody2D ballRB;
	bool header;
	bool hitAllowed;

	void Start () {
		header = false;
		hitAllowed = true;
		anim = GetComponent<Animator>();
		globals = GameObject.Find("GLOBAL");
		GetTeam teams = (GetTeam)globals.GetComponent(typeof(GetTeam));

		if(PlayerPrefs.GetString("mode") == "com"){
			GetComponent<SpriteRenderer>().sprite = teams.getFace(PlayerPrefs.GetInt("team1").ToString());	
		} else {
			GetComponent<SpriteRenderer>().sprite = teams.getFace(PlayerPrefs.GetInt("team").ToString());
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.CompareTag("ball") && header){
			ballRB.velocity = Vector2.zero;
			ballRB.AddForce(new Vector2(5,-0.2f));
		}
	}

	public void hit(){
		// hitAllowed blocks a new header until allowHit runs, even after endHit has cleared
		// header.
		if(!header && hitAllowed){
			header = true;
			hitAllowed = false;
			anim.Play("header1");
		}
	}
	
	/// <summary>
	/// Animation events of header1: endHit ends the header and allowHit re-arms it.
	/// </summary>
	public void endHit(){
		header = false;
		
	}

	public void allowHit(){
		hitAllowed = true;
	}
}
