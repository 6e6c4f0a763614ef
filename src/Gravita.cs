/*
 * Script utilizzato per sfruttare il rigidbody2D applicando a questo una gravitá che può cambiare
 * verso a seconda della pressione del tasto salto quando ha la variabile salto_gravitazionale impostata a true
 */
using UnityEngine;

/// <summary>
/// Applies a constant vertical force every physics step; flipping the sign of gravita reverses
/// gravity.
/// </summary>
public class Gravita : MonoBehaviour {
	
	public float gravita;
	
	void Start () {
		
	}
	
	void FixedUpdate() {
		rigidbody2D.AddForce ( new Vector2(0,gravita));
	}
}
