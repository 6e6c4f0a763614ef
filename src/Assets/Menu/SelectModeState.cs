using UnityEngine;

namespace Assets.Menu
{
	/// <summary>
	/// Mode choice state. First opens level selection, Second starts endless mode, and Third
	/// returns to the main menu.
	/// </summary>
	public class SelectModeState : StateInterface
	{		
		private script_camera_menu manager;
		
		//riceve un riferimento dell'oggetto che implementa la logica di switch fra stati ovvero l'istanza di script_camera_menu
		public SelectModeState( script_camera_menu rmanager )
		{
			manager = rmanager;
			
			GameObject.Find("First_Button").GetComponent<TextMesh>().text = "LEVELS";
			GameObject.Find("Second_Button").GetComponent<TextMesh>().text = "ENDLESS";
			GameObject.Find("Third_Button").GetComponent<TextMesh>().text = "BACK";
		}
		
		public void StateUpdate() {
			
			if(Input.GetMouseButtonDown(0)) {
			
				Ray ray = GameObject.Find("Main_Camera").camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
				if(GameObject.Find("First_Button").collider.Raycast(ray, out hit, 100.0f)) {
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					// Level selection loads straight away, with no fade.
					Application.LoadLevel("Level_Selection");
				}
				
				if(GameObject.Find("Second_Button").collider.Raycast(ray, out hit, 100.0f)) {
					// No scene is loaded here. The completed flag and the target "Resistenza" are
					// handed to the script_camera_menu on Main_Camera.
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					((script_camera_menu)GameObject.Find("Main_Camera").GetComponent(typeof(script_camera_menu))).completed = true;
					((script_camera_menu)GameObject.Find("Main_Camera").GetComponent(typeof(script_camera_menu))).target = "Resistenza";
				}
				
				if(GameObject.Find("Third_Button").collider.Raycast(ray, out hit, 100.0f)) {
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					// Building a fresh MenuState restores the PLAY, SETTINGS and QUIT labels.
					manager.SwitchState(new MenuState(manager));
				}
				
				// il pulsante pfacebook agisce in maniera atipica
				// non fa partire nessun tipo di animazione di cartone
				// ed esegue il comando prima ancora di rilasciare il dito
			
				if(GameObject.Find("Facebook").collider.Raycast(ray, out hit, 100.0f)) {
					// In this state the Facebook check runs after the three buttons. The order
					// only matters if the colliders overlap.
					float Timer = Time.timeSinceLevelLoad;
					Application.OpenURL("fb://page/000000000000000");
					if(Time.timeSinceLevelLoad - Timer <= 1.0f)
						Application.OpenURL("https://www.facebook.com/examplegamepage");
				}

			}//fine input

		}//fine update
		
	}//fine classe
	
}
