using UnityEngine;

namespace Assets.Menu
{
	/// <summary>
	/// Main menu state. The three button objects are shared with the other menu states, so each
	/// state sets its own labels when it is built.
	/// </summary>
	public class MenuState : StateInterface
	{
		private script_camera_menu manager;
	
		//riceve un riferimento dell'oggetto che implementa la logica di switch fra stati ovvero manager
		public MenuState( script_camera_menu rmanager )
		{
			manager = rmanager;
			
			GameObject.Find("First_Button").GetComponent<TextMesh>().text = "PLAY";
			GameObject.Find("Second_Button").GetComponent<TextMesh>().text = "SETTINGS";
			GameObject.Find("Third_Button").GetComponent<TextMesh>().text = "QUIT";
		}
		
		public void StateUpdate(){			
			if(Input.GetMouseButtonDown(0)) {
			
				Ray ray = GameObject.Find("Main_Camera").camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				// il pulsante pfacebook agisce in maniera atipica
				// non fa partire nessun tipo di animazione di cartone
				// ed esegue il comando prima ancora di rilasciare il dito
			
				if(GameObject.Find("Facebook").collider.Raycast(ray, out hit, 100.0f)) {
					float Timer = Time.timeSinceLevelLoad;
					Application.OpenURL("fb://page/000000000000000");
					if(Time.timeSinceLevelLoad - Timer <= 1.0f)
						Application.OpenURL("https://www.facebook.com/examplegamepage");
				}
				
				
				// tutti gli altri pulsanti
				
				if(GameObject.Find("First_Button").collider.Raycast(ray, out hit, 100.0f)) {
					// The click plays through the Audio component on Timer before the state is
					// replaced.
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					manager.SwitchState(new SelectModeState(manager));
				}
				
				if(GameObject.Find("Second_Button").collider.Raycast(ray, out hit, 100.0f)) {
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					manager.SwitchState(new SettingsState(manager));
				}
				
				if(GameObject.Find("Third_Button").collider.Raycast(ray, out hit, 100.0f)) {
					GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
					Application.Quit();
				}


			}//fine input

		}//fine update


		/// <summary>
		/// Calls the static showAlwaysAd method on the current Android activity. The code depends
		/// on the UnityPlayer Java class, which exists only in Android builds.
		/// </summary>
		public void showAlwaysInterstitial()
		{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
				   using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				   {
				      jo.CallStatic("showAlwaysAd");
				   }
				}
		}
	
	}//fine classe

}
