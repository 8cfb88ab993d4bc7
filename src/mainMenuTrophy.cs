/*
 * Records a won cup as soon as it is loaded. Awake adds one saved cup and ten bills, hides every
 * object tagged x and reports to the social platform if the local user is signed in. show plays
 * the trophy animation. A click waits two seconds, reactivates the hidden objects, brings back the
 * menu and destroys the parent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms.GameCenter;

public class mainMenuTrophy : MonoBehaviour {

    private GameObject[] disabledGO;
    private int cups;
    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
        cups = PlayerPrefs.GetInt("cups") + 1;
        PlayerPrefs.SetInt("cups", cups);
        PlayerPrefs.SetInt("bills", PlayerPrefs.GetInt("bills") + 10);

        // The array is kept so the same objects can be reactivated later; FindGameObjectsWithTag
        // returns only active objects.
        disabledGO = GameObject.FindGameObjectsWithTag("x");
        foreach (GameObject go in disabledGO)
        {
            go.SetActive(false);
        }

        if (Social.localUser.authenticated)
        {
            socialUpdates();
        }


    }

    void socialUpdates()
    {
        // The cup total goes to the leaderboard, and only the highest threshold reached is
        // reported as an achievement; for example, 57 cups reports only achievement_phenomenon.
        // Result callbacks are ignored.
        Social.ReportScore(cups, GPGSIds.leaderboard_top_list, (bool succ) => { });
        if (cups >= 200)
        {
            Social.ReportProgress(GPGSIds.achievement_better_than_pel__maradona, 100.0, (bool success) => { });
        }
        else if (cups >= 100)
        {
            Social.ReportProgress(GPGSIds.achievement_legend, 100.0, (bool success) => { });
        }
        else if (cups >= 50)
        {
            Social.ReportProgress(GPGSIds.achievement_phenomenon, 100.0, (bool success) => { });
        }
        else if (cups >= 20)
        {
            Social.ReportProgress(GPGSIds.achievement_professional, 100.0, (bool success) => { });
        }
        else if (cups >= 5)
        {
            Social.ReportProgress(GPGSIds.achievement_amateur, 100.0, (bool success) => { });
        }
        else if (cups >= 1)
        {
            Social.ReportProgress(GPGSIds.achievement_first_step, 100.0, (bool success) => { });
        }
    }

    void OnMouseDown()
    {
        StartCoroutine(onMenuBtnClick());
    }

    public void show() {
        anim.Play("trophyMainMenu");
    }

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
        // Destroying the parent also destroys this object, so this comes after the menu flags are
        // set.
        Destroy(transform.parent.gameObject);
    }
}
