using UnityEngine;

public class ParteCorpo : MonoBehaviour {
	
	public PhysicsMaterial2D material; // Materiale che si setta sul collider per mitigare il rimbalzo
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// When this body part hits "terra", the ground's shared material is swapped to damp the
	/// bounce, which affects every collider sharing it.
	/// </summary>
	void OnCollisionEnter2D (Collision2D col){
		if (col.collider.name.Equals ("terra")) {
			col.collider.sharedMaterial = material;
		}
	}
}
