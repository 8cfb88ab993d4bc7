/*
 * Copies the static show flag, which other scripts set, into the animator's "show" parameter every
 * frame.
 */
using UnityEngine;

public class Overlay : MonoBehaviour {

    //Updated from parent settings buttons
    private Animator anim;
    public static bool show;

    void Start()
    {
        this.anim = GetComponent<Animator>();

        // Clearing the static here makes each new instance start hidden.
        show = false;
    }

    void Update()
    {
        anim.SetBool("show", show);
    }
}
