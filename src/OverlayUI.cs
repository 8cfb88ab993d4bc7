/*
 * Plays the overlay's show and hide states on request; onAnimEnd switches the object off, so
 * callers reactivate it before show.
 */
using UnityEngine;

public class OverlayUI : MonoBehaviour {
    private Animator anim;

    void Awake() {
        this.anim = this.GetComponent<Animator>();
    }

    public void show()
    {
        this.anim.Play("overlayUIshow");
    }

    public void hide()
    {
        this.anim.Play("overlayUIhide");
    }

    public void onAnimEnd()
    {
        this.gameObject.SetActive(false);
    }
}
