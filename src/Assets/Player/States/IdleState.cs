/*
 * Holds the player until the first roll or jump press, then sets corri and switches to CorsaState.
 */
using UnityEngine;
using Assets.Player.States;

namespace Assets.Player.States{
public class IdleState : StateInterfaccia {
	
	StateManager manager;
	
	public IdleState(StateManager managerref){
		manager = managerref;
	}
	
	public void StateUpdate(){
		
		if(manager.tasto_rotola > 0 || manager.tasto_salta > 0){


			manager.corri = true;
			// Both presses are cleared so the starting tap does not also jump or roll in
			// CorsaState.
			manager.tasto_salta = 0f;
			manager.tasto_rotola = 0f;
			manager.SwitchState(new CorsaState(manager));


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
