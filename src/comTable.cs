/*
 * Shows the competition league table of four teams. refresh reads each team's stored score, sorts
 * the scores from high to low and moves each team's name and score sprite to the row of its rank.
 * It then sets name sprites through GetTeam and score digits by field name. At stage 5 the top two
 * rows are tinted and pass records whether team1 qualified. Stage 9 after a final that was not
 * lost loads the celebration scene instead.
 */
using UnityEngine;

public class comTable : MonoBehaviour {

	//Updated from parent settings buttons
	public static bool pass;
	private Animator anim;
	public static bool show;
	public GameObject team1;
	public GameObject team2;
	public GameObject team3;
	public GameObject team4;
	public GameObject team1score;
	public GameObject team2score;
	public GameObject team3score;
	public GameObject team4score;
	/// <summary>
	/// Digit sprites for scores 0–9, fetched by field name in refresh.
	/// </summary>
	public Sprite score0;
	public Sprite score1;
	public Sprite score2;
	public Sprite score3;
	public Sprite score4;
	public Sprite score5;
	public Sprite score6;
	public Sprite score7;
	public Sprite score8;
	public Sprite score9;
	public GameObject globals;

	void Start ()
    {
		anim = GetComponent<Animator> ();

		show = false;
		pass = false;
	}

	void Update ()
    {
		anim.SetBool ("show", show);
	}

	public void refresh ()
    {
		if (PlayerPrefs.GetInt ("comStat") <= 5 && PlayerPrefs.GetInt ("comStat") != 9)
        {
			var scoreList = new System.Collections.Generic.List<int> ();

			scoreList.Add (PlayerPrefs.GetInt ("team1score"));
			scoreList.Add (PlayerPrefs.GetInt ("team2score"));
			scoreList.Add (PlayerPrefs.GetInt ("team3score"));
			scoreList.Add (PlayerPrefs.GetInt ("team4score"));
			// Sort then Reverse gives descending order; rows 0–3 are filled from the top slot at y
			// 2.0 downward.
			scoreList.Sort ();
			scoreList.Reverse ();

			var positions = new System.Collections.Generic.List<float> ();
			positions.Add (2.0f);
			positions.Add (0.7f);
			positions.Add (-0.7f);
			positions.Add (-2.0f);

			bool t1 = false;
			bool t2 = false;
			bool t3 = false;
			bool t4 = false;

			// Reset to white first, so a tint from an earlier refresh does not remain.
			team1.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			team2.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			team3.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			team4.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			// Each row takes the first of teams 1–4, in that order, whose score equals the row's
			// score and is not yet placed, so tied teams keep their number order; e.g. scores
			// 3,5,3,1 place team2, team1, team3, team4.
			for (int i = 0; i < 4; i++)
            {
				if (PlayerPrefs.GetInt ("team1score") == scoreList [i] && !t1)
                {
					team1.transform.localPosition = new Vector3 (-2.0f, positions [i], 0f);
					team1score.transform.localPosition = new Vector3(4.16f, positions[i], 0f);
					t1 = true;
					// Rows 0 and 1 qualify; only team1 sets pass, while the other teams are just
					// tinted.
					if (i < 2 && PlayerPrefs.GetInt ("comStat") == 5)
                    {
						team1.GetComponent<SpriteRenderer> ().color = new Color (0f, 1f, 1f);
						pass = true;
					}
				} else if (PlayerPrefs.GetInt ("team2score") == scoreList [i] && !t2)
                {
					team2.transform.localPosition = new Vector3 (-2.0f, positions [i], 0f);
					team2score.transform.localPosition = new Vector3(4.16f, positions[i], 0f);
					t2 = true;
					if (i < 2 && PlayerPrefs.GetInt ("comStat") == 5)
                    {
						team2.GetComponent<SpriteRenderer> ().color = new Color (0f, 1f, 1f);
					}
				} else if (PlayerPrefs.GetInt ("team3score") == scoreList [i] && !t3)
                {
					team3.transform.localPosition = new Vector3 (-2.0f, positions [i], 0f);
					team3score.transform.localPosition = new Vector3(4.16f, positions[i], 0f);
					t3 = true;
					if (i < 2 && PlayerPrefs.GetInt ("comStat") == 5)
                    {
						team3.GetComponent<SpriteRenderer> ().color = new Color (0f, 1f, 1f);
					}
				} else if (PlayerPrefs.GetInt ("team4score") == scoreList [i] && !t4)
                {
					team4.transform.localPosition = new Vector3 (-2.0f, positions [i], 0f);
					team4score.transform.localPosition = new Vector3(4.16f, positions[i], 0f);
					t4 = true;
					if (i < 2 && PlayerPrefs.GetInt ("comStat") == 5)
                    {
						team4.GetComponent<SpriteRenderer> ().color = new Color (0f, 1f, 1f);
					}
				}
			}

			GetTeam teams = (GetTeam)globals.GetComponent (typeof(GetTeam));
			// Team ids are stored as ints and passed to getName as strings.
			team1.GetComponent<SpriteRenderer> ().sprite = teams.getName(PlayerPrefs.GetInt ("team1").ToString());
			team2.GetComponent<SpriteRenderer> ().sprite = teams.getName(PlayerPrefs.GetInt ("team2").ToString());
			team3.GetComponent<SpriteRenderer> ().sprite = teams.getName(PlayerPrefs.GetInt ("team3").ToString());
			team4.GetComponent<SpriteRenderer> ().sprite = teams.getName(PlayerPrefs.GetInt ("team4").ToString());

			// GetField finds no field for a score outside 0–9, and the GetValue call then fails,
			// so stored scores must stay in that range.
			team1score.GetComponent<SpriteRenderer> ().sprite = (Sprite)GetType ().GetField ("score" + PlayerPrefs.GetInt ("team1score")).GetValue (this);
			team2score.GetComponent<SpriteRenderer> ().sprite = (Sprite)GetType ().GetField ("score" + PlayerPrefs.GetInt ("team2score")).GetValue (this);
			team3score.GetComponent<SpriteRenderer> ().sprite = (Sprite)GetType ().GetField ("score" + PlayerPrefs.GetInt ("team3score")).GetValue (this);
			team4score.GetComponent<SpriteRenderer> ().sprite = (Sprite)GetType ().GetField ("score" + PlayerPrefs.GetInt ("team4score")).GetValue (this);
		}

		// comStat 9 after a final that was not lost starts the celebration.
		if (PlayerPrefs.GetInt ("comStat") == 9 && GLOBAL.teamScore >= GLOBAL.opponentScore){
			// Resources.Load finds the prefab by this name in a Resources folder; each refresh
			// that meets the condition adds another copy.
			Instantiate (Resources.Load ("celebrationScene"));
		}
	}
}
