/*
 * Opens the contact web page in the browser when clicked.
 */
using UnityEngine;

public class reportBtn : MonoBehaviour {

    void OnMouseDown()
    {
        Application.OpenURL("http://studio.example/ucl2017/contact.php");
    }
}
