/*
 * Back-key navigation driven by the static actualStat. State 0 quits, and 1 or 5 return to the
 * main menu. States 2 or 6 close the group popups and step back one state, 3 returns to team
 * picking, and 4 closes the popups back to state 3. State 7 leaves the competition table, and any
 * other value, such as the -1 set by settingsBtn, is ignored.
 */
using UnityEngine;

public class GLOBAL : MonoBehaviour {

	public static int actualStat = 0;

	/// <summary>
	/// The match scores, which playBtn resets to zero before each new game.
	/// </summary>
	public static int teamScore = 0;
	public static int opponentScore = 0;

	void Start () {
		actualStat = 0;
	}
	

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(actualStat == 0){
				Application.Quit();
			} else if(actualStat == 1 || actualStat == 5){
				pickTeam.show = false;
				groups.show = false;
				playBtn.show = true;
				competitionBtn.show = true;
				iconsMenu.show = true;
				actualStat = 0;
			} else if(actualStat == 2 || actualStat == 6){
				groupAClick.show = false;
				groupBClick.show = false;
				groupCClick.show = false;
				groupDClick.show = false;
				groupEClick.show = false;
				groupFClick.show = false;
				groupGClick.show = false;
				groupHClick.show = false;
				Overlay.show = false;
				actualStat -= 1;
			} else if(actualStat == 3){
				pickOpponent.show = false;
				pickTeam.show = true;
				actualStat = 1;
			} else if(actualStat == 4){
				groupAClick.show = false;
				groupBClick.show = false;
				groupCClick.show = false;
				groupDClick.show = false;
				groupEClick.show = false;
				groupFClick.show = false;
				groupGClick.show = false;
				groupHClick.show = false;
				Overlay.show = false;
				actualStat = 3;
			}  else if(actualStat == 7){
				comTable.show = false;
				continueBtn.stat = 2;
				continueBtn.stat = 0;
				playBtn.show = true;
				competitionBtn.show = true;
				iconsMenu.show = true;
				actualStat = 0;
			}
		}
	}
}
