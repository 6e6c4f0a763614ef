using UnityEngine;

public class MantieniSuonoCentrale : MonoBehaviour {
	GameObject TimerSuono;
	// Use this for initialization
	void Start () {
		// The object named "Timer" is moved onto this object every frame after movement, so it
		// always sits at the same position.
		TimerSuono = GameObject.Find ("Timer");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		TimerSuono.transform.position = transform.position;
	}
}
