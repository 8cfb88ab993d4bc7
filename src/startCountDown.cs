/*
 * Freezes game time while this object shows and resumes it when the object is clicked and hidden.
 */
using UnityEngine;

public class startCountDown : MonoBehaviour {
	void Start () {
		gameObject.SetActive(true);
		Time.timeScale = 0;
	}

	void Update () {
		
	}

	void OnMouseDown(){
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}
}
