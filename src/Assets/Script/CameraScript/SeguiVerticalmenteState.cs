using UnityEngine;
using Assets.Script.CameraScript;

namespace Assets.Script.CameraScript{
/// <summary>
/// Vertical follow state, easing toward 7 units ahead and 5 above the player at 30 units per
/// second, with no lock-on.
/// </summary>
public class SeguiVerticalmenteState : CameraState {
	/*
	 * In questo stato la camera segue la posizione del player mantenendo la distanza sull'asse x senza tenere conto dell'asse y
	 */
	StateManagerCamera manager;
	
	public SeguiVerticalmenteState(StateManagerCamera managerref){
		manager = managerref;
	}
	
	public void StateUpdate(){
		if(Time.timeScale != 0) {
			Vector3 playerPosition = GameObject.Find("Player").transform.position;

			// Facing is read from the sprite's x scale, so only exactly 1 or -1 moves the camera.
			if(GameObject.Find("PlayerSprite").transform.localScale.x == 1){
				manager.transform.position = Vector3.MoveTowards(manager.transform.position, new Vector3(playerPosition.x + 7f, playerPosition.y + 5f , manager.transform.position.z), 30f*Time.deltaTime);
			}
			if(GameObject.Find("PlayerSprite").transform.localScale.x == -1){
				manager.transform.position = Vector3.MoveTowards(manager.transform.position, new Vector3(playerPosition.x - 7f, playerPosition.y + 5f , manager.transform.position.z), 30f*Time.deltaTime);
			}
		}
	}
}
}
