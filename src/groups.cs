using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Mirrors the static show flag into the animator every frame. Other scripts toggle it.
/// </summary>
public class groups : MonoBehaviour {

    private Animator anim;
    public static bool show;

    // Use this for initialization
    void Start () {

        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

        anim.SetBool("show", show);

    }

}
