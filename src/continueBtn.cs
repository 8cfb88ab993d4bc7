/*
 * Starts the next competition match on tap through a coroutine that picks the opponent by stage.
 * Stages below 5 take the team stored under "team" plus the stage number. Later stages draw a
 * random team not yet played. A side that failed to qualify gets a game-over banner and the menu
 * back. Otherwise the chosen id is saved as "opponent", mode is set to "com" and the game scene is
 * instantiated.
 */
using UnityEngine;
using System.Collections;

public class continueBtn : MonoBehaviour {

	//Updated from parent settings buttons
	private Animator anim;
	public static int stat;
	public GameObject bg;
	private System.Collections.Generic.List<int> resetTeams;
	private System.Collections.Generic.List<int> teamsList;
    public GameObject gameScene;

	void Start ()
    {
		this.anim = this.GetComponent<Animator> ();

		stat = 0;

		this.resetTeams = new System.Collections.Generic.List<int>();
		// Ids 1–32 form the full pool; teamsList is the working copy from which played opponents
		// are removed.
		for (int i = 1; i <= 32; ++i)
			this.resetTeams.Add(i);
		
		this.teamsList = new System.Collections.Generic.List<int> (this.resetTeams);
	}

	void Update () {
		this.anim.SetInteger ("stat", stat);
	}

	void OnMouseDown ()
    {
		StartCoroutine ("onContinueClick");
	}

    private System.Collections.IEnumerator onContinueClick()
    {
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();

		// At stage 2 the pool is rebuilt without the id stored as team1, so that team can never be
		// drawn.
		if (PlayerPrefs.GetInt("comStat") == 2)
        {
			this.teamsList = new System.Collections.Generic.List<int> (this.resetTeams);
			this.teamsList.Remove (PlayerPrefs.GetInt ("team1"));
		}
		stat = 2;
		comTable.show = false;
		GLOBAL.teamScore = 0;
		GLOBAL.opponentScore = 0;
		// E.g. stage 3 takes the id stored under "team3" as the opponent.
		if (PlayerPrefs.GetInt("comStat") < 5)
        {
			GLOBAL.actualStat = -1;//DONT SHOW THE MENU DOTS

			PlayerPrefs.SetInt ("opponent", PlayerPrefs.GetInt ("team" + PlayerPrefs.GetInt ("comStat")));
			this.teamsList.Remove (PlayerPrefs.GetInt ("opponent"));
			PlayerPrefs.SetString ("mode", "com");
			yield return new WaitForSeconds (1f);
            Instantiate(this.gameScene);
            this.bg.SetActive(false);
		} else if (comTable.pass || PlayerPrefs.GetInt ("comStat") > 5){
			GLOBAL.actualStat = -1;//DONT SHOW THE MENU DOTS

			var rand = Random.Range (0, this.teamsList.Count);

			PlayerPrefs.SetInt ("opponent", this.teamsList[rand]);
			this.teamsList.RemoveAt(rand);

			Round.actualRound=PlayerPrefs.GetInt("comStat")-5;
			// If advanceBtn already raised the banner, the 2 s wait is skipped.
			if (!Round.show){
				Round.show=true;
				yield return new WaitForSeconds (2f);
			}
			Round.show=false;
			yield return new WaitForSeconds (1f);
			
			PlayerPrefs.SetString ("mode", "com");
			
			yield return new WaitForSeconds (1f);
            
            Instantiate(this.gameScene);
			this.bg.SetActive (false);
		} else {
			// Stage 5 without pass ends the run, and -1 marks that no competition is saved.
			PlayerPrefs.SetInt ("comStat", -1);
			
			Round.actualRound = -1;
			Round.show = true;
			yield return new WaitForSeconds (2f);
			Round.show = false;
			yield return new WaitForSeconds (0.5f);
			
			iconsMenu.show = true;
			competitionBtn.show = true;
			playBtn.show = true;
			GLOBAL.actualStat = 0;//show the menu dots
		}
	}
}
