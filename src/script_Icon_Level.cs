using UnityEngine;

public class script_Icon_Level : MonoBehaviour {

	/// <summary>
	/// Set by the level-selection grid from saved progress. Taps are acted on only when this is
	/// true.
	/// </summary>
	public bool unlocked;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
