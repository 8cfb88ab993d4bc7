/*
 * Plays a particle burst sized to a bills amount. A gain plays without gravity for bills/10
 * seconds, and a loss plays with gravity 1 for -bills/15 seconds. The object disables itself 1.5
 * seconds after the particles stop.
 */
using UnityEngine;
using System.Collections;

public class particlesObject : MonoBehaviour {

    private ParticleSystem ps;

	void Awake () {

        ps = GetComponent<ParticleSystem>();
        
	}

    public void animate(int bills)
    {
        // Zero goes to subBills, which waits 0 seconds before stopping.
        if (bills > 0)
        {
            StartCoroutine(addBills(bills));
           
        }
        else
        {
            StartCoroutine(subBills(bills));
        }
        
    }


    IEnumerator addBills(int bills)
    {
        ps.gravityModifier = 0f;
        ps.Play();

        // For example, 10 bills play for 1 second, while -30 plays for 2 seconds in subBills.
        yield return new WaitForSeconds((bills * 1.0f)/10);
        ps.Stop();
        StartCoroutine(disableGO());
    }

    IEnumerator subBills(int bills)
    {
        ps.gravityModifier = 1f;
        ps.Play();

        yield return new WaitForSeconds((-bills * 1.0f) / 15);
        ps.Stop();
        StartCoroutine(disableGO());
    }

    IEnumerator disableGO()
    {
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
