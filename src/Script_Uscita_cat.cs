using UnityEngine;

/// <summary>
/// verso is a public int with no behaviour of its own in this class.
/// </summary>
public class Script_Uscita_Cat : MonoBehaviour {

    public int verso;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
