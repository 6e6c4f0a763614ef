using UnityEngine;
using Assets.Player.States;

namespace Assets.Player.States{
public class CorsaState : StateInterfaccia {
	
	StateManager manager;
	float gravita;

	public CorsaState(StateManager managerref){
		manager = managerref;
		manager.animazioneManager.SetAnimation(manager.spritesCorsa, true, (float)0.08);
	}

	/// <summary>
	/// Gravity is read each update because a gravity jump can flip its sign.
	/// </summary>
	public void StateUpdate(){
		gravita = GameObject.Find ("Player").GetComponent<Gravita>().gravita;
		// A jump needs both a buffered press and ground contact; the press is consumed right away.
		if ((manager.tasto_salta > 0) && (manager.contatto > 0)) {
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
				// The old gravita sign is used after the component flips, so the player is
				// launched at 70 toward the new gravity; for example, with +3 the result is -70.
				manager.rigidbody2D.velocity = new Vector2(manager.rigidbody2D.velocity.x, (-70*gravita)/(System.Math.Abs(gravita)));
				// The player is mirrored vertically so it stands upright on the new side.
				GameObject.Find("Player").transform.localScale = new Vector3(GameObject.Find("Player").transform.localScale.x, GameObject.Find("Player").transform.localScale.y*-1,GameObject.Find ("Player").transform.localScale.z);
				manager.salto_gravitazionale = false;
				
				
			} else {
				if (manager.grande_salto == false) {
					// Dividing by the absolute value keeps only the sign, so a normal jump is 43
					// (45 for a big jump) away from gravity whatever its strength.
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
			
		}
		// The roll also requires ground contact and consumes the press.
		if (manager.tasto_rotola > 0 && manager.contatto > 0) {
			manager.tasto_rotola = 0;
			manager.SwitchState (new RollState (manager));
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
