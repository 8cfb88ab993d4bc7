/*
 * min is an option number compared with "chosentime", which time.Start maps to a match length (1
 * is 0:40), and the stored option defaults to 1. The selected button is drawn white and the rest
 * black.
 */
using UnityEngine;

public class timeSetter : MonoBehaviour {
	public int min;
	SpriteRenderer sr;

	void Start () {
		sr = GetComponent<SpriteRenderer>();
		sr.color = new Color(0,0,0);
		if(!PlayerPrefs.HasKey("chosentime")){
			PlayerPrefs.SetInt("chosentime",1);
		}
	}

	void Update () {
		if(PlayerPrefs.GetInt("chosentime") == min){
			sr.color = new Color(1,1,1);
		} else {
			sr.color = new Color(0,0,0);
		}
	}

	void OnMouseDown(){
		PlayerPrefs.SetInt("chosentime",min);
	}
}
