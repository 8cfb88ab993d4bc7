using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Opens and closes the pause panel through its animator. Start resets it to hidden.
/// </summary>
public class pausepanel : MonoBehaviour {

    private Animator anim;
    public static bool show;

    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
        show = false;

    }

    // Update is called once per frame
    void Update()
    {

        anim.SetBool("show", show);

    }

}
