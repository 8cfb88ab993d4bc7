using UnityEngine;

/// <summary>
/// Goal on the left side counts for the opponent.
/// </summary>
public class Lgoaldetec : MonoBehaviour {

    public AudioClip goal1;
    public AudioClip goal2;
    public AudioClip goal3;
    public AudioClip goal4;
    public GameObject scoreText;


    void OnTriggerEnter2D(Collider2D col)
    {
        // goal.scored stops one goal from being counted twice while the ball is still in the
        // trigger. timeUp blocks goals after time runs out.
        if (col.CompareTag("ball") && !goal.scored && !time.timeUp)
        {
            ball.mine = true;
            enemy.score++;
            // GLOBAL holds the score the result panel reads, because the match scene is destroyed
            // before results are shown.
            GLOBAL.opponentScore++; //global for final score
            goal.scored = true;
            scoreText.GetComponent<GUIText>().text = playerControl.score + "-" + enemy.score;
            // The upper bound of Range is exclusive, so i is 0 to 3, one value for each of the
            // four goal clips.
            int i = Random.Range(0, 4);

            if (i == 0)
            {
                AudioSource.PlayClipAtPoint(goal1, Camera.main.transform.position);
            }
            if (i == 1)
            {
                AudioSource.PlayClipAtPoint(goal2, Camera.main.transform.position);
            }
            if (i == 2)
            {
                AudioSource.PlayClipAtPoint(goal3, Camera.main.transform.position);
            }
            if (i == 3)
            {
                AudioSource.PlayClipAtPoint(goal4, Camera.main.transform.position);
            }

        }
    }
}
