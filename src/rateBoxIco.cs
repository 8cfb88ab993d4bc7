/*
 * Adds one to a saved play count on each start. The rate box stays visible only when the count is
 * a multiple of 3, such as 3 or 6, and rated is still 0.
 */
using UnityEngine;

public class rateBoxIco : MonoBehaviour {



    void Start()
    {
        PlayerPrefs.SetInt("playCount", PlayerPrefs.GetInt("playCount") + 1);
        if (PlayerPrefs.GetInt("playCount") % 3 != 0 || PlayerPrefs.GetInt("rated") > 0)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }

    void OnMouseDown()
    {
        // Saving rated keeps the box hidden on every later start.
        PlayerPrefs.SetInt("rated", 1);
        Application.OpenURL("market://details?id=APP_PACKAGE_ID");
        transform.parent.gameObject.SetActive(false);
    }

}
