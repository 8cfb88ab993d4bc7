/*
 * Once, at Start, shows the banner GetTeam returns for the saved "opponent" id, found on the
 * object named GLOBAL.
 */
using UnityEngine;

public class enemyBanner : MonoBehaviour {

    private GetTeam gt;
    private SpriteRenderer sr;

    // Use this for initialization
    void Start () {
        gt = GameObject.Find("GLOBAL").GetComponent<GetTeam>();
        sr = GetComponent<SpriteRenderer>();
        sr.sprite = gt.getBanner(PlayerPrefs.GetInt("opponent").ToString());
    }
}
