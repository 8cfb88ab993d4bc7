/*
 * Marks the game as rated in PlayerPrefs and hides the parent object when clicked.
 */
using UnityEngine;

public class AlreadyRated : MonoBehaviour {

	void OnMouseDown () {
        PlayerPrefs.SetInt("rated", 1);
		transform.parent.gameObject.SetActive(false);
	}
}
