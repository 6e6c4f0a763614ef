/*
 * Each unpaused frame, moves the camera toward 7 units ahead of the player on the side
 * PlayerSprite faces, at 36 units per second, until the gap falls within 6 to 7 units; then it
 * snaps to that exact offset. A facing change clears the snap, and height eases toward y + 5 at 16
 * units per second.
 */
using UnityEngine;
using Assets.Script.CameraScript;

namespace Assets.Script.CameraScript{
public class SeguiOrizzontalmenteState : CameraState {
	/*
	 * In questo stato la camera segue il player mantenendo sia la distanza sull'asse y che sull'asse orizzontale
	 */

	
	StateManagerCamera manager;
	
	float y;
	/// <summary>
	/// Camera height at construction; only this, not the current height, decides whether the
	/// vertical move runs at all.
	/// </summary>
	float initial_y;
	float verso;
	bool RaggiuntaPosizioneOrizzontale;
	
	public SeguiOrizzontalmenteState(StateManagerCamera managerref, float y_ref){
		manager = managerref;
		initial_y = manager.transform.position.y;
		y = y_ref;
	}
	
	public void StateUpdate(){
		if(Time.timeScale != 0) {
			if(verso != GameObject.Find("PlayerSprite").transform.localScale.x){
				RaggiuntaPosizioneOrizzontale = false;
				verso = GameObject.Find("PlayerSprite").transform.localScale.x;
			}
			
			Vector3 playerPosition = GameObject.Find("Player").transform.position;
			
			if(verso == 1.0f){
				
				// Example: player at x 10 and camera at 16.5 give a gap of 6.5, inside the band,
				// so from then on the camera is set to exactly 17 each frame.
				if(manager.transform.position.x - playerPosition.x > 6f){
					if(manager.transform.position.x - playerPosition.x < 7f){
						RaggiuntaPosizioneOrizzontale = true;
					}		
				}
				
				if (!RaggiuntaPosizioneOrizzontale) {
					manager.transform.position = Vector3.MoveTowards(manager.transform.position, new Vector3(playerPosition.x + 7f, manager.transform.position.y, manager.transform.position.z), 36f*Time.deltaTime);
				} else {
					manager.transform.position = new Vector3(playerPosition.x + 7f, manager.transform.position.y, manager.transform.position.z);
				}
				
				// Example: initial_y 3 and y 0 give |3 - 5| = 2, so the camera keeps moving toward
				// height 5; with initial_y 4.8 it never moves vertically.
				if(Mathf.Abs(initial_y - (y + 5f)) > 0.5f){
					manager.transform.position = Vector3.MoveTowards(manager.transform.position, new Vector3(manager.transform.position.x, y + 5f, manager.transform.position.z), 16f*Time.deltaTime);
				}
			}
			
			if(verso == -1.0f){
				
				if(manager.transform.position.x - playerPosition.x > -7f){
					if(manager.transform.position.x - playerPosition.x < -6f){
						RaggiuntaPosizioneOrizzontale = true;
					}		
				}
				
				if(manager.transform.position.x == playerPosition.x - 7f){
					RaggiuntaPosizioneOrizzontale = true;
				}
				
				if (!RaggiuntaPosizioneOrizzontale) {
					manager.transform.position = Vector3.MoveTowards(manager.transform.position, new Vector3(playerPosition.x - 7f, manager.transform.position.y, manager.transform.position.z), 36f * Time.deltaTime);
				} else {
					manager.transform.position = new Vector3(playerPosition.x - 7f, manager.transform.position.y, manager.transform.position.z);
				}
				
				if(Mathf.Abs(initial_y - (y + 5f)) > 0.5f){
					manager.transform.position = Vector3.MoveTowards(manager.transform.position, new Vector3( manager.transform.position.x, y + 5f, manager.transform.position.z), 16f*Time.deltaTime);
				}
			}
		}
	}
}
}
