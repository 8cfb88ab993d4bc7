/*
 * Keeps the cup and bill counters on screen in step with PlayerPrefs and grants 25 bills on first
 * launch. It also starts the bill particle effect, optionally after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIscript : MonoBehaviour {

    public Text cupTxt;
    public Text billTxt;

    public particlesObject billsParticles;

	void Start ()
    {
        // The flag is saved right after the grant, so the 25 bills are given only once while the
        // saved prefs persist; the grant replaces any existing bill count rather than adding to
        // it.
        if (PlayerPrefs.GetInt("firstTimeReward") < 1)
        {
            PlayerPrefs.SetInt("bills", 25);
            PlayerPrefs.SetInt("firstTimeReward", 1);
        }
        this.updateTxt();
	}

    public void updateTxt()
    {
        this.cupTxt.text = PlayerPrefs.GetInt("cups").ToString();
        this.billTxt.text = PlayerPrefs.GetInt("bills").ToString();
    }

    /// <summary>
    /// bills is the credit count passed to the particle effect; delay is in seconds before it
    /// starts.
    /// </summary>
    public void animateBills(int bills=10, int delay = 0)
    {
        StartCoroutine(this.animateBillsDelayed(bills, delay));
    }

    private IEnumerator animateBillsDelayed(int bills, int delay)
    {
        yield return new WaitForSeconds(delay);
        // The particle object is activated before animate is called, so it may start out disabled.
        this.billsParticles.gameObject.SetActive(true);
        this.billsParticles.animate(bills);
    }
}
