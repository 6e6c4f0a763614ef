using UnityEngine;
using Assets.Player.States;

namespace Assets.Player.States{
public class FrontFlipState : StateInterfaccia {
	
	StateManager manager;
	bool collided= false;
	
	/// <summary>
	/// While flipping, collisions between layers 8 and 9 are ignored, so obstacles are passed
	/// through in the air.
	/// </summary>
	public FrontFlipState(StateManager managerref){
		/* 
		 * Oltre a cambiare l'animazione passa a stato di FrontFlipState (la prima animazione del gioco e probabilmente quella più importante)
		 * 
		 * Uso IgnoreLayerCollision per interpellare l'ignorazione delle collisioni tra player e i varii ostacoli tramite la classe Physics2D.
		 */
		Physics2D.IgnoreLayerCollision (8, 9, true); // Disabled collisioni tra il giocatore (8) e gli ostacoli (9) per simulare il volo stile mario
		// The jump sound is muted once the level is completed.
		if(!GameObject.Find ("Main_Camera").GetComponent<StateManagerCamera> ().completed){
		GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().salto);
		}
		manager = managerref;
		manager.animazioneManager.SetAnimation(manager.spritesFrontFlip, false, (float)0.038);

	}
	
	public void StateUpdate(){
		// Return to running only after both landing and the flip animation ending, so a short hop
		// still finishes the flip.
		if(collided && manager.animazioneManager.isFinished()){
			manager.SwitchState(new CorsaState(manager));
		}
	}

	public void TriggerEnter(Collider2D col){
		
	}
	
	public void TriggerExit(Collider2D col){
		
	}
	
	public void CollisionExit(Collision2D col) {
		
	}

	/// <summary>
	/// Only landing on "terra" restores the layer 8 to 9 collisions; any other contact keeps them
	/// off.
	/// </summary>
	public void CollisionEnter(Collision2D col){
		if (col.collider.name == "terra") {
			Physics2D.IgnoreLayerCollision (8, 9, false);
			float gravita = GameObject.Find ("Player").GetComponent<Gravita>().gravita;
			// A buffered jump on landing chains straight into the next jump without passing
			// through running.
			if (manager.tasto_salta > 0) {
				Debug.Log ("Jump");
				manager.tasto_salta = 0f;
				

				
				/* 
				 * Nel caso ci sia stato salto gravitazionale la collisione viene impostata a 0 e viene effettuato un controllo tramite
				 * gli if più interni sulla pressione del tasto salto.
				 * 
				 *  In caso di pressione del tasto salto la velocitá di primo impulso verticale viene settata a -70 nel caso
				 *  di gravitá negativa.
				 *
				 * Per fare questo ho dovuto riutilizzare la velocitá di gravitá, motivo principale è che avendo la gravita impostata a +3
				 * era necessario utilizzae un calcolo particolare per far si di mantenere il comportamento (-70 o +70 nel caso di gravitá negativa)
				 * 
				 * Viene infine resettata la variabile salto gravitazionale, viene invertita la variabile di gravita e ne viene invertita la velocitá di
				 * primo impulso.
				 * 
				 * In caso non ci sia stato salto gravitazionale viene impostato il valore di -43 nel caso di non grande impulso, oppure -45
				 * nel caso venga utilizzata la variabile di grande_salto.
				 * 
				 * Altri controlli sono la gestione di salto to_cat, in questo caso si switcha ad uno stato di SaltoToCat e salto frontale 
				 */
				if(manager.salto_gravitazionale){
					manager.contatto = 0;
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().cambioGravita);
					GameObject.Find("Player").GetComponent<Gravita>().gravita *=-1;
					GameObject.Find("Player").GetComponent<StateManager>().salto_gravitazionale = false;
					manager.rigidbody2D.velocity = new Vector2(manager.rigidbody2D.velocity.x, (-70*gravita)/(System.Math.Abs(gravita)));
					GameObject.Find("Player").transform.localScale = new Vector3(GameObject.Find("Player").transform.localScale.x, GameObject.Find("Player").transform.localScale.y*-1,GameObject.Find ("Player").transform.localScale.z);
					manager.salto_gravitazionale = false;
					// After a gravity jump the state goes to running, not flipping, so obstacle
					// collisions stay on.
					manager.SwitchState(new CorsaState(manager));
				} else {
					if (manager.grande_salto == false) {
						manager.rigidbody2D.velocity = new Vector2 (manager.rigidbody2D.velocity.x, (-43*gravita)/(System.Math.Abs(gravita)));
					} else {
						manager.rigidbody2D.velocity = new Vector2 (manager.rigidbody2D.velocity.x, (-45*gravita)/(System.Math.Abs(gravita)));
					}

					if(manager.salto_to_cat){
						GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().salto);
						manager.SwitchState(new SaltoToCatState(manager));
					} else {
						manager.SwitchState(new FrontFlipState(manager));
					}
				}


			} else if (manager.tasto_rotola > 0) {
				manager.tasto_rotola = 0;
				manager.SwitchState (new RollState (manager));
			} else {
				// Landing with no input just marks the ground hit, and StateUpdate finishes the
				// switch.
				collided = true;
			}	
		}
	}

}
}
