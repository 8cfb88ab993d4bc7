/*
 * Displays a short message by setting the text and playing the toast animation; each call replaces
 * the previous text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour {

    public Text txt;
    private Animator anim;

    void Awake()
    {
        this.anim = this.GetComponent<Animator>();
    }

	public void show(string s)
    {
        this.txt.text = s;
        this.anim.Play("ToastShow");
    }
}
