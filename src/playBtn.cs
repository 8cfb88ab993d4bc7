/*
 * Play button whose animator follows the static show flag. A click that is not over UI resets the
 * scores, hides the main menu, shows team picking and sets state 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class playBtn : MonoBehaviour{
	Animator anim;

	public static bool show;

	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		anim.SetBool("show", show);
	}

	void OnMouseDown(){
		if(!EventSystem.current.IsPointerOverGameObject()){
			show = false;
			GLOBAL.teamScore = 0;
			GLOBAL.opponentScore = 0;
			iconsMenu.show = false;
			competitionBtn.show = false;
			pickTeam.show = true;
			groups.show = true;
			GLOBAL.actualStat = 1;
		}
	}
}
