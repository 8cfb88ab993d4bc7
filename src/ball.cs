/*
 * Sets the ball's kick strengths from team classes and returns it to kickoff after goals. Start
 * maps the opponent and player team numbers to classes 1–4 and stores both for enemy and
 * playerControl to read. Boot collisions add diagonal force, Update publishes the position through
 * ballPos, and goal, set by goal.goalAnim, triggers resetPos.
 */
using UnityEngine;
using System.Collections;

public class ball : MonoBehaviour {
	float enemyShootPower,playerShootPower;
	public static Vector2 ballPos;
	public static bool goal;
	public static bool mine;
	/// <summary>
	/// Team numbers per class; a number in none of these lists falls to the default class 3, so
	/// class3 is never consulted.
	/// </summary>
	int[] class1 = new int[] {9,16,25};
	int[] class2 = new int[] {1,2,10,15,17,26};
	int[] class3 = new int[] {3,8,7,11,14,18,19,23,24,27,29,30,31,32};
	int[] class4 = new int[] {4,6,5,12,13,20,22,21,28};

	float r;

	Rigidbody2D rb;

	void Start () {
		r = 0;
		mine = true;
		rb = GetComponent<Rigidbody2D>();

		int enemyClass = 3;
		int enemy = PlayerPrefs.GetInt("opponent");
		if(existsIn(class1,enemy)){
			enemyClass = 1;
		} else if(existsIn(class2,enemy)){
			enemyClass = 2;
		} else if(existsIn(class4,enemy)){
			enemyClass = 4;
		}
		PlayerPrefs.SetInt("enemyClass",enemyClass);

		int pl = 0;
		if(PlayerPrefs.GetString("mode").Equals("com")){
			pl = PlayerPrefs.GetInt("team1");
		} else {
			pl = PlayerPrefs.GetInt("team");
		}
		int playerClass = 3;
		if(existsIn(class1,pl)){
			playerClass = 1;
		} else if(existsIn(class2,pl)){
			playerClass = 2;
		} else if(existsIn(class4,pl)){
			playerClass = 4;
		}
		PlayerPrefs.SetInt("playerClass",playerClass);

		// Enemy powers are negative, so Vector2.one times the power pushes the ball toward
		// negative x and y; class 1 kicks hardest.
		if(enemyClass == 1){
			enemyShootPower = -2.2f;
		} else if(enemyClass == 2){
			enemyShootPower = -2f;
		} else if(enemyClass == 3){
			enemyShootPower = -1.6f;
		} else if(enemyClass == 4){
			enemyShootPower = -1.2f;
		}

		if(playerClass == 1){
			playerShootPower = 2.2f;
		} else if(playerClass == 2){
			playerShootPower = 2f;
		} else if(playerClass == 3){
			playerShootPower = 1.6f;
		} else if(playerClass == 4){
			playerShootPower = 1.2f;
		}

	}

	void Update () {
		ballPos = transform.position;
		if(goal){
			StartCoroutine(resetPos());
		}
	}

	void OnCollisionEnter2D (Collision2D col){

		if((col.gameObject.CompareTag("boot")) && shoot.shooting){
			rb.AddForce(Vector2.one * playerShootPower);
		}
		if((col.gameObject.CompareTag("bootEnemy")) && enemyFoot.shootIt){
			rb.AddForce(Vector2.one * enemyShootPower);
		}
	}

	IEnumerator resetPos(){
		rb.velocity = Vector2.zero;
		rb.angularVelocity = 0f;
		// mine chooses the kickoff side: true puts the ball near x -2 and false near x 2, shifted
		// by r. Rgoaldetec clears mine when the player scores.
		if(mine)transform.position = new Vector3(-2 + r,0,-1.1f);
		if(!mine)transform.position = new Vector3(2 + r,0,-1.1f);
		yield return new WaitForSeconds(2);
		goal = false;
		time.wait = false;
		// The integer Random.Range excludes its top, giving -7..7, so r lies in -0.7..0.7; for
		// example, 5 gives 0.5, and the next reset on the left lands at x -1.5.
		r = Random.Range(-7,8) / 10f;
	}

	bool existsIn (int[] a, int v){
		for(int i = 0 ; i < a.Length ; i++){
			if(v == a[i])
				return true;
		}
		return false;
	}
}
