/*
 * Runs the match clock. Start resets the scores, sets the length from "chosentime", hides objects
 * tagged "x" and schedules countDown every second. countDown holds while wait is set. At zero,
 * gameEnd either adds 20 seconds to a drawn late-stage competition match or ends the game: it sets
 * timeUp, stores both scores, reveals the hidden objects and shows the result after 2.3 s.
 */
using UnityEngine;
using System.Collections;

public class time : MonoBehaviour {
	float min;
	public static float sec = 0;
	public static bool timeUp;
	string seconds;
	GameObject resPanel;
	public SpriteRenderer scorePanelRendrer;
	public GameObject p20;
	GameObject[] disabledGO;

	public static bool wait;

	void Start () {
		PlayerPrefs.SetInt("playerScore",0);
		PlayerPrefs.SetInt("enemyScore",0);
		GLOBAL.teamScore = 0;
		GLOBAL.opponentScore = 0;

		timeUp = false;

		int r = PlayerPrefs.GetInt("ratio");
		if(r == 1){
			transform.localPosition = new Vector3(1.76f,1.035f,0f);
		}
		if(r == 2){
			transform.localPosition = new Vector3(1.76f,1.07f,0f);
		}
		if(r == 3){
			transform.localPosition = new Vector3(1.76f,1.13f,0f);
		}


		resPanel = GameObject.Find("resultPanel");
		// Options 1–4 mean 0:40, 1:00, 1:30 and 2:00; any other value leaves min at 0 and sec at
		// its previous static value.
		int t = PlayerPrefs.GetInt("chosentime");
		if(t == 1){
			min = 0;
			sec = 40;
		} else if(t == 2){
			min = 1;
			sec = 0;
		} else if(t == 3){
			min = 1;
			sec = 30;
		} else if(t == 4){
			min = 2;
			sec = 0;
		}
		if(sec < 10){
			seconds = "0" + sec;
		} else {
			seconds = sec + "";
		}
		GetComponent<GUIText>().text = min + ":" + seconds;

		// Collected now because FindGameObjectsWithTag returns only active objects, so these could
		// not be found again once hidden.
		disabledGO = GameObject.FindGameObjectsWithTag("x");
		foreach(GameObject g in disabledGO){
			g.SetActive(false);
		}

		// Invoke timing follows Time.timeScale, so startCountDown's freeze also holds the clock.
		InvokeRepeating("countDown",1f,1f);

	}

	void Update () {
		
	}

	void countDown(){
		if(!wait){
			sec--;
			// Wraps into the previous minute, so 1:00 becomes 0:59.
			if(sec == -1){
				sec = 59;
				min--;
			}
		}
		
		if(sec < 10){
			seconds = "0" + sec;
		} else {
			seconds = string.Empty + sec;
		}
		
		if((min >= 0) && (sec >= 0))
		{
			GetComponent<GUIText>().text = min + ":" + seconds;	
		}
		
		if((min <= 0) && (sec <= 0))
		{			
			gameEnd();
		}
	}

	void gameEnd(){
		//check competition k to see if 20 s added
		if(GLOBAL.teamScore == GLOBAL.opponentScore && 
		   PlayerPrefs.GetString("mode").Equals("com") &&
		   PlayerPrefs.GetInt("comStat") >= 5){
			p20.GetComponent<plus20>().add20();
		} else {
		
			timeUp = true;
			
			scorePanelRendrer.color = Color.red;
			
			GetComponent<AudioSource>().Play();
			
			PlayerPrefs.SetInt("playerScore", playerControl.score);
			PlayerPrefs.SetInt("enemyScore", enemy.score);
			
			activateGO();
			
			StartCoroutine(delayResult());
		}
	}

	public void activateGO (){
		foreach(GameObject g in disabledGO){
			g.SetActive(true);
		}
	}

	IEnumerator delayResult (){
		yield return new WaitForSeconds(2.3f);
		resPanel.GetComponent<resultPanel>().showScore();
	}
}
