/*
 * Hides the icon menu, opens the overlay and like panel, and sets actualStat to -1.
 */
using UnityEngine;

public class likeBtn : MonoBehaviour {

    void OnMouseDown()
    {
        iconsMenu.show = false;
        Overlay.show = true;
        likePanel.show = true;
        GLOBAL.actualStat = -1;
    }
}
