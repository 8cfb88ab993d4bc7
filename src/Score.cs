/*
 * Positions the score display once at start from the stored "ratio" value 1, 2 or 3; any other
 * value leaves it where the scene placed it.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	void Start () {

		int r = PlayerPrefs.GetInt("ratio");
		if(r == 1){
			transform.localPosition = new Vector3(1.76f,0.92f,0f);
		}
		if(r == 2){
			transform.localPosition = new Vector3(1.76f,0.95f,0f);
		}
		if(r == 3){
			transform.localPosition = new Vector3(1.76f,1f,0f);
		}
	}
}
