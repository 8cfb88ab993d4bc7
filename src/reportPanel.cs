using UnityEngine;

/// <summary>
/// Opens and closes the report panel through its animator. Start resets it to hidden.
/// </summary>
public class reportPanel : MonoBehaviour {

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
