/*
 * Once, at Start, shows the player's banner through GetTeam on the object named GLOBAL. The id
 * comes from "team1" in competition mode and from "team" otherwise.
 */
using UnityEngine;

public class playerBanner : MonoBehaviour {

    private GetTeam gt;
    private SpriteRenderer sr;

    // Use this for initialization
    void Start () {
        gt = GameObject.Find("GLOBAL").GetComponent<GetTeam>();
        sr = GetComponent<SpriteRenderer>();

        if (PlayerPrefs.GetString("mode") == "com")
        {
            sr.sprite = gt.getBanner(PlayerPrefs.GetInt("team1").ToString());
        }
        else
        {
            sr.sprite = gt.getBanner(PlayerPrefs.GetInt("team").ToString());
        }
    }

}
