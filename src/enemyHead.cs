/*
 * Shows the opponent's face by asking the GLOBAL object's GetTeam component for the sprite of the
 * stored "opponent" number.
 */
using UnityEngine;

public class enemyHead : MonoBehaviour {

	GameObject globals;

	void Start () {
		globals = GameObject.Find("GLOBAL");
		GetTeam teams = (GetTeam)globals.GetComponent(typeof(GetTeam));
		GetComponent<SpriteRenderer>().sprite = teams.getFace(PlayerPrefs.GetInt("opponent").ToString());
	}
}
