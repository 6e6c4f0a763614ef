using UnityEngine;
using System.Collections;

public class Script_Distruzione_Ostacoli : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Moves left at a constant 28 units per second. The coroutine removes the object once x is
		// below -35.
		rigidbody2D.velocity = new Vector2(-28,0);
		StartCoroutine(Distruzione());
	}
	
	// Update is called once per frame
	void Update () {
		
		// Questo script esegue dei controlli con lo script anche sui figli
		// Visibile l'oggetto principale, visibile i figli
		// Invisibile l'oggetto principale, invisibili i figli
		
		bool activeTot = GameObject.Find("Player").GetComponent<SpriteRenderer>().enabled;
		
		// The children copy the Player sprite's visibility. They are updated only when this
		// sprite's state differs from the Player's.
		if(GetComponent<SpriteRenderer>().enabled != activeTot)
		{			
			SpriteRenderer[] allRenderer = GetComponentsInChildren<SpriteRenderer>();
			          
	        foreach (SpriteRenderer renderer in allRenderer)
	        {
	            renderer.enabled = activeTot;
	        }
		}
	}
	
	IEnumerator Distruzione()
	{
		while(true)
		{
			if(transform.position.x < -35)
				Destroy(gameObject);
			
			// Position is checked once per second, not every frame.
			yield return new WaitForSeconds(1.0f);
		}
	}
}
