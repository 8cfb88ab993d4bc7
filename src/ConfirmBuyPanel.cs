/*
 * Confirmation panel for buying a team. showPanel stores the team and cost and animates the panel
 * in with the overlay. Confirming unlocks the team, takes the cost from the saved bills and
 * refreshes the UI, while closing only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmBuyPanel : MonoBehaviour {

	public Text costTxt;
	Animator anim;
	public UIscript uiScript;
	teamSelect team;
	int cost;
	public OverlayUI overlayUI;

	private void Awake(){
		anim = GetComponent<Animator>();
	}

	public void showPanel(teamSelect t, int c){
		// The team and cost are kept here so that onConfirmClick acts on the same offer that was
		// shown.
		team = t;
		cost = c;
		costTxt.text = cost.ToString();
		anim.Play("confirmPanelShow");
		overlayUI.gameObject.SetActive(true);
		overlayUI.show();
	}

	public void onConfirmClick(){
		Debug.Log("confirm buy clicked !");
		team.unlockTeam();
		PlayerPrefs.SetInt("bills", PlayerPrefs.GetInt("bills")-cost);
		uiScript.updateTxt();
		uiScript.animateBills(-cost, 0);
		overlayUI.hide();
		anim.Play("confirmPanelHide");

	}

	public void onCloseClick(){
		Debug.Log("close panel clicked !");
		overlayUI.hide();
		anim.Play("confirmPanelHide");
	}

	void onAnimEnd(){
		gameObject.SetActive(false);
	}
}
