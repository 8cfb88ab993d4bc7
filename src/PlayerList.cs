/*
 * Turns horizontal swipes into page changes across eight pages and feeds the page number to the
 * animator. Each frame it also publishes the list's position through static fields. Escape returns
 * to the "home" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class PlayerList : MonoBehaviour {

    private Vector2 fp;   //first finger position
    private Vector2 lp;   //last finger position

    private Animator animator;

    public static int test;
    public static int pageNum;
    /// <summary>
    /// Copied from the transform every frame, so other scripts can read the position without a
    /// reference.
    /// </summary>
    public static float listX;
    public static float listY;

    void Start ()
    {
        animator = GetComponent<Animator>();
        test = 0;
        pageNum = 1;
    }
    
    void Update ()
     {
        listX = transform.position.x;
        listY = transform.position.y;

        animator.SetInteger("List", pageNum);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("home");
        }
         
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                //save began touch 2d point
                fp = touch.position;
                // Setting both ends to the start point means a tap without movement yields a
                // difference of zero and no page change.
                lp = touch.position;
            }
            if (touch.phase == TouchPhase.Moved)
            {
                //save ended touch 2d point
                lp = touch.position;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                // A finger moving more than 80 pixels left, e.g. from x 500 to 400, advances a
                // page; moving right goes back; pages stay within 1–8.
                if (fp.x - lp.x > 80)    
                {
                    if (pageNum < 8)
                        pageNum = pageNum + 1;
                }
                else if (fp.x - lp.x < -80)   
                {
                    if (pageNum > 1)
                        pageNum = pageNum - 1;
                }
                animator.SetInteger("List", pageNum);
            }
        }
     }
}
