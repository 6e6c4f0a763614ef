using UnityEngine;

public class FPSCounter : MonoBehaviour {
	/* 
	 * Script per lo sviluppo utilizzata nei test per misurare il frame rate del gioco
	 */
	
	int maximum =0;
	int minimum = 1000;
	
	void Start () {}
	
	void Update () {
		
		// The frame rate comes from the last frame time; min and max only update while the player
		// is running, so the menu pause does not skew them.
		int fps= (int)(1/Time.deltaTime);
		
		if (GameObject.Find ("Player").GetComponent<StateManager> ().corri == true) {
			if(fps> maximum){
				maximum=fps;
			}
			if(fps<minimum){
				minimum=fps;
			}
		}
		gameObject.GetComponent<TextMesh> ().text= minimum+ "   " + fps + "   " + maximum;
	}
}
