/*
 * On click, hides the icons menu and shows the overlay and report panel.
 */
using UnityEngine;

public class showReport : MonoBehaviour {

	void OnMouseDown(){
		iconsMenu.show = false;
		Overlay.show = true;
		reportPanel.show = true;
		GLOBAL.actualStat = -1;
	}
}
