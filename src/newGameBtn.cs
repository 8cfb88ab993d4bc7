using UnityEngine;

/// <summary>
/// Starts a new cup by going to team selection. State 5 marks that screen.
/// </summary>
public class newGameBtn : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnMouseDown()
    {
        competitionBtn.show = false;
        iconsMenu.show = false;
        playBtn.show = false;
        pickTeam.show = true;
        groups.show = true;
        GLOBAL.actualStat = 5;
        comPanel.show = false;
        Overlay.show = false;
    }
}
