/*
 * Drives a touch-controlled player. Each frame it checks every touch, finds the collider under it
 * and maps tagged buttons to kicks through foot and to moves and jumps on the Rigidbody2D. While
 * the static kickedAll flag is set, touches are ignored and the player walks to a fixed spot. On
 * arrival the flag is cleared and celebrate runs once: it shows the trophy, plays the anthem, and
 * later fires the "up" trigger and a bills animation through UIscript.
 */
using UnityEngine;
using System.Collections;

public class dummyPlayer : MonoBehaviour {

    /// <summary>
    /// Set by a jump and cleared on touching ground, so onUpArrow allows one jump per landing.
    /// </summary>
    private bool jumped;
    private Rigidbody2D rb;

    public shoot foot;
    public static bool kickedAll = false;
    public GameObject trophy;
    public mainMenuTrophy trophyMainMenu;
    private AudioSource sound;
    public AudioClip anthem;

    // Use this for initialization
    void Start () {

        rb = GetComponent<Rigidbody2D>();
        sound = GetComponent<AudioSource>();

        // Starts set, so the player cannot jump before it first lands on ground.
        jumped = true;

        // IgnoreLayerCollision is global, so layers 8 and 9 stop colliding for every object in the
        // scene, not just this one.
        Physics2D.IgnoreLayerCollision(8, 9);
    }
	
	// Update is called once per frame
	void Update () {

        if (kickedAll)
        {

            // Runs only during the walk, because kickedAll is cleared when celebrate starts, so it
            // never cuts off the anthem.
            if(sound.isPlaying)
                sound.Stop();

            float x = transform.localPosition.x;

            // Arrival is x within 0.02 of -1; y is not tested, so the walk can end before y
            // reaches -2.362.
            if (x > -1.02f & x < -0.98f)
            {
                StartCoroutine(celebrate());
                kickedAll = false;
            }
            else
            {
                // Moves at most 0.1 local units per frame, so the walk speed depends on frame
                // rate.
                transform.localPosition = Vector2.MoveTowards(transform.localPosition, new Vector2(-1f, -2.362f), 0.1f);
            }


        }

        else
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                Vector2 touchPos = new Vector2(worldPoint.x, worldPoint.y);
                // OverlapPoint returns null when no collider is under the touch, and then every
                // branch below is skipped.
                Collider2D targetObject = Physics2D.OverlapPoint(touchPos);

                // Only stationary touches act, and they act every frame, so a finger that is
                // sliding triggers nothing.
                if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                {
                    if (targetObject)
                    {
                        if (targetObject.transform.gameObject.CompareTag("s"))
                        {
                            foot.shootball();
                        }
                        else if (Input.touchCount == 1)
                        {
                            // A lone held touch that is not on the shoot button releases the kick;
                            // with more fingers down another one may be holding it.
                            foot.unshootball();
                        }

                        if (targetObject.transform.gameObject.CompareTag("l"))
                        {
                            onLeftArrow();
                        }

                        if (targetObject.transform.gameObject.CompareTag("r"))
                        {
                            onRightArrow();
                        }

                        if (targetObject.transform.gameObject.CompareTag("u"))
                        {
                            onUpArrow();
                        }

                    }
                }

                // Releasing on an arrow stops horizontal motion; releasing on the jump button does
                // nothing.
                if (Input.GetTouch(i).phase == TouchPhase.Ended && targetObject)
                {
                    if (targetObject.transform.gameObject.CompareTag("s"))
                    {
                        foot.unshootball();
                    }

                    if (targetObject.transform.gameObject.CompareTag("r") || targetObject.transform.gameObject.CompareTag("l"))
                    {
                        onMoveBtnUp();
                    }

                }
            }
        }
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ground"))
        {
            jumped = false;
        }
    }


    public void onLeftArrow()
    {
        // Only x velocity is replaced, so a jump or fall in progress keeps its y speed.
        rb.velocity = new Vector2(-4.2f, rb.velocity.y);
    }

    public void onRightArrow()
    {
        rb.velocity = new Vector2(4.2f, rb.velocity.y);
    }

    public void onUpArrow()
    {
        if (!jumped)
        {
            // With the default force mode, 250 units of force are applied for a single physics
            // step.
            rb.AddForce(new Vector2(0, 250));
            jumped = true;
        }
    }

    public void onMoveBtnUp()
    {
        rb.velocity = new Vector2(0, rb.velocity.y);
    }

    IEnumerator celebrate()
    {
        foot.unshootball();
        trophy.SetActive(true);
        trophyMainMenu.show();
        sound.clip = anthem;
        sound.loop = false;
        sound.Play();

        // The trophy and anthem stay for 10 seconds before the animator moves on and UIscript
        // animates 10 bills and refreshes its text.
        yield return new WaitForSeconds(10);
        GetComponent<Animator>().SetTrigger("up");

        Camera.main.GetComponent<UIscript>().animateBills(10, 0);
        Camera.main.GetComponent<UIscript>().updateTxt();
    }

}
