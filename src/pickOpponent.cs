using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Mirrors the static show flag into the opponent picker's animator.
/// </summary>
public class pickOpponent : MonoBehaviour {

    private Animator anim;
    public static bool show;

    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        anim.SetBool("show", show);

    }
}
