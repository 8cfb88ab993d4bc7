/*
 * Uncaps the frame rate and sizes the orthographic camera by screen aspect, saving the aspect band
 * 1–4 in PlayerPrefs.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {

    void Awake()
    {
        QualitySettings.vSyncCount = 0;  // VSync must be disabled
        Application.targetFrameRate = 200;
    }

    void Start ()
    {
		// E.g. 1024×768 gives 1.33 (band 1, size 6.5), 3:2 gives band 2 (5.8), 16:10 gives band 3
		// (5.21), and 16:9 gives 1.78 (band 4, size unchanged).
		float ratio = (float)Screen.width/ Screen.height;

        //4/3
        if (ratio < 1.4f)
        {
			PlayerPrefs.SetInt("ratio",1);

			GetComponent<Camera> ().orthographicSize = 6.5f;
		} else if (ratio < 1.55f)
        {
			PlayerPrefs.SetInt("ratio",2);

            GetComponent<Camera> ().orthographicSize = 5.8f;
		} else if (ratio < 1.67f)
        {
			PlayerPrefs.SetInt("ratio",3);

            GetComponent<Camera> ().orthographicSize = 5.21f;
		} else
        {
			PlayerPrefs.SetInt("ratio",4);
		}
	}
}
