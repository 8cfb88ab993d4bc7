/*
 * Opens the competition panel on tap. It first marks whether a saved competition can be resumed,
 * then hides the menu icons and shows the overlay and panel. Its own visibility follows the static
 * show flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class competitionBtn : MonoBehaviour {

	//Updated from parent settings buttons
	private Animator anim;
	public static bool show;
	public Sprite load;
	public Sprite notload;
	public GameObject loadBtn;

	void Start ()
    {
		anim = GetComponent<Animator> ();
	}

	void Update ()
    {
		anim.SetBool ("show", show);
	}

	void OnMouseDown ()
    {
        // Can't move on button if there is something on the button !
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            // A positive stage other than 9 counts as a run in progress, e.g. stage 3 enables
            // loading; 0, -1 and 9 do not.
            if (PlayerPrefs.GetInt("comStat") > 0 && PlayerPrefs.GetInt("comStat") != 9){
                loadBtn.GetComponent<SpriteRenderer>().sprite = load;
                loadgameBtn.active = true;
            } else {
                loadBtn.GetComponent<SpriteRenderer>().sprite = notload;
                loadgameBtn.active = false;
            }
            iconsMenu.show = false;
            Overlay.show = true;
            comPanel.show = true;
        }
	}
}
