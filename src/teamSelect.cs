/*
 * Handles a tap on one team tile in the selection menus. Start reads the team number from the
 * parent's name and unlocks the tile if the number appears in the stored "myTeams" list. A locked
 * tile opens a purchase or not-enough-credits panel. On an unlocked tile, GLOBAL.actualStat
 * decides whether the tap picks an exhibition opponent, starts a competition group or picks the
 * player's own team.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using Com.Google.Android.Gms.Games.Stats;

public class teamSelect : MonoBehaviour {

	public GameObject globals;
	public GameObject table;
	public GameObject bg;
	public GameObject gameScene;
	
	SpriteRenderer sr;
	public Sprite fadeSprite;
	public Sprite lockSprite;

	public int cost;
	public ConfirmBuyPanel confirmPanel;
	public NeedCreditsPanel needCreditsPanel;

	int teamNum;
	bool locked = true;

	void Start () {
		sr = GetComponent<SpriteRenderer>();
		sr.sprite = lockSprite;
		// The parent name must carry the number after its first space; for example, "Team 12"
		// gives 12, and any other form makes the indexing or int.Parse throw.
		string tn = transform.parent.name.Split(' ')[1];
		teamNum = int.Parse(tn);
		string[] myTeams = PlayerPrefs.GetString("myTeams").Split(',');
		// Starts at 1 because unlockTeam appends ",n". An empty list therefore becomes ",5", which
		// splits into "" and "5".
		for(int i = 1 ; i < myTeams.Length ; i++){
			if(myTeams[i].Equals(tn)){
				locked = false;
				sr.sprite = fadeSprite;
				break;
			}
		}
	}

	public void unlockTeam(){
		locked = false;
		sr.sprite = fadeSprite;
		PlayerPrefs.SetString("myTeams",PlayerPrefs.GetString("myTeams") + "," + teamNum);
	}

	void OnMouseDown(){
		// Taps that land on a UI element are ignored.
		if(!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()){
			if(locked){

				// Compares the stored "bills" balance with this tile's cost; confirmPanel receives
				// this tile and the price.
				if(PlayerPrefs.GetInt("bills") < cost){
					needCreditsPanel.gameObject.SetActive(true);
					needCreditsPanel.showPanel();
				} else {
					confirmPanel.gameObject.SetActive(true);
					confirmPanel.showPanel(this,cost);
				}
				
			} else {
				
				//EXHIBITION MATCH
				if(GLOBAL.actualStat == 4){
					PlayerPrefs.SetInt("opponent",teamNum);
					GLOBAL.actualStat = 10;
					groups.show = false;
					Overlay.show = false;
					pickOpponent.show = false;
					PlayerPrefs.SetString("mode","exh");
					
					groupAClick.show = false;
					groupBClick.show = false;
					groupCClick.show = false;
					groupDClick.show = false;
					groupEClick.show = false;
					groupFClick.show = false;
					groupGClick.show = false;
					groupHClick.show = false;
					
					StartCoroutine("startExh");
				}
				
				//COMPETITION MATCH
				else if(GLOBAL.actualStat == 6){
					PlayerPrefs.SetInt("team1",teamNum);
					PlayerPrefs.SetInt("comStat",2);
					GLOBAL.actualStat = 7;

					PlayerPrefs.SetInt("team1score",0);
					PlayerPrefs.SetInt("team2score",0);
					PlayerPrefs.SetInt("team3score",0);
					PlayerPrefs.SetInt("team4score",0);

					// Each list is a group of four, and the tapped team's group supplies the other
					// three teams. For example, team 10 is in t3, which leaves 9, 11 and 12 as
					// team2, team3 and team4. A number in no group leaves l empty, and l[0]
					// throws.
					var t1 = new System.Collections.Generic.List<int> { 1, 2, 3, 4 };
					var t2 = new System.Collections.Generic.List<int> { 5, 6, 7, 8 };
					var t3 = new System.Collections.Generic.List<int> { 9, 10, 11, 12 };
					var t4 = new System.Collections.Generic.List<int> { 13, 14, 15, 16 };
					var t5 = new System.Collections.Generic.List<int> { 29, 30, 31, 32 };
					var t6 = new System.Collections.Generic.List<int> { 25, 26, 27, 28 };
					var t7 = new System.Collections.Generic.List<int> { 21, 22, 23, 24 };
					var t8 = new System.Collections.Generic.List<int> { 17, 18, 19, 20 };

					var l =  new System.Collections.Generic.List<int>();
					if(t1.Contains(teamNum)){ l = t1;}
					if(t2.Contains(teamNum)){ l = t2;}
					if(t3.Contains(teamNum)){ l = t3;}
					if(t4.Contains(teamNum)){ l = t4;}
					if(t5.Contains(teamNum)){ l = t5;}
					if(t6.Contains(teamNum)){ l = t6;}
					if(t7.Contains(teamNum)){ l = t7;}
					if(t8.Contains(teamNum)){ l = t8;}

					l.Remove(teamNum);
					PlayerPrefs.SetInt("team2", l[0]);
					PlayerPrefs.SetInt("team3", l[1]);
					PlayerPrefs.SetInt("team4", l[2]);

					// refresh runs after team1 through team4 and their zeroed scores are stored.
					comTable cTable = (comTable)table.GetComponent(typeof(comTable));
					cTable.refresh();
					comTable.pass = false;
					groups.show = false;
					Overlay.show = false;
					pickTeam.show = false;
					comTable.show = true;
					continueBtn.stat = 1;
					
					groupAClick.show = false;
					groupBClick.show = false;
					groupCClick.show = false;
					groupDClick.show = false;
					groupEClick.show = false;
					groupFClick.show = false;
					groupGClick.show = false;
					groupHClick.show = false;
				}	
				
				//EXH & COM SELECT TEAM
				else {
					// Any other state stores the player's own team and moves on to picking an
					// opponent in state 3.
					PlayerPrefs.SetInt("team",teamNum);
					Overlay.show = false;
					groupAClick.show = false;
					groupBClick.show = false;
					groupCClick.show = false;
					groupDClick.show = false;
					groupEClick.show = false;
					groupFClick.show = false;
					groupGClick.show = false;
					groupHClick.show = false;
					pickTeam.show = false;
					pickOpponent.show = true;
					GLOBAL.actualStat = 3;
				}
				
				
				
			}



		}
	}

	IEnumerator startExh(){
		// Clears the state and waits 1.5 s before creating the match scene and hiding the menu
		// background.
		GLOBAL.actualStat = -1;
		PlayerPrefs.SetString("mode","exh");
		yield return new WaitForSeconds(1.5f);
		Instantiate(gameScene);
		bg.SetActive(false);
	}

	

}
