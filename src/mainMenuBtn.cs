/*
 * Returns from the result panel to the main menu and resets actualStat to 0.
 */
using UnityEngine;

public class mainMenuBtn : MonoBehaviour {

    public GameObject table;

    void OnMouseDown()
    {

        // In competition mode it first advances the saved stage by one and refreshes the table;
        // the test stops comStat from going past 9.
        if (PlayerPrefs.GetString("mode") == "com" && PlayerPrefs.GetInt("comStat") < 9)
        {
            PlayerPrefs.SetInt("comStat", PlayerPrefs.GetInt("comStat") + 1);
            table.GetComponent<comTable>().refresh();
        }

        resultPanel.show = false;
        iconsMenu.show = true;
        competitionBtn.show = true;
        playBtn.show = true;
        GLOBAL.actualStat = 0;
    }
}
