/*
 * Panel shown when credits are lacking: it opens together with the dimming overlay, then either
 * hands over to the free-credits panel or closes along with the overlay.
 */
using UnityEngine;

public class NeedCreditsPanel : MonoBehaviour {
    private Animator anim;
    public OverlayUI overlayUI;
    public FreeCredits freeCreditsPanel;

    void Awake() {
        this.anim = this.GetComponent<Animator>();
    }

    public void showPanel()
    {
        this.anim.Play("confirmPanelShow");
        this.overlayUI.gameObject.SetActive(true);
        this.overlayUI.show();
    }

    public void onFreeCreditsClick()
    {
        Debug.Log("Free Credits clicked !");
        this.freeCreditsPanel.gameObject.SetActive(true);
        this.freeCreditsPanel.showPanel();
        // The overlay stays visible here while the free-credits panel takes over.
        this.anim.Play("confirmPanelHide");
    }

    public void onCloseClick()
    {
        Debug.Log("close panel clicked !");
        this.overlayUI.hide();
        this.anim.Play("confirmPanelHide");
    }

    /// <summary>
    /// Turns the panel off; no method in this class calls it.
    /// </summary>
    void onAnimEnd()
    {
        this.gameObject.SetActive(false);
    }
}
