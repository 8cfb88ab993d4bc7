/*
 * Ends a pause. It restarts time, hides the pause panel and overlay, and puts the overlay back at
 * sorting order 0. Full volume comes back only when the mute pref is 0.
 */
using UnityEngine;

public class resumeBtn : MonoBehaviour {
    private GameObject overl;

    // Use this for initialization
    void Start () {
        overl = GameObject.Find("overlay");
    }

 

    void OnMouseDown()
    {
        Time.timeScale = 1f;
        pausepanel.show = false;
        Overlay.show = false;
        overl.GetComponent<SpriteRenderer>().sortingOrder = 0;

        if (PlayerPrefs.GetInt("mute") == 0)
        {
            AudioListener.volume = 1f;
        }

        
    }


}
