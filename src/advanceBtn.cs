/*
 * Advances the saved competition stage on tap and decides what shows next. Stages up to 5 show the
 * league table. Later stages show a round banner if the last match was not lost; otherwise a
 * game-over sequence resets the stage to -1 and restores the menu.
 */
using UnityEngine;
using System.Collections;

public class advanceBtn : MonoBehaviour
{
	public GameObject table;

	void OnMouseDown()
    {
		PlayerPrefs.SetInt ("comStat", PlayerPrefs.GetInt ("comStat") + 1);
		resultPanel.show = false;
		// refresh runs after the increment, so at stage 9 it can start the celebration.
		this.table.GetComponent<comTable> ().refresh ();
		if (PlayerPrefs.GetInt ("comStat") != 9)
        {
			continueBtn.stat = 0;
			continueBtn.stat = 1;
		}
		if (PlayerPrefs.GetInt ("comStat")>5 )
        {
			if(GLOBAL.teamScore>=GLOBAL.opponentScore){
				// Stages 6–9 map to banner indices 1–4, e.g. stage 6 shows the quarter-final.
				Round.actualRound=PlayerPrefs.GetInt("comStat")-5;
				Round.show=true;
			} else {
				StartCoroutine("gameover");
				continueBtn.stat=0;
			}
		} else {
			comTable.show=true;
		}
	}

	IEnumerator gameover () 
    {
		PlayerPrefs.SetInt ("comStat", -1);
		Round.actualRound = -1;
		Round.show = true;
		yield return new WaitForSeconds(2f);
		Round.show = false;
		yield return new WaitForSeconds(0.5f);
		iconsMenu.show = true;
		competitionBtn.show = true;
		playBtn.show = true;
	}
}
