/*
 * Closes settings on tap and restores the menu and overlay flags. It turns off the parent object
 * after 0.3 s, leaving the panel's hide time to play.
 */
using UnityEngine;
using System.Collections;

public class closeSettings : MonoBehaviour
{
	void OnMouseDown()
    {
		iconsMenu.show = true;
		Overlay.show = false;
		settingsPanel.show = false;
		StartCoroutine(disableSettPanel());
		GLOBAL.actualStat = 0;
	}

	IEnumerator disableSettPanel ()
    {
		yield return new WaitForSeconds(0.3f);
		transform.parent.gameObject.SetActive (false); //moves to Opt menu (parent)
	}
}
