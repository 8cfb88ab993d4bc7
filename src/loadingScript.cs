/*
 * Holds the loading screen for four seconds, then shows the main menu buttons, disables itself and
 * enables the UI object.
 */
using UnityEngine;
using System.Collections;

public class loadingScript : MonoBehaviour {

    public GameObject UI;

	// Use this for initialization
	void Start () {

        StartCoroutine("loading");
	}

    IEnumerator loading()
    {
        yield return new WaitForSeconds(4);
        iconsMenu.show = true;
        competitionBtn.show = true;
        playBtn.show = true;
        gameObject.SetActive(false);
        UI.SetActive(true);

    }

}
