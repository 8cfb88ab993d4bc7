/*
 * Each frame copies the static show flag to the animator. When shown, it activates and shows the
 * level line and enables bg; when hidden, it only hides the level line and leaves bg active.
 */
using UnityEngine;

public class iconsMenu : MonoBehaviour {

    private Animator anim;
    public static bool show;
    public GameObject bg;
    public LevelLine levelLine;

    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        anim.SetBool("show", show);

        if (show)
        {
            levelLine.gameObject.SetActive(true);
            levelLine.show();
            bg.SetActive(true);
        }
        else
        {
            levelLine.hide();
        }


    }
}
