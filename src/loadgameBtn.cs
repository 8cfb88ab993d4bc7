/*
 * When the static active flag is set, a click hides the menu panels and resumes the saved
 * competition at its stored stage.
 */
using UnityEngine;

public class loadgameBtn : MonoBehaviour {

    private SpriteRenderer sr;
    public static bool active;
    public GameObject table;


    // Use this for initialization
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnMouseDown()
    {
        // The flag is static, so every instance shares it; while it is false, clicks do nothing.
        if (active)
        {
            GLOBAL.actualStat = 7;
            competitionBtn.show = false;
            iconsMenu.show = false;
            playBtn.show = false;
            comPanel.show = false;
            Overlay.show = false;

            // Stages below 5 reopen the table after refreshing it; later stages open the round
            // screen instead.
            if (PlayerPrefs.GetInt("comStat") < 5)
            {
                table.GetComponent<comTable>().refresh();
                comTable.show = true;
                continueBtn.stat = 1;
                
            }
            else
            {
                // Stage 5 maps to round 0, so for example comStat 7 shows round 2.
                Round.actualRound = PlayerPrefs.GetInt("comStat") - 5;
                Round.show = true;
                continueBtn.stat = 1;
            }

        }

    }
}
