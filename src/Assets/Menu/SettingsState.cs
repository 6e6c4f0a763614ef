/*
 * Drives the settings screen of the menu's state machine. The constructor relabels the three
 * shared buttons, shows the credits and hides the player sprite; StateUpdate then raycasts each
 * click against the buttons. Music and sound flags are cached in fields and written back to
 * PlayerPrefs on every toggle. They take effect at once by enabling or disabling the AudioSources
 * on the Timer object, with looping sources counting as music and the rest as sounds, the same
 * split Audio.Start uses when a scene loads. Back undoes the visibility changes before handing
 * control to a new MenuState.
 */
using UnityEngine;

namespace Assets.Menu
{
	public class SettingsState : StateInterface
	{
		
		private script_camera_menu manager;
		
		/// <summary>
		/// Cached copies of the Musica and Suoni preferences: 1 means on, and the checks below
		/// treat any other stored value as off.
		/// </summary>
		private int music;
		private int sound;
		
		
		//riceve un riferimento dell'oggetto che implementa la logica di switch fra stati ovvero l'istanza di script_camera_menu		
		public SettingsState( script_camera_menu rmanager )
		{
			// Abilita i riferimenti per i crediti e nasconde il cubo giocatore, altrimenti si vedrebbe anche durante le impostazioni
			GameObject.Find("Credits").GetComponent<MeshRenderer>().renderer.enabled = true;
			// Obstacles with Script_Distruzione_Ostacoli copy this renderer's enabled flag to
			// their own sprites every frame, so hiding the player hides them too; the Back branch
			// must re-enable it.
			GameObject.Find("Player").GetComponent<SpriteRenderer>().enabled = false;			
			
			// Ottengo il valore della musica e dei suoni
			music = PlayerPrefs.GetInt("Musica", 1);
			// Missing keys default to 1, so with nothing saved both music and sounds start on.
			sound = PlayerPrefs.GetInt("Suoni", 1);
			
			manager = rmanager;
			
	
			if(music == 1)
				GameObject.Find("First_Button").GetComponent<TextMesh>().text = "MUSIC ON";
			else
				GameObject.Find("First_Button").GetComponent<TextMesh>().text = "MUSIC OFF";
			
			if(sound == 1)
				GameObject.Find("Second_Button").GetComponent<TextMesh>().text = "SOUNDS ON";
			else
				GameObject.Find("Second_Button").GetComponent<TextMesh>().text = "SOUNDS OFF";
			
			GameObject.Find("Third_Button").GetComponent<TextMesh>().text = "BACK";
		}
		
		public void StateUpdate() {
			
			if(Input.GetMouseButtonDown(0)) {
			
				Ray ray = GameObject.Find("Main_Camera").camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				// MUSICA
			
				if(GameObject.Find("First_Button").collider.Raycast(ray, out hit, 100.0f)) {
					if(music == 1) {
						music = 0;
						GameObject.Find("First_Button").GetComponent<TextMesh>().text = "MUSIC OFF";
						PlayerPrefs.SetInt("Musica", 0);
						AudioSource[] allAudioSources = GameObject.Find("Timer").GetComponents<AudioSource>();
		
						foreach(AudioSource audioS in allAudioSources) {
							if(audioS.loop)
								audioS.enabled = false;
						}
						
					} else {
						music = 1;
						GameObject.Find("First_Button").GetComponent<TextMesh>().text = "MUSIC ON";
						PlayerPrefs.SetInt("Musica", 1);
						AudioSource[] allAudioSources = GameObject.Find("Timer").GetComponents<AudioSource>();
		
						foreach(AudioSource audioS in allAudioSources) {
							if(audioS.loop)
								audioS.enabled = true;
						}
					}
				
				}
				
				
				// SUONI
				
				if(GameObject.Find("Second_Button").collider.Raycast(ray, out hit, 100.0f)) {
					if(sound == 1) {
						sound = 0;
						GameObject.Find("Second_Button").GetComponent<TextMesh>().text = "SOUNDS OFF";
						PlayerPrefs.SetInt("Suoni", 0);
						AudioSource[] allAudioSources = GameObject.Find("Timer").GetComponents<AudioSource>();
		
						foreach(AudioSource audioS in allAudioSources) {
							if(!audioS.loop)
								audioS.enabled = false;
						}
						
					} else {
						sound = 1;
						GameObject.Find("Second_Button").GetComponent<TextMesh>().text = "SOUNDS ON";
						PlayerPrefs.SetInt("Suoni", 1);
						AudioSource[] allAudioSources = GameObject.Find("Timer").GetComponents<AudioSource>();
		
						foreach(AudioSource audioS in allAudioSources) {
							if(!audioS.loop)
								audioS.enabled = true;
						}
						// The click plays only when turning sounds on, after the non-looping
						// sources are re-enabled; switching sounds off is silent.
						GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					}
				
				}
				
				if(GameObject.Find("Third_Button").collider.Raycast(ray, out hit, 100.0f)) {
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					GameObject.Find("Credits").GetComponent<MeshRenderer>().renderer.enabled = false;
					GameObject.Find("Player").GetComponent<SpriteRenderer>().enabled = true;
					manager.SwitchState(new MenuState(manager));
				}
			}
		}
	}
}
