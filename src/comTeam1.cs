/*
 * Empty component whose two lifecycle methods do nothing.
 */
using UnityEngine;

public class comTeam1 : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
