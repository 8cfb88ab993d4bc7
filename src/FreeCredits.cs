/*
 * Free-credits panel built on the Fyber SDK. Awake starts the SDK and subscribes to its callbacks,
 * and OnDestroy unsubscribes them. Watching a video requests a rewarded ad, shows a spinner and
 * arms a 13-second timeout. An available ad cancels the timeout and plays, and a finished ad
 * triggers a virtual-currency request whose positive delta is added to the saved bills. Failures
 * cancel the timeout, hide the spinner and report through the toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using FyberPlugin;

public class FreeCredits : MonoBehaviour {

	Animator anim;
	private Settings settings;
	public GameObject loadingSpinner;
	public Toast toast;
	public UIscript uiScript;
	public OverlayUI overlayUI;

	/// <summary>
	/// Static, and set by the click handlers to "vid" or "ofw", so that OnRequestFail knows which
	/// kind of request failed.
	/// </summary>
	public static string actualAdType;


	void Awake(){
		anim = GetComponent<Animator>();
		String APP_ID = "YOUR_APP_ID";
		this.settings = Fyber.With (APP_ID).WithSecurityToken ("YOUR_SECURITY_TOKEN").Start();
		FyberCallback.AdAvailable += OnAdAvailable;
		FyberCallback.AdFinished += OnAdFinished;
		FyberCallback.AdNotAvailable += OnAdNotAvailable;
		FyberCallback.RequestFail += OnRequestFail;
		FyberCallback.VirtualCurrencySuccess += OnCurrencyResponse;
		FyberCallback.VirtualCurrencyError += OnCurrencyErrorResponse;
		InstallReporter.Create(APP_ID).Report ();
	}

	void OnDestroy(){
		FyberCallback.AdAvailable -= OnAdAvailable;
		FyberCallback.AdFinished -= OnAdFinished;
		FyberCallback.AdNotAvailable -= OnAdNotAvailable;
		FyberCallback.RequestFail -= OnRequestFail;
		FyberCallback.VirtualCurrencySuccess -= OnCurrencyResponse;
		FyberCallback.VirtualCurrencyError -= OnCurrencyErrorResponse;
	}


	public void OnAdAvailable (Ad ad){
		// Cancels the pending timeout so its toast does not appear once an ad has started.
		CancelInvoke("timeout");
		loadingSpinner.SetActive(false);
		ad.Start();
	}

	public void OnAdFinished (AdResult result){
			VirtualCurrencyRequester.Create().Request();
	}

	public void OnCurrencyResponse(VirtualCurrencyResponse response){
		int coins = (int)response.DeltaOfCoins;
		// Only a positive delta is credited. Zero or a negative value leaves the bills and the UI
		// untouched.
		if(coins>0){
		PlayerPrefs.SetInt("bills", PlayerPrefs.GetInt("bills")+coins);
		uiScript.animateBills(coins, 1);
		uiScript.updateTxt();
		}
	}

	public void OnCurrencyErrorResponse(VirtualCurrencyErrorResponse vcsError){
	}

	private void OnAdNotAvailable (AdFormat adFormat){
		CancelInvoke("timeout");
		toast.show("No video available in your country at the moment.");
		loadingSpinner.SetActive(false);
	}

	private void OnRequestFail (RequestError error){
		CancelInvoke("timeout");
		toast.show("RequestError: " + error.Description);
		// For video requests, any error other than UNABLE_TO_REQUEST_ADS adds a connection hint
		// after the raw description.
		if(actualAdType.Equals("vid") && !error.Equals(RequestError.UNABLE_TO_REQUEST_ADS)){
			toast.show("Error. Please check your internet connection and try again.");
		}
		loadingSpinner.SetActive(false);
	}

	public void showPanel(){
		anim.Play("confirmPanelShow");
		overlayUI.gameObject.SetActive(true);
		overlayUI.show();
	}

	public void onWatchVideoClick(){
		actualAdType = "vid";
		RewardedVideoRequester.Create().Request();
		loadingSpinner.SetActive(true);
		// Runs timeout after 13 seconds unless an ad callback cancels it first.
		Invoke("timeout", 13f);
	}
	public void onCompleteTaskClick(){
		actualAdType = "ofw";
		// Unlike the video request, this arms no spinner and no timeout.
		OfferWallRequester.Create().Request();
	}

	public void onCloseClick(){
		overlayUI.hide();
		anim.Play("confirmPanelHide");
	}

	void onAnimEnd(){
	}

	void timeout(){
		loadingSpinner.SetActive(false);
		toast.show("Timeout. Please check your internet connection and try again.");
	}
}
