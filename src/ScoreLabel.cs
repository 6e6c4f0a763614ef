using UnityEngine;

public class ScoreLabel : MonoBehaviour {
	
	private int punti;
	
	#region MonoBehaviour

    // Use this for initialization
    void Start () {
		// This is the last run's score, read once on load. It is 0 if no run was saved.
		punti = PlayerPrefs.GetInt("punteggio_ultima_partita_resistenza");
		GetComponent<TextMesh>().text = "SCORE: "+punti;
    }
    
    // Update is called once per frame
    void Update () {
	}
    
	#endregion
}
