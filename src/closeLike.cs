/*
 * Returns to the main menu on tap, hiding the overlay and the like, competition and report panels.
 */
using UnityEngine;

public class closeLike : MonoBehaviour
{
	void OnMouseDown()
    {
		iconsMenu.show = true;
		Overlay.show = false;
		likePanel.show = false;
		comPanel.show = false;
		reportPanel.show = false;
		GLOBAL.actualStat = 0;
	}
}
