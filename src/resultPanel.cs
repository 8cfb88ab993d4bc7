/*
 * Builds the end-of-match result screen. showScore removes the match scene. In competition mode, a
 * loss or draw goes to the rematch panel unless skipRematch pushed it through; otherwise the
 * opponent is recorded and group points are updated. Other modes just show names and scores. The
 * animator follows the static show flag, and an interstitial is requested except at stage 8.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FyberPlugin;

public class resultPanel : MonoBehaviour {

    private Animator anim;
    public static bool show;
    public GameObject team;
    public GameObject opponent;
    public GameObject teamScore;
    public GameObject opponentScore;
    public GameObject globals;
    public GameObject bg;
    public GameObject soundTrack;
    public RematchPanel rematchPanel;
    /// <summary>
    /// Set only by skipRematch for a single showScore call.
    /// </summary>
    private bool skipped;
    private Ad interstitialAd;
    private Settings settings;

    private bool showAds = true;

    // Use this for initialization
    void Awake () {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

        anim.SetBool("show", show);

    }

    public void showScore()
    {

        // Reset on every call, because only stage 8 turns it off.
        showAds = true;//reset

        // Removes the instantiated match scene by its clone name before the result is shown.
        Destroy(GameObject.Find("gameScene(Clone)"));

        GetTeam gt = (GetTeam)globals.GetComponent(typeof(GetTeam));

        if (PlayerPrefs.GetString("mode").Equals("com"))
        {
            Debug.Log("Global score: " + GLOBAL.teamScore + " - " + GLOBAL.opponentScore);

            //the game was not won, rematch
            if (GLOBAL.teamScore <= GLOBAL.opponentScore && !skipped)
            {
                rematchPanel.gameObject.SetActive(true);
                rematchPanel.showPanel();
                // Returns before show is set, so the result panel stays hidden while the rematch
                // panel is up.
                return;
            }
            else
            {
                transform.FindChild("advance").gameObject.SetActive(true);
                transform.FindChild("separator").gameObject.SetActive(true);

                team.GetComponent<SpriteRenderer>().sprite = gt.getName(PlayerPrefs.GetInt("team1").ToString());


                // Stage 2 starts a fresh list of faced opponent ids; later stages append with "|",
                // so ids 5 then 12 give "5|12".
                if (PlayerPrefs.GetInt("comStat") == 2)
                {
                    PlayerPrefs.SetString("oppos", PlayerPrefs.GetInt("opponent").ToString());
                }
                else
                {
                    PlayerPrefs.SetString("oppos", PlayerPrefs.GetString("oppos") + "|" + PlayerPrefs.GetInt("opponent").ToString());
                }

                // Points are kept only up to stage 4. A win gives team1 3 points; a draw gives
                // team1 and the team numbered by comStat 1 point each; a loss gives that team 3.
                if (PlayerPrefs.GetInt("comStat") <= 4)
                {
                    //set win,draw or lose
                    if (GLOBAL.teamScore > GLOBAL.opponentScore)
                    {
                        PlayerPrefs.SetInt("team1score", PlayerPrefs.GetInt("team1score") + 3);
                    }
                    else if (GLOBAL.teamScore == GLOBAL.opponentScore)
                    {
                        PlayerPrefs.SetInt("team1score", PlayerPrefs.GetInt("team1score") + 1);
                        PlayerPrefs.SetInt("team" + PlayerPrefs.GetInt("comStat") + "score", PlayerPrefs.GetInt("team" + PlayerPrefs.GetInt("comStat") + "score") + 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("team" + PlayerPrefs.GetInt("comStat") + "score", PlayerPrefs.GetInt("team" + PlayerPrefs.GetInt("comStat") + "score") + 3);
                    }



                    //set the scores for the other matches
                    ArrayList teams = new ArrayList() { 2, 3, 4 };

                    //remove this group's number
                    teams.Remove(PlayerPrefs.GetInt("comStat"));
                    //game outcome for rand
                    int outcome = Random.Range(0, 3);

                    // Simulates the match between the two remaining teams. Outcome 0 is a draw
                    // worth 1 point each, 1 gives teams[0] 3, and 2 gives teams[1] 3; at comStat
                    // 3, teams is {2, 4}.
                    if (outcome == 0)
                    {
                        PlayerPrefs.SetInt("team" + teams[0] + "score", PlayerPrefs.GetInt("team" + teams[0] + "score") + 1);
                        PlayerPrefs.SetInt("team" + teams[1] + "score", PlayerPrefs.GetInt("team" + teams[1] + "score") + 1);
                    }
                    if (outcome == 1)
                    {
                        PlayerPrefs.SetInt("team" + teams[0] + "score", PlayerPrefs.GetInt("team" + teams[0] + "score") + 3);
                    }
                    if (outcome == 2)
                    {
                        PlayerPrefs.SetInt("team" + teams[1] + "score", PlayerPrefs.GetInt("team" + teams[1] + "score") + 3);
                    }

                }


                // Stage 8 skips the interstitial.
                if (PlayerPrefs.GetInt("comStat") == 8)
                {
                    showAds = false;
                }

            }
        }
        else
        {
            // Outside competition, the player's team comes from "team", and the advance and
            // separator children are hidden.
            team.GetComponent<SpriteRenderer>().sprite = gt.getName(PlayerPrefs.GetInt("team").ToString());
            transform.FindChild("advance").gameObject.SetActive(false);
            transform.FindChild("separator").gameObject.SetActive(false);
        }

        opponent.GetComponent<SpriteRenderer>().sprite = gt.getName(PlayerPrefs.GetInt("opponent").ToString());

        teamScore.GetComponent<Text>().text = GLOBAL.teamScore.ToString();
        opponentScore.GetComponent<Text>().text = GLOBAL.opponentScore.ToString();

        // Update passes this flag to the animator on the next frame.
        show = true;

        bg.SetActive(true);
        soundTrack.SetActive(true);


        if (showAds)
        {
            FreeCredits.actualAdType = "int";
            InterstitialRequester.Create().Request();
        }

       

        // Cleared after each shown result, so the next loss or draw goes to the rematch panel
        // again.
        skipped = false;
    }

    /// <summary>
    /// Accepts a loss or draw without a rematch; with skipped set, showScore passes the rematch
    /// check and records the result.
    /// </summary>
    public void skipRematch()
    {
        skipped = true;
        showScore();
    }

}
