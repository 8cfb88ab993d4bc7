/*
 * Leaves a paused match for the main menu: it restarts time, shows the menu buttons and resets the
 * overlay's sorting order. It then destroys the grandparent object and sets actualStat to 0.
 */
using UnityEngine;

public class pauseMainMenu : MonoBehaviour {
    public GameObject timeGO;
    private GameObject overl;

	// Use this for initialization
	void Start () {
        overl = GameObject.Find("overlay");
    }
	

    void OnMouseDown()
    {
        timeGO.GetComponent<time>().activateGO();
        Time.timeScale = 1f;
        iconsMenu.show = true;
        playBtn.show = true;
        competitionBtn.show = true;
        Overlay.show = false;
        GameObject.Find("overlay").SetActive(true);
        overl.GetComponent<SpriteRenderer>().sortingOrder = 0;
        Destroy(transform.parent.parent.gameObject);
        GLOBAL.actualStat = 0;

        // A mute value of 0 means sound on; any other value leaves the listener volume unchanged.
        if (PlayerPrefs.GetInt("mute") == 0)
        {
            AudioListener.volume = 1f;
        }

    }
}
