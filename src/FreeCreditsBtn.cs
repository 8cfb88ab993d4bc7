/*
 * Counts down once a second from 99 on two digit sprites. When it reaches zero it becomes a button
 * that opens the free-credits panel.
 */
using UnityEngine;

public class FreeCreditsBtn : MonoBehaviour {

	public Sprite[] nums;
	public SpriteRenderer d, u;
	public Sprite btnSprite;
	public FreeCredits freeCreditsPanel;
	bool active;
	int t = 99;

	void Start () {
		InvokeRepeating("countDown", 1, 1);
	}

	void countDown(){
		if(t>0){
			t--;
			// Shows the tens and units digits, so t = 42 displays 4 and 2.
			d.sprite = nums[t/10];
			u.sprite = nums[t%10];
		} else{
			CancelInvoke("countDown");
			GetComponent<SpriteRenderer>().sprite = btnSprite;
			active = true;
			d.gameObject.SetActive(false);
			u.gameObject.SetActive(false);
		}
	}

	void OnMouseDown(){
		if(active){
			freeCreditsPanel.showPanel();
		}
	}
}
