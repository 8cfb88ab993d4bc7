/*
 * Shows the banner for the current competition round. The static show flag drives the animator,
 * and actualRound picks the sprite every frame; any negative value means game over.
 */
using UnityEngine;

public class Round : MonoBehaviour {
	private Sprite[] rounds;

	public Sprite round16;
	public Sprite quarter;
	public Sprite semi;
	public Sprite final;
	public Sprite congra;
	public Sprite gameover;

	public static bool show;
	public static int actualRound;

	private SpriteRenderer sr;
	private Animator anim;

	void Start()
    {
		// Index 0 is the round of 16, then quarter, semi, final and 4 the congratulation, so a
		// non-negative actualRound must stay within 0–4.
		rounds = new Sprite[] { this.round16, this.quarter, this.semi, this.final, this.congra };
		sr = this.GetComponent<SpriteRenderer> ();
		anim = this.GetComponent<Animator> ();
	}

	void Update ()
	{
		anim.SetBool ("show", show);
		if (Round.actualRound >= 0)
        {
			sr.sprite = rounds [Round.actualRound];
		} else
        {
			sr.sprite = this.gameover;
		}
	}
}
