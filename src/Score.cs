using UnityEngine;

public class Score : MonoBehaviour {
	
	// Punteggio
	public float score;
	
	// Script del player
	private StateManager player_script;
	
	// Text mesh del punteggio
	private TextMesh text;
	

	// Use this for initialization
	void Start () {
		
		player_script = GameObject.Find("Player").GetComponent<StateManager>();
		
		text = GameObject.Find("Score").GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The label only changes while the player runs at a nonzero speed, so it freezes on stop
		// or death. The cast truncates, so 12.9 shows as 12.
		if(player_script.corri && player_script.velocita != 0 ){
			// Aggiornamento del punteggio
            text.text = "" + (int)score;
		}
	}
}
