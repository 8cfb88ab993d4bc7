/*
 * A "mute" value of 1 means muted, and a missing key reads as 0, which means unmuted. Start only
 * sets the sprite, while a click flips the stored value, the sprite and the AudioListener volume
 * together.
 */
using UnityEngine;

public class switcher : MonoBehaviour {
	public Sprite off;
	public Sprite on;
	
	string soundStat;
	void Start () {
		int m = PlayerPrefs.GetInt("mute");
		
		if(m == 1){
			GetComponent<SpriteRenderer>().sprite = off;	
		} else {
			GetComponent<SpriteRenderer>().sprite = on;	
		}
	}

	void Update () {
	
	}

	void OnMouseDown(){
		int m = PlayerPrefs.GetInt("mute");
		
		if(m == 1){
			GetComponent<SpriteRenderer>().sprite = on;	
			PlayerPrefs.SetInt("mute",0);
			AudioListener.volume = 1;
		} else {
			GetComponent<SpriteRenderer>().sprite = off;	
			PlayerPrefs.SetInt("mute",1);
			AudioListener.volume = 0;
		}
	}

	
}
