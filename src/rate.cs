/*
 * Opens the app's store page through a market URI when clicked.
 */
using UnityEngine;

public class rate : MonoBehaviour {


    void OnMouseDown()
    {
        Application.OpenURL("market://details?id=APP_PACKAGE_ID");
    }
}
