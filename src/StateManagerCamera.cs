using Assets.Script.CameraScript;
using UnityEngine;

/// <summary>
/// Owns the camera state, letterboxing, fade transitions, pause and quit buttons, score and level
/// saving, and ad calls.
/// </summary>
public class StateManagerCamera : MonoBehaviour {
	/*
	 * Manager di tutti gli stati della camera. Ho scelto di passare direttamente gli oggetti delle
	 * componenti della gui con i rispettivi componenti trasform in maniera tale da poter richiamare
	 * esclusivamente tramite il manager ogni aggiornamento dell'interfaccia utente
	 */
	CameraState activeState;
	/// <summary>
	/// Once set, Update fades out and loads the scene named in target instead of handling death.
	/// </summary>
	public bool completed; // Variabile che indica che il checkpoint e' stato toccato
	public Sprite Resume_Sprite; // Variabile dello sprite di resume del pulsante di pausa
	public Sprite Pause_Sprite; // Variabile dello sprite di pausa del gioco
	float timer; // Timer che serve a fare partire la schermata di sfida completata
	public bool isPaused; // Variabile che indica se il gioco è in pausa
	public string target; // Variabile utilizzate per sapere dove portare il player a seconda del pulsante premuto
	SpriteRenderer transition; // Sprite utilizzati quando il player muore o completa la prova
	TextMesh score; // Punteggio utilizzato in ResistenzaScript
	SpriteRenderer pausa; // Sprite usato per indicare il pulsante di pausa
	SpriteRenderer stop; // Sprite usato per indicare l'esci dal gioco ed essere riportato al menu principale
	Script_Timer_Pausa timer_pausa; // Script che calcola i due secondi di pausa
	StateManager playerStateManager; // Script utilizzato per sapere dove e' situato il player
	
	// Use this for initialization
	void Start () {
		// The viewport is fitted to 16:9; for example a 4:3 screen gives scaleheight 0.75, so the
		// view takes 75% height with 12.5% bars above and below.
		float targetaspect = 16.0f / 9.0f;
		
		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / (float)Screen.height;
		
		// current viewport height should be scaled by this amount
		float scaleheight = windowaspect / targetaspect;
		
		// obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>();

		
		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f) {
			Rect rect = camera.rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		} else { // add pillarbox
			// On wider screens the width is shrunk instead; 2:1 gives scaleheight 1.125 and a
			// width of about 0.89, centred.
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		}

		// The score text only exists in the "Resistenza" scene, so score stays null elsewhere and
		// must not be read there.
		if (Application.loadedLevelName.Equals ("Resistenza")) {
			score = GameObject.Find ("Score").GetComponent<TextMesh>();
		}
		transition = GameObject.Find ("transition").GetComponent<SpriteRenderer>();
		pausa = GameObject.Find ("pausa").GetComponent<SpriteRenderer>();
		stop = GameObject.Find ("stop").GetComponent<SpriteRenderer>();
		timer_pausa = GameObject.Find("Timer_Pausa").GetComponent<Script_Timer_Pausa>();
	
		playerStateManager = GameObject.Find ("Player").GetComponent<StateManager> ();
		Vector3 playerPosition = GameObject.Find ("Player").transform.position;
		// The camera starts on the side the player runs toward; a speed of exactly zero leaves it
		// where it is.
		if (playerStateManager.velocita > 0) {
			transform.position = new Vector3(playerPosition.x+7f, playerPosition.y + 5f, this.transform.position.z);
		}
		if (playerStateManager.velocita < 0) {
			transform.position = new Vector3(playerPosition.x-7f, playerPosition.y + 5f, this.transform.position.z);
		}
		// Time scale is reset here because a scene may have been left while paused at zero.
		Time.timeScale = 1f;
		loadInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		Color color = transition.color;
		/*
		 * Qui mi occupo di gestire l'uscita dai vari livelli (morte del player, o completamento dell'obiettivo)
		 * */
		if (!GameObject.Find ("Player").GetComponent<StateManager> ().isMorto && !completed) {
			if(color.a > 0.0f){
				color.a = color.a - 1.6f*Time.deltaTime;
			}
			
			if(color.a < 0.0f){
				color.a = 0.0f;
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = false;
			}
		} else if (!completed) {

			// After death the fade waits 2 seconds before darkening, giving time to see the death.
			timer += Time.deltaTime;
			if(color.a <= 1.0f && timer > 2){
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = true;
				color.a = color.a + 1.6f*Time.deltaTime;
			}
			
			if(color.a > 1.0f){
				if(!Application.loadedLevelName.Equals("Resistenza")){
					showInterstitial();
					Application.LoadLevel(Application.loadedLevelName);
				} else {
					// The last score is always saved, and the best score is only replaced when
					// beaten; score.text must hold a plain integer or int.Parse throws.
					PlayerPrefs.SetInt("punteggio_ultima_partita_resistenza", int.Parse(score.text));
					if(int.Parse(score.text) > PlayerPrefs.GetInt("BestScore",0)){
						
						PlayerPrefs.SetInt("BestScore", int.Parse(score.text));
					}
					showInterstitial();
					Application.LoadLevel("Punteggi_Online");
				}
			}

			// A tap skips the fade and reloads straight away, with the same saving as the fade
			// path.
			if(!Application.loadedLevelName.Equals("Resistenza")){
				if(Input.GetMouseButtonDown(0)){
					showInterstitial();
					Application.LoadLevel(Application.loadedLevelName);
				}
			} else {
				if(Input.GetMouseButtonDown(0)){
					PlayerPrefs.SetInt("punteggio_ultima_partita_resistenza", int.Parse(score.text));
					if(int.Parse(score.text) > PlayerPrefs.GetInt("BestScore",0)){
						
						PlayerPrefs.SetInt("BestScore", int.Parse(score.text));
					}
					showInterstitial();
					Application.LoadLevel("Punteggi_Online");
				}
			}
		} else {
			
			if(color.a <= 1.0f){
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = true;
				color.a = color.a + 1.6f*Time.deltaTime;
			}
			
			if(color.a > 1.0f) {
				// Reaching a "Level_N" target unlocks level N only if it is higher than the saved
				// progress, so progress never goes backwards.
				if(target.Contains("Level_")  && PlayerPrefs.GetInt("Levels",0) < int.Parse(target.Replace("Level_", string.Empty))){
					PlayerPrefs.SetInt("Levels", int.Parse(target.Replace("Level_", string.Empty)));
				}
				// Going to "Menu" from a completed run stores 31 as the unlocked level count.
				if(target.Equals("Menu")){
					PlayerPrefs.SetInt("Levels", 31);
				}
				
				showInterstitial();
				Application.LoadLevel(target);
			}
			
			if(Input.GetMouseButtonDown(0)){
				if(target.Contains("Level_") && PlayerPrefs.GetInt("Levels",0) < int.Parse(target.Replace("Level_", string.Empty))){
					PlayerPrefs.SetInt("Levels", int.Parse(target.Replace("Level_", string.Empty)));
				}
				if(target.Equals("Menu")){
					PlayerPrefs.SetInt("Levels", 31);
				}
				showInterstitial();
				Application.LoadLevel(target);
			}
		}
		// The edited copy of the colour must be written back, since Color is a value type.
		transition.color = color;
	}
	
	void LateUpdate(){
		
		// The camera only follows while the player is alive and the level is not complete, so it
		// freezes during fades.
		if (!GameObject.Find ("Player").GetComponent<StateManager> ().isMorto && !completed) {
			if(activeState != null){
				activeState.StateUpdate();
			}
		}
		
		/*
		 * Qui invece mi occupo di impostare la gestione del paulsante pausa che sta in alto a destra e quello che sta in alto a sinistra per tornare
		 * al menu principale, quando e' in pausa. 
		 * 
		 * Nella prima condizione ho fatto controllo in più oltre a quello sulla pressione del mouse: il controllo
		 * sull'isPaused, questo perchè ho aggiunto la possibilitá di ritornare alla schermata di gioco dopo aver
		 * mostrato la pulsantiera di pausa con la gestione dei due secondi.
		 * 
		 * Grazie a questo con un singolo pulsante riesco a gestire le due operazioni una e solo una volta escludendo la possibilitá
		 * di pulsanti premuti ogni volta che il mouse viene premuto.
		 */
		
		if(Input.GetMouseButtonDown(0)){
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The same tap toggles pause or resume by checking isPaused, so one press never
			// triggers both branches.
			if(GameObject.Find("pausa").collider.Raycast(ray, out hit, 100f) && !isPaused){
				GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
				pausa.sprite=Resume_Sprite;
				stop.enabled = true;
				isPaused = true;
				// Pausing sets the time scale to zero, which also stops the follow states because
				// they check it.
				Time.timeScale = 0.0f;
				timer_pausa.stopTimer();
			} else if (GameObject.Find("pausa").collider.Raycast(ray, out hit, 100f) && isPaused) {
				GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
				pausa.sprite=Pause_Sprite;
				stop.enabled = false;
				isPaused = false;
				// While running, resuming goes through the pause timer instead of restoring time
				// at once; otherwise time resumes straight away.
				if(playerStateManager.corri){
					timer_pausa.setTimer();
				} else {
					Time.timeScale = 1f;
				}
			} else if (GameObject.Find("stop").collider.Raycast(ray, out hit, 100f) && isPaused) {
				GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
				// The time scale must be restored before leaving, or the menu would load frozen.
				Time.timeScale = 1f;
				Application.LoadLevel("Menu");
			}
		}
		
		// The touch hint is refreshed only in the "Level_1" scene.
		if(Application.loadedLevelName.Equals("Level_1")){
			GameObject.Find("Touch_Here").GetComponent<Touch_Here_Script>().Aggiorna();
		}	
	}
	
	public void SwitchState(CameraState nextState){
		activeState = nextState;
	}
	
	/// <summary>
	/// Calls the Android activity's static showAd with the given interval; this only works on an
	/// Android player.
	/// </summary>
	public void showInterstitial(int intervallo) {
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity")) 
			{
				jo.CallStatic("showAd", intervallo);
			}
		}
	}
	
	public void showInterstitial() {
		// Ads are rate limited: one is shown only when AdTime passes 80, and the counter restarts
		// from zero at that point.
		if (GameObject.Find ("Timer").GetComponent<Timer_Tempo_Gioco> ().AdTime > 80) {
			GameObject.Find ("Timer").GetComponent<Timer_Tempo_Gioco> ().AdTime = 0;
			using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity")) 
				{
					jo.CallStatic("showAlwaysAd");
				}
			}
		}
	}
	
	/// <summary>
	/// Asks the activity to preload an ad at scene start so it is ready at the next transition.
	/// </summary>
	public void loadInterstitial() {
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity")) 
			{
				jo.CallStatic("loadAd");
			}
		}
	}
}
