using UnityEngine;
using Assets.Player.States;

namespace Assets.Player.States{
public class RollState : StateInterfaccia {
	/*
	 * Questo script viene utilizzato per la gestione dello stato di rotola
	 * 
	 * Effettua i controlli agli animation frame mentre il player si trova in questo stato per gestire oltre al cambio del collider anche la
	 * mutazione di stato in uno di corsa o di salto
	 */
	StateManager manager;
	float gravita;
	
	public RollState(StateManager managerref){
		// The roll sound is muted after completion.
		if(!GameObject.Find ("Main_Camera").GetComponent<StateManagerCamera> ().completed){
		GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().rotolamento);
		}
		// Gravity is read once at the start, so a flip during the roll is not seen.
		gravita = GameObject.Find ("Player").GetComponent<Gravita>().gravita;
		manager = managerref;
		manager.animazioneManager.SetAnimation(manager.spritesRoll, false, (float)0.025);	
		// The "morteGameObj" collider is off while rolling and must be turned back on at every
		// exit from this state.
		GameObject.Find("morteGameObj").GetComponent<BoxCollider2D>().enabled = false;
	}
	
	public void StateUpdate(){
		if(manager.animazioneManager.isFinished()){
			GameObject.Find("morteGameObj").GetComponent<BoxCollider2D>().enabled = true;
			manager.SwitchState(new CorsaState(manager));
		}
		
		if (manager.tasto_salta > 0 && manager.contatto > 0) {
			GameObject.Find("morteGameObj").GetComponent<BoxCollider2D>().enabled = true;
			// A gravity jump request goes to running, which performs the flip itself and leaves
			// tasto_salta set for it to use.
			if(manager.salto_gravitazionale){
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

				
				manager.tasto_salta = 0f;
			}
		}
	}
	
	public void TriggerEnter(Collider2D col){
		
	}
	
	public void TriggerExit(Collider2D col){
		
	}
	
	public void CollisionEnter(Collision2D col){
		
	}
	
	public void CollisionExit(Collision2D col) {
		
	}
}
}
