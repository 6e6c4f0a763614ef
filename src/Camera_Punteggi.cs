/*
 * Letterboxes the camera to 16:9 and runs a leaderboard screen. Its tabs show a day board, an
 * all-time board (both loaded by RankLabel.GetScores coroutines) or a Facebook board, and its
 * "Rank" text can be dragged and coasts after release. The Facebook board is built through a chain
 * of callbacks: FB.Init, then login, then a GET of me/score reconciled with the PlayerPrefs key
 * BestScore, then the player's name, then the app's score list, which fills the Name, Punteggi and
 * Position texts. Methods ending in Avvio run the same reconciliation from Start without touching
 * the screen, and only when LoggedFacebook is 1. Both chains share the FBisInited flag on the
 * Timer object's Timer_Tempo_Gioco.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

public class Camera_Punteggi : MonoBehaviour {
	
	/// <summary>
	/// Rebuilt on every FriendRankCallback; holds rows in the order the API returned them, numbered
	/// from 1.
	/// </summary>
	private List<Friend> listaAmiciFace = new List<Friend>();
	private Vector3 lastPos;
	/// <summary>
	/// Vertical drag step in world units for the current frame while the button is held; after
	/// release it is kept as a speed that decays to zero.
	/// </summary>
	private float deltay;
	private float  startY;
    public float range;
	
	/// <summary>
	/// Read only by Callback, which skips the install publish when the query contains "/photos".
	/// </summary>
	public string ApiQuery = string.Empty;
    public string mioNomeFacebook = string.Empty;
    public Texture2D ScreenShootFacebook;
	
	#region MonoBehaviour

    // Use this for initialization

    void Start (){

        startY = GameObject.Find("Rank").transform.position.y;

        GameObject.Find("Today").GetComponent<TextMesh>().color = Color.red;
        // Example: on a 4:3 screen windowaspect is 1.333 and scaleheight 0.75, so the first branch
        // gives a viewport 0.75 high starting at y 0.125, with bars above and below. On a 21:9
        // screen scaleheight is about 1.31, scalewidth about 0.76 and x about 0.12, with bars left
        // and right.
        float targetaspect = (16f/9f);
        float windowaspect = (float)Screen.width/(float)Screen.height;
        float scaleheight =  windowaspect/targetaspect;
        Camera camera = GetComponent<Camera>();
             
        if (scaleheight < 1.0f)  
        {
            Rect rect = camera.rect;            
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight)/2.0f;   
            camera.rect = rect;
        }
        else
        {
            float scalewidth = 1.0f / scaleheight;      
            Rect rect = camera.rect;            
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth)/ 2.0f;
            rect.y = 0;        
            camera.rect = rect;
        }

        // Time.timeScale scales Time.deltaTime, which the scroll coasting in Update subtracts from
        // deltay, so a zero scale would stop the coasting from slowing down.
        Time.timeScale = 1;

        /// FACEBOOK ///

        if (PlayerPrefs.GetInt("LoggedFacebook",0) == 1)
        {
            // The flag is set only in the init callbacks, so FB.Init runs only until one of them
            // has completed.
            if (!GameObject.Find("Timer").GetComponent<Timer_Tempo_Gioco>().FBisInited)
            {
                FB.Init(OnInitCompleteAvvio, OnHideUnity);
            }
            else if (!FB.IsLoggedIn)
            {
                // publish_actions is the permission that the POST to /me/scores in
                // PublishScoreAvvio relies on.
                FB.Login("email,publish_actions", LoginCallbackAvvio);
            }
            else
            {
                FB.API("me/score", HttpMethod.GET, MyFacebookScoreCallbackAvvio);
                PlayerPrefs.SetInt("LoggedFacebook", 1);
            }
        }
        /// -------- ///
    }
    
    /// <summary>
    /// Only a successful login continues the chain; an error or a cancelled login leaves
    /// LoggedFacebook unchanged.
    /// </summary>
    private void LoginCallbackAvvio (FBResult result) {

        if (result.Error != null)
        {
        }
        else if (FB.IsLoggedIn)
        {
            FB.API("me/score", HttpMethod.GET, MyFacebookScoreCallbackAvvio);
            PlayerPrefs.SetInt("LoggedFacebook", 1);
        }
    }

    /// <summary>
    /// Expects a body like {"data":[{"score":120}]}. With BestScore 90, the remote 120 is saved
    /// locally and nothing is posted; with BestScore 150, the local 150 is posted. An empty data
    /// list, a missing key or unparsable text throws and also leads to posting the local best,
    /// which GetInt reads as 0 when never set.
    /// </summary>
    void MyFacebookScoreCallbackAvvio(FBResult result)
    {

        try
        {
            var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
            var listData = (List<object>)dict["data"];
            Dictionary<string, object> dataElement = (Dictionary<string, object>)listData[0];

            // Concatenating with string.Empty turns whatever boxed number the JSON parser produced
            // into text that int.Parse accepts.
            int punti = int.Parse(dataElement["score"] + string.Empty);

            if (punti > PlayerPrefs.GetInt("BestScore"))
            {
                PlayerPrefs.SetInt("BestScore", punti);
            }
            else
            {
                PublishScoreAvvio(PlayerPrefs.GetInt("BestScore"));
            }
        }
        catch (Exception)
        {
            PublishScoreAvvio(PlayerPrefs.GetInt("BestScore"));
        }
    }

    void PublishScoreAvvio(int scoreToPublish)
    {
        Dictionary<string, string> scoreData;
        scoreData = new Dictionary<string, string>() {
            {"score", scoreToPublish.ToString()}
        };
        // PublishComplete ignores the response, so this path ends here whatever the outcome.
        FB.API("/me/scores", HttpMethod.POST, PublishComplete, scoreData);
    }

    /// <summary>
    /// Same three-way choice as Start, reached once FB.Init finishes; setting FBisInited first lets
    /// later calls skip FB.Init.
    /// </summary>
    private void OnInitCompleteAvvio()
    {

        GameObject.Find("Timer").GetComponent<Timer_Tempo_Gioco>().FBisInited = true;

        if (!FB.IsLoggedIn)
        {
            FB.Login("email,publish_actions", LoginCallbackAvvio);
        }
        else
        {
            FB.API("me/score", HttpMethod.GET, MyFacebookScoreCallbackAvvio);
            PlayerPrefs.SetInt("LoggedFacebook", 1);
        }
    }

    /// ----- ///
    
	#endregion
	
	#region Facebook
	
	// Inizializza il login
	private void OnInitComplete(){
		
		// This is the on-screen path. It marks init done, then either logs in through
		// LoginCallback or, when already logged in, shows "Logged in!" and starts the score chain
		// that ends in FriendRankCallback.
		GameObject.Find("Timer").GetComponent<Timer_Tempo_Gioco>().FBisInited = true;
		
		if(!FB.IsLoggedIn){
			CallFBLogin();
		}else{

            // Puts the Rank label back at its fixed place and clears the columns, so the status
            // text rather than an old board is visible while the requests run.
            GameObject.Find("Rank").transform.position = new Vector3(-5.840541f, 4.933399f, -0.2f);
            GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Name").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Punteggi").GetComponent<TextMesh>().text = string.Empty;
            // Prendo i punteggi dei miei amici da Facebook //
            getMyFacebookScore();
            
            GameObject.Find("Position").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Rank").GetComponent<TextMesh>().text = "Logged in!";
        }
	}
	
	/// <summary>
	/// Called only from Callback after a successful call whose ApiQuery lacks "/photos".
	/// </summary>
	private void CallFBPublishInstall()
	{
        FB.PublishInstall(PublishComplete);
	}
	
	/// <summary>
	/// Shared sink for calls whose result is not used: the Start chain's score post and the install
	/// publish.
	/// </summary>
	private void PublishComplete(FBResult result)
	{
	}
	
	// Needed when initializing the app after the first time
    private void OnHideUnity(bool isGameShown)
    {
    }

    /// <summary>
    /// Entry point of the Facebook tab: initializes if needed, otherwise logs in, otherwise goes
    /// straight to the score chain.
    /// </summary>
    private void CallFBInit()
    {
		// Controllo se è già stato inizializzato //
		if(!GameObject.Find("Timer").GetComponent<Timer_Tempo_Gioco>().FBisInited){
       	 	FB.Init(OnInitComplete, OnHideUnity);
		}else if(!FB.IsLoggedIn){
			CallFBLogin();
		}else{
            GameObject.Find("Rank").transform.position = new Vector3(-5.840541f, 4.933399f, -0.2f);
            GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Name").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Punteggi").GetComponent<TextMesh>().text = string.Empty;
            // Prendo i punteggi dei miei amici da Facebook //
            getMyFacebookScore();
            
            GameObject.Find("Position").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Rank").GetComponent<TextMesh>().text = "Logged in!";
        }
    }
	
	// Avvia il login
    private void CallFBLogin()
    {
        FB.Login("email,publish_actions", LoginCallback);
    }
	
    /// <summary>
    /// There are three outcomes, each shown in the Rank and Position labels: a non-null Error, no
    /// error but no login (cancelled), or success. Success starts the score chain and sets
    /// LoggedFacebook so Start reconciles scores silently on later visits.
    /// </summary>
    private void LoginCallback(FBResult result)
    {
        if (result.Error != null)
        {
            GameObject.Find("Rank").transform.position = new Vector3(-5.840541f, 4.933399f, -0.2f);
            GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Name").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Punteggi").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Rank").GetComponent<TextMesh>().text = "Error! Check your internet\nconnection.";
            GameObject.Find("Position").GetComponent<TextMesh>().text = "Error!";
        }else if (!FB.IsLoggedIn)
        {
            GameObject.Find("Rank").transform.position = new Vector3(-5.840541f, 4.933399f, -0.2f);
            GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Name").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Punteggi").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Rank").GetComponent<TextMesh>().text = "Login cancelled!";
            GameObject.Find("Position").GetComponent<TextMesh>().text = "Error!";
        }
        else
        {
            GameObject.Find("Rank").transform.position = new Vector3(-5.840541f, 4.933399f, -0.2f);
            GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Name").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Punteggi").GetComponent<TextMesh>().text = string.Empty;
            // Prendo i punteggi dei miei amici da Facebook //
            getMyFacebookScore();
            
            GameObject.Find("Position").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("Rank").GetComponent<TextMesh>().text = "Logged in!";
			
			
            PlayerPrefs.SetInt("LoggedFacebook", 1);
        }
    }
	
	// Pubblica il punteggio sul sito di Facebook
	private void PublishScore(int scoreToPublish)
    {
        Dictionary<string, string> scoreData;
        scoreData = new Dictionary<string, string>() {
            {"score", scoreToPublish.ToString()}
        };
        // Whatever the post returns, PublishScoreCallback moves on to loading the board.
        FB.API("/me/scores", HttpMethod.POST, PublishScoreCallback, scoreData);
    }
	
	/// <summary>
	/// The player's name is fetched before the board because FriendRankCallback finds the player's
	/// row by comparing names with mioNomeFacebook.
	/// </summary>
	private void getFriendRank(){
        FB.API("me?fields=name", HttpMethod.GET, myNameCallback);

	}
	
	// Prende il mio punteggio per controllare con quali si è. SEMPRE !!!
	private void getMyFacebookScore(){
		FB.API("me/score", HttpMethod.GET, MyFacebookScoreCallback);
	}
	
	// Callback della pubblicazione del punteggio
	private void PublishScoreCallback(FBResult result){
		getFriendRank();
	}
	
	// Callback del mio punteggio
	private void MyFacebookScoreCallback(FBResult result){
		
		try{
			var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
			var listData = (List<object>) dict["data"];
			Dictionary<string, object> dataElement = (Dictionary<string, object>) listData[0];
			
			int punti = int.Parse(dataElement["score"] + string.Empty);
			
			// Both branches end in getFriendRank. The first calls it directly after adopting a
			// higher remote score; the second reaches it after PublishScore posts the local best
			// and PublishScoreCallback fires. An exception takes the posting branch too.
			if(punti > PlayerPrefs.GetInt("BestScore")){
				PlayerPrefs.SetInt("BestScore",punti);
				GameObject.Find("BestScoreLabel").GetComponent<TextMesh>().text = "BEST: "+punti;
				
				// Controllo con quali punteggi ci sono //
				getFriendRank();
			}else{
				PublishScore(PlayerPrefs.GetInt("BestScore"));
			}
		}catch(Exception){
			PublishScore(PlayerPrefs.GetInt("BestScore"));	
		}
	}
	
	/// <summary>
	/// If the reply has no name, mioNomeFacebook keeps its previous value; the board is requested
	/// either way.
	/// </summary>
	private void myNameCallback(FBResult result){
		int counter =1;
		listaAmiciFace.Clear();
		
		var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
		if(dict != null && dict.ContainsKey("name"))
			mioNomeFacebook = string.Empty+dict["name"];
		
		// Asks for the app's score entries with each entry's score and user, the two fields
		// FriendRankCallback reads.
		FB.API("YOUR_FACEBOOK_APP_ID/scores?fields=score,user",HttpMethod.GET,FriendRankCallback);
	}
	
	// Callback dell'API di facebook contenente le informazioni del rank. Punteggio e nome.
	private void FriendRankCallback(FBResult result){
		// counter numbers rows from 1 in the order the API returns them; no sorting is done here.
		int counter =1;
		listaAmiciFace.Clear();
		
		// Deserializzazione del risultato
		var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
		// A null dict means the text did not parse as a JSON object; a missing "data" key is
		// treated the same way and shown as a connection error.
		if(dict == null || !dict.ContainsKey("data")){
			GameObject.Find("Rank").GetComponent<TextMesh>().text = "Error! Check your internet\nconnection.";
			GameObject.Find("Position").GetComponent<TextMesh>().text = "Error!";
			return;
		}
		var listData = (List<object>) dict["data"];
        // ---
		
		// Salvataggio di Punteggio e Nomi //
		foreach(Dictionary<string, object> dataElement in listData){
			string score,name,sourceString;
			
			score = dataElement["score"]+string.Empty;
			Dictionary<string, object> user = (Dictionary<string, object>) dataElement["user"];
			
			name = user["name"]+string.Empty;
			
			sourceString = score;
			
			
			// Inserimento //
			
			listaAmiciFace.Add(new Friend(counter,name,sourceString));
			counter ++;
		}
		
		// Formazione del rank //
		string nomi = string.Empty;
		string punteggi = string.Empty;
		string posizioni = string.Empty;
		
		// Builds two newline-joined columns that line up row by row. A separator is added only
		// once a column is non-empty, so there is no leading blank line. For rows (1,"X","300")
		// and (2,"Y","150"), nomi becomes "1. X\n2. Y" and punteggi "300\n150".
		foreach(Friend f in listaAmiciFace){
			if(!nomi.Equals(string.Empty))
				nomi+="\n";
				
			if(!punteggi.Equals(string.Empty))
				punteggi+="\n";
			
			nomi+=f.Posizione+". "+f.Nome;
			punteggi += f.Score;
			
			// The player's position comes from the last row whose name equals mioNomeFacebook;
			// with no match, Position is left empty.
			if(f.Nome.Equals(mioNomeFacebook))
				posizioni = f.Posizione+string.Empty;
		}
		
		// Visualizzazione la rank //
		GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = false;
		// The Rank renderer was hidden just above so its status text does not overlap the columns
		// filled here.
		GameObject.Find("Name").GetComponent<TextMesh>().text = nomi;
		GameObject.Find("Punteggi").GetComponent<TextMesh>().text = punteggi;
		GameObject.Find("YourPosition").GetComponent<TextMesh>().text = "YOUR BEST POSITION";
		GameObject.Find("Position").GetComponent<TextMesh>().text = posizioni;
	}
	
	// Callback di tutte le altre chiamate API di Facebook
	private void Callback(FBResult result)
    {
		// A call with no error whose ApiQuery lacks "/photos" is taken as a completed login: the
		// install is published and PrimoLogin is set.
		if (!string.IsNullOrEmpty(result.Error)){
	    }
		else if (!ApiQuery.Contains("/photos"))
		{
			// LOGIN effettuato !!! 
			CallFBPublishInstall();
			PlayerPrefs.SetInt("PrimoLogin",1);
		}
    }
	
	
	#endregion
	
	#region Controlli
	/// <summary>
	/// A press frame checks the buttons and records the drag anchor, held frames scroll the board,
	/// and all other frames let the last drag step coast to a stop.
	/// </summary>
	private void Update(){
		
		// Per ritornare ---------------
		if(Input.GetMouseButtonDown(0)){
			Ray ray = GameObject.Find("Main_Camera").camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;


            // Vado al gioco vero e proprio //
            if (GameObject.Find("Play").collider.Raycast(ray, out hit, 100.0F))
            {

                // The click sound comes from the Audio component on Timer.
                GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);

                Application.LoadLevel("Resistenza");
            }

            // Rank di oggi
			if(GameObject.Find("Today").collider.Raycast(ray,out hit, 100.0F)){

                GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);

                // Switching tabs zeroes deltay so the old board's coasting does not carry over.
                deltay = 0;
				GameObject.Find("Today").GetComponent<TextMesh>().color = Color.red;
				GameObject.Find("Facebook").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("AllTime").GetComponent<TextMesh>().color = Color.black;

                GameObject.Find("YourPosition").GetComponent<TextMesh>().text = string.Empty;
                GameObject.Find("Position").GetComponent<TextMesh>().text = string.Empty;


                // Today and AllTime call the same coroutine with the same day count, differing
                // only in the second argument: 1 here and 0 there.
                StartCoroutine(GameObject.Find("Rank").GetComponent<RankLabel>().GetScores(GameObject.Find("Rank").GetComponent<RankLabel>().diffTime.Days, 1));
				
			}
			
			if(GameObject.Find("Facebook").collider.Raycast(ray,out hit, 100.0F)){

                GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);

                deltay = 0;
				GameObject.Find("Today").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("Facebook").GetComponent<TextMesh>().color = Color.red;
				GameObject.Find("AllTime").GetComponent<TextMesh>().color = Color.black;

                GameObject.Find("YourPosition").GetComponent<TextMesh>().text = string.Empty;
                GameObject.Find("Position").GetComponent<TextMesh>().text = string.Empty;

                // A new request number, so a board still on its way is not shown under this tab.
                GameObject.Find("Timer").GetComponent<Timer_Tempo_Gioco>().getRequest();
                CallFBInit();
			}
			
			if(GameObject.Find("AllTime").collider.Raycast(ray,out hit, 100.0F)){
                GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);

                deltay = 0;
				GameObject.Find("Today").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("Facebook").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("AllTime").GetComponent<TextMesh>().color = Color.red;

                GameObject.Find("YourPosition").GetComponent<TextMesh>().text = string.Empty;
                GameObject.Find("Position").GetComponent<TextMesh>().text = string.Empty;

                StartCoroutine(GameObject.Find("Rank").GetComponent<RankLabel>().GetScores(GameObject.Find("Rank").GetComponent<RankLabel>().diffTime.Days, 0));
			}
			

			
			///------- RANK ------//
			if(GameObject.Find("RankSpace").collider.Raycast(ray,out hit, 100.0F)){
                // Scrolling is enabled only when the Rank text is taller than 13 units; the press
                // point, in world coordinates, becomes the drag anchor.
                if(GameObject.Find("Rank").renderer.bounds.size.y > 13){
				    lastPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
			}
		}
		else if(Input.GetMouseButton(0)){
			Ray ray = GameObject.Find("Main_Camera").camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(GameObject.Find("RankSpace").collider.Raycast(ray,out hit, 100.0F)){
                if (GameObject.Find("Rank").renderer.bounds.size.y > 13)
                {
                    // deltay is the movement since the last frame, because lastPos is reset at the
                    // end of each held frame.
                    Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastPos;
                    deltay = pos.y;

                    // range is the scroll offset, kept between 0 and height - 12.71. A step past
                    // either end moves only by what is left of the range.
                    if (range - deltay > 0)
                    {
                        if (range - deltay < GameObject.Find("Rank").renderer.bounds.size.y - 12.71f)
                        {
                            GameObject.Find("Rank").transform.position = new Vector3(GameObject.Find("Rank").transform.position.x, GameObject.Find("Rank").transform.position.y + deltay, GameObject.Find("Rank").transform.position.z);
                            range -= deltay;
                        }
                        else if (range - deltay > GameObject.Find("Rank").renderer.bounds.size.y - 12.71f)
                        {
                            // Example with a board 20 units tall, so the upper limit is 7.29:
                            // range 7.0 and deltay -0.5 give 7.5, so the label moves down only
                            // 0.29 and range becomes 7.29.
                            GameObject.Find("Rank").transform.position = new Vector3(GameObject.Find("Rank").transform.position.x, GameObject.Find("Rank").transform.position.y - (GameObject.Find("Rank").renderer.bounds.size.y - 12.71f - range), GameObject.Find("Rank").transform.position.z);
                            range = GameObject.Find("Rank").renderer.bounds.size.y - 12.71f;
                        }
                    }
                    else if (range - deltay < 0)
                    {
                        // Example: range 0.2 and deltay 0.5 give -0.3, so the label moves up 0.2
                        // and range becomes 0. When range - deltay equals 0 or the upper limit
                        // exactly, no branch runs and the label stays still that frame.
                        GameObject.Find("Rank").transform.position = new Vector3(GameObject.Find("Rank").transform.position.x, GameObject.Find("Rank").transform.position.y + range, GameObject.Find("Rank").transform.position.z);
                        range = 0;
                    }

                    lastPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
            }
        }else{
			
			// After release, deltay shrinks by Time.deltaTime each frame and is clamped at zero
			// rather than changing sign. A release at 0.3 units per frame at 60 frames per second
			// coasts about 18 frames.
			if(deltay > 0){
				deltay -= Time.deltaTime;
				if(deltay < 0)
					deltay = 0;
			}
			
			if(deltay < 0){
				deltay += Time.deltaTime;
				if(deltay > 0)
					deltay = 0;
			}
			
            // The same clamping as while dragging keeps the coasting board between 0 and height -
            // 12.71.
            if (GameObject.Find("Rank").renderer.bounds.size.y > 13)
            {
                if (range - deltay > 0)
                {
                    if (range - deltay < GameObject.Find("Rank").renderer.bounds.size.y - 12.71f)
                    {
                        GameObject.Find("Rank").transform.position = new Vector3(GameObject.Find("Rank").transform.position.x, GameObject.Find("Rank").transform.position.y + deltay, GameObject.Find("Rank").transform.position.z);
                        range -= deltay;
                    }
                    else if (range - deltay > GameObject.Find("Rank").renderer.bounds.size.y - 12.71f)
                    {
                        GameObject.Find("Rank").transform.position = new Vector3(GameObject.Find("Rank").transform.position.x, GameObject.Find("Rank").transform.position.y - (GameObject.Find("Rank").renderer.bounds.size.y - 12.71f - range), GameObject.Find("Rank").transform.position.z);
                        range = GameObject.Find("Rank").renderer.bounds.size.y - 12.71f;
                    }
                }
                else if (range - deltay < 0)
                {
                    GameObject.Find("Rank").transform.position = new Vector3(GameObject.Find("Rank").transform.position.x, GameObject.Find("Rank").transform.position.y + range, GameObject.Find("Rank").transform.position.z);
                    range = 0;
                }
            }
        }
        // -----------------------------
    }
	
	
	#endregion
}
