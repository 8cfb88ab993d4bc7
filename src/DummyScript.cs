/*
 * Training dummy that steps through the saved opponents. A ball hitting it at a relative speed
 * above 8 knocks it over. One second later it shows the next face and stands back up at its start
 * spot, or after index 6 it hides the controls and sets dummyPlayer.kickedAll.
 */
using UnityEngine;
using System.Collections;

public class DummyScript : MonoBehaviour {

	public int n;
	public SpriteRenderer head;
	public GameObject player, btns, hitThem;
	string[] oppos;
	Vector2 pos;
	GameObject globals;
	GetTeam teams;
	Collider2D cl;
	Rigidbody2D rb;
	AudioSource sound;

	void Start () {
		cl = GetComponent<Collider2D>();
		rb = GetComponent<Rigidbody2D>();
		sound = GetComponent<AudioSource>();
		n = 0;
		globals = GameObject.Find("GLOBAL");
		teams = (GetTeam)globals.GetComponent(typeof(GetTeam));
		// Opponents are saved as one string separated by '|'. Because n reaches 6 through ++n, at
		// least seven entries are read.
		oppos = PlayerPrefs.GetString("oppos").Split('|');
		head.sprite = teams.getFace(oppos[n]);
		pos = transform.position;
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.CompareTag("ball") && col.relativeVelocity.magnitude > 8){
			// Turning the collider into a trigger lets the dummy fall through instead of being hit
			// again during the one-second wait.
			cl.isTrigger = true;
			sound.Play();
			StartCoroutine(resetDummy());
		}
	}

	IEnumerator resetDummy(){
		yield return new WaitForSeconds(1f);
		if(n == 6){
			btns.SetActive(false);
			hitThem.SetActive(false);
			showTrophy();
		}
		else{
			head.sprite = teams.getFace(oppos[++n]);
			rb.velocity = Vector2.zero;
			rb.angularVelocity = 0;
			transform.rotation = Quaternion.identity;
			transform.position = pos;
			cl.isTrigger = false;
		}
	}

	void showTrophy(){
		dummyPlayer.kickedAll = true;
	}
}
