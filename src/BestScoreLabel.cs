using UnityEngine;

public class BestScoreLabel : MonoBehaviour {
	
	private int punti;
	
	// Use this for initialization
	void Start () {
		// GetInt returns 0 if "BestScore" was never saved, so the label shows "BEST: 0".
		punti = PlayerPrefs.GetInt("BestScore");
		GetComponent<TextMesh>().text = "BEST: " + punti;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
