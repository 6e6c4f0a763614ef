/*
 * Creates two copies of the sensore_morte prefab, 13 units below and above this object, stretched
 * to 100 by 0.5 and both named "sensore_morte". It then moves them every frame so they keep those
 * offsets as the object moves.
 */
using UnityEngine;

public class Script_camera_morte : MonoBehaviour {
	
	// Sensori di morte
	public GameObject sensore_morte;
	
	private GameObject sen1;
	private GameObject sen2;
	
	
	
	// Use this for initialization
	void Start () {
        // Sensore di fondo
        sen1 = (GameObject)Instantiate(sensore_morte);

		sen1.transform.position = new Vector3(transform.position.x, transform.position.y - 13, transform.position.z);
		sen1.transform.localScale = new Vector3(100,0.5f,1);
		sen1.name = "sensore_morte";
		
		// Sensore di alto
		sen2 = (GameObject)Instantiate(sensore_morte);

		sen2.transform.position = new Vector3(transform.position.x, transform.position.y + 13, transform.position.z);
		sen2.transform.localScale = new Vector3(100,0.5f,1);
		sen2.name = "sensore_morte";
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only position is updated, so each sensor's scale and name stay as set in Start.
		sen1.transform.position = new Vector3(transform.position.x, transform.position.y - 13, transform.position.z);
		sen2.transform.position = new Vector3(transform.position.x, transform.position.y + 13, transform.position.z);
	}
}
