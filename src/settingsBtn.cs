/*
 * Applies the saved mute setting at start and opens the settings panel on click. It sets state -1
 * so that Escape does nothing.
 */
using UnityEngine;

public class settingsBtn : MonoBehaviour {

	public GameObject settPanel;

	void Start () {
		if(PlayerPrefs.GetInt("mute") == 1){
			AudioListener.volume = 0;
		}
		settPanel.SetActive(false);
	}
	
	void Update () {
	
	}

	void OnMouseDown(){
		iconsMenu.show = false;
		Overlay.show = true;
		settPanel.SetActive(true);
		settingsPanel.show = true;
		GLOBAL.actualStat = -1;
	}
}
