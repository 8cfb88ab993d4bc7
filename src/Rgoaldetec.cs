using UnityEngine;

/// <summary>
/// Trigger behind the computer's goal: a ball entering it scores for the player, once per goal
/// while the clock runs.
/// </summary>
public class Rgoaldetec : MonoBehaviour {
	public AudioClip goal1;
	public AudioClip goal2;
	public AudioClip goal3;
	public AudioClip goal4;
	public GameObject scoreText;

	private void OnTriggerEnter2D (Collider2D col){
		// The scored flag blocks counting the same goal twice until goal.goalAnim clears it, and
		// timeUp stops scoring after the final whistle.
		if(col.CompareTag("ball") && !goal.scored && !time.timeUp){
			ball.mine = false;
			playerControl.score++;
			GLOBAL.teamScore++;
			goal.scored = true;

			scoreText.GetComponent<GUIText>().text = playerControl.score + "-" + enemy.score;

			// Random.Range with ints excludes the upper bound, so s is 0 to 3 and exactly one of
			// the four clips plays.
			int s = Random.Range(0,4);

			if(s == 0)
				AudioSource.PlayClipAtPoint(goal1, Camera.main.transform.position);
			if(s == 1)
				AudioSource.PlayClipAtPoint(goal2, Camera.main.transform.position);
			if(s == 2)
				AudioSource.PlayClipAtPoint(goal3, Camera.main.transform.position);
			if(s == 3)
				AudioSource.PlayClipAtPoint(goal4, Camera.main.transform.position);
		}
	}
}
