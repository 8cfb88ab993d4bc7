/*
 * Copies the static show flag into the animator each frame; Start clears it, so the panel begins
 * hidden after each load.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class groupHClick : MonoBehaviour {

    private Animator anim;
    public static bool show;

    // Use this for initialization
    void Start()
    {

        show = false;

        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        anim.SetBool("show", show);

    }

    void OnMouseDown()
    {

        // Clicks over a UI element are ignored; each other click opens the overlay and adds one to
        // GLOBAL.actualStat.
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            Overlay.show = true;
            show = true;
            GLOBAL.actualStat++;
        }
    }
}
