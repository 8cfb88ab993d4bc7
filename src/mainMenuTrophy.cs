using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// End-of-cup trophy screen. It counts the cup, pays out 10 bills and hides objects tagged "x"
/// until it is closed.
/// </summary>
public class mainMenuTrophy : MonoBehaviour {

    private GameObject[] disabledGO;
    private int cups;
    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
        // This runs in Awake, so every time this object is created counts as a new cup and a new
        // payout.
        cups = PlayerPrefs.GetInt("cups") + 1;
        PlayerPrefs.SetInt("cups", cups);
        PlayerPrefs.SetInt("bills", PlayerPrefs.GetInt("bills") + 10);

        disabledGO = GameObject.FindGameObjectsWithTag("x");
        foreach (GameObject go in disabledGO)
        {
            go.SetActive(false);
        }

        // Scores are reported only when the user is signed in. Nothing is queued for later.
        if (Social.localUser.authenticated)
        {
            socialUpdates();
        }


    }

    void socialUpdates()
    {
        Social.ReportScore(cups, "LEADERBOARD_CUPS_ID", (bool succ) => { });
        // Only the highest tier reached is reported. For example, 60 cups reports only the 50
        // tier, not the lower ones.
        if (cups >= 200)
        {
            Social.ReportProgress("ACHIEVEMENT_200_CUPS_ID", 100.0, (bool success) => { });
        }
        else if (cups >= 100)
        {
            Social.ReportProgress("ACHIEVEMENT_100_CUPS_ID", 100.0, (bool success) => { });
        }
        else if (cups >= 50)
        {
            Social.ReportProgress("ACHIEVEMENT_50_CUPS_ID", 100.0, (bool success) => { });
        }
        else if (cups >= 20)
        {
            Social.ReportProgress("ACHIEVEMENT_20_CUPS_ID", 100.0, (bool success) => { });
        }
        else if (cups >= 5)
        {
            Social.ReportProgress("ACHIEVEMENT_5_CUPS_ID", 100.0, (bool success) => { });
        }
        else if (cups >= 1)
        {
            Social.ReportProgress("ACHIEVEMENT_1_CUP_ID", 100.0, (bool success) => { });
        }
    }

    void OnMouseDown()
    {
        StartCoroutine(onMenuBtnClick());
    }

    public void show() {
        anim.Play("trophyMainMenu");
    }

    /// <summary>
    /// The 2-second delay lets the button feedback play before the hidden objects come back and the
    /// trophy parent is destroyed.
    /// </summary>
    IEnumerator onMenuBtnClick()
    {
        yield return new WaitForSeconds(2);
        foreach (GameObject go in disabledGO)
        {
            go.SetActive(true);
        }


        iconsMenu.show = true;
        competitionBtn.show = true;
        playBtn.show = true;


        Round.show = false;
        GLOBAL.actualStat = 0;
        Destroy(transform.parent.gameObject);
    }
}
