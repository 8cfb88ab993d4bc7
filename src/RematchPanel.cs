/*
 * Offers a rematch after a match. Trying again costs 2 bills and recreates the game scene one
 * second later; without enough bills it opens the need-credits panel instead. Continue tells the
 * result panel to skip the rematch. Both paths hide the panel, and onAnimEnd then turns it off
 * after a delay.
 */
using UnityEngine;
using System.Collections;

public class RematchPanel : MonoBehaviour {
    private Animator anim;
    public UIscript uiScript;
    public resultPanel resPanel;
    public GameObject gameScene;
    public NeedCreditsPanel needCreditsPanel;

    void Awake()
    {
        this.anim = this.GetComponent<Animator>();
    }

    public void showPanel()
    {
        this.anim.Play("confirmPanelShow");
    }

    public void onTryAgainClick()
    {
        Debug.Log("onTryAgainClick");
        // Exactly 2 bills is enough and leaves 0; e.g. 5 bills become 3.
        if (PlayerPrefs.GetInt("bills") >= 2)
        {
            PlayerPrefs.SetInt("bills", PlayerPrefs.GetInt("bills") - 2);
            // The stored count is already lowered, so updateTxt shows the new value while the
            // particle effect plays.
            uiScript.animateBills(-2);
            uiScript.updateTxt();
            this.hidePanel();
            StartCoroutine(this.restartMatch());
        }
        else
        {
            this.needCreditsPanel.gameObject.SetActive(true);
            this.needCreditsPanel.showPanel();
        }
    }

    public void onContinueClick()
    {
        Debug.Log("Continue clicked !");
        this.resPanel.skipRematch();
        this.hidePanel();
    }

    public void hidePanel()
    {
        this.anim.Play("confirmPanelHide");
    }

    void onAnimEnd()
    {
        StartCoroutine(this.delayDisable());
    }

    private IEnumerator delayDisable()
    {
        // Disabling the object stops its coroutines, so this 3 s wait leaves room for
        // restartMatch's 1 s delay when both run.
        yield return new WaitForSeconds(3f);
        this.gameObject.SetActive(false);
    }

    private IEnumerator restartMatch()
    {
        yield return new WaitForSeconds(1f);
        Instantiate(this.gameScene);
    }
}
