/*
 * Closes the rate box by disabling its parent, without saving any choice.
 */
using UnityEngine;

public class rateBoxNotNow : MonoBehaviour {

    void OnMouseDown()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
