using UnityEngine;
using System.Collections;

/// <summary>
/// Pauses the match, either from the button or from the Escape/back key.
/// </summary>
public class pauseBtn : MonoBehaviour {

    private GameObject overl;

    // Use this for initialization
    void Start () {

        overl = GameObject.Find("overlay");

    }
	
	// Update is called once per frame
	void Update () {
	
        // The back key pauses only when the pause panel is not already up.
        if(Input.GetKeyDown(KeyCode.Escape) && !pausepanel.show)
        {
            StartCoroutine("pauseDelay");
        }
	}

    void OnMouseDown()
    {
        StartCoroutine("pauseDelay");
        // Only a tap mutes the audio. The back key does not.
        AudioListener.volume = 0;
    }


    IEnumerator pauseDelay()
    {
        overl.GetComponent<SpriteRenderer>().sortingOrder = 5;
        pausepanel.show = true;
        Overlay.show = true;

        // Time is stopped after 0.35 s so the panel animation can finish first. Once timeScale is
        // 0, scaled waits would never end.
        yield return new WaitForSeconds(0.35f);
        Time.timeScale = 0f;

    }

}
