/*
 * Runs the level selection screen from the camera. Start letterboxes the view to a fixed aspect,
 * lays out 30 level icons in a grid and unlocks those up to the saved Levels count. Update scrolls
 * the camera by vertical drag with decaying inertia and clamps it to the grid. It treats a release
 * with little drag as a tap on an icon or the exit. Picking an unlocked level sets completed and
 * target, which the fade logic at the end turns into a fade to black and a scene load.
 */
using UnityEngine;

public class script_camera_level_selection : MonoBehaviour {
	
	public bool completed;
	private float timer = 0.0f;
	public string target;
	
	private int nro_lvl = 30;
	private int elementi_per_riga = 6;
	private int xLeftMargin = -10;
	private int yUpperMargin = 6;
	/// <summary>
	/// Y of the last grid row, set while creating the final icon; with nro_lvl 30 and 6 per row it
	/// is 6 - 5*4 = -14, and Update keeps the camera no lower than -14 + 6 = -8.
	/// </summary>
	private int bottomScrollMargin;
	
	public GameObject Prefab_Level;
	public Sprite levelUnlocked;
	
	private Vector3 lastPos;
	private float deltay;
	/// <summary>
	/// Sums the absolute drag distance since the last release; a release counts as a tap only while
	/// this stays under 0.5 world units.
	/// </summary>
	private float vary;
	private Vector3 delta;
	
	private GameObject esci;
		
	void Start () {
		
		// var use:
		// 16 / 9 = 1.7777777777777777777777777777778;
		// (iPhone return: 1.5)
		
		float use = 1.7777778f;
		
		float windowaspect = ((float)Screen.width / (float)Screen.height); 
  		float scaleheight = windowaspect / use; 
		
		Camera cam = gameObject.GetComponent<Camera>(); 
		   
		// Example: a 4:3 screen gives 1.333 / 1.778 = 0.75, so the viewport is full width, 0.75
		// high and offset 0.125 from the bottom; wider screens take the other branch and get side
		// bars.
		if (scaleheight < 1.0f) { 
		           Rect rect0 = cam.rect; 
		           rect0.width = 1.0f; 
		           rect0.height = scaleheight; 
		           rect0.x = 0; 
		           rect0.y = (1.0f - scaleheight) / 2.0f; 
		           cam.rect = rect0; 
		} else { // add pillarbox 
		           scaleheight = 1.0f / scaleheight; 
		           Rect rect1 = cam.rect; 
		           rect1.width = scaleheight; 
		           rect1.height = 1.0f; 
		           rect1.x = (1.0f - scaleheight) / 2.0f; 
		           rect1.y = 0; 
		           cam.rect = rect1; 
		} 
		
		esci = GameObject.Find("Esci");
		
		for( int index = 0; index < nro_lvl; index++ )
		{
			GameObject item = (GameObject)Instantiate(Prefab_Level);
			item.name = "Level_" + (index + 1) ;
			
			if( index+1 == nro_lvl)
				bottomScrollMargin = yUpperMargin - (elementi_per_riga - 1) * (index / elementi_per_riga);
			
			
			// When no progress is saved, only level 1 is unlocked; locked icons keep the prefab's
			// sprite.
			if(PlayerPrefs.GetInt("Levels", 1) >= index + 1) {
				item.GetComponent<script_Icon_Level>().unlocked = true;
				item.GetComponent<SpriteRenderer>().sprite = levelUnlocked;
			}
			else
				item.GetComponent<script_Icon_Level>().unlocked = false;
				
			item.GetComponentInChildren<TextMesh>().text = "" + (index + 1);
			
			// Icons step 4 units across and 5 down; index 13 lands at x = -10 + 4*1 = -6, y = 6 -
			// 5*2 = -4.
			Vector2 position2D = new Vector2(xLeftMargin + 4 * (index % elementi_per_riga),
			                                 yUpperMargin - (elementi_per_riga - 1) * (index / elementi_per_riga));
			item.transform.position = position2D;
		}
		
		Time.timeScale = 1.0f;
	}
	
	void Update () {
		
		// Risposta del tocco sull'icona del giocatore
		// Raycast - Ray
	
		if (Input.GetMouseButtonUp(0)) {
			
			
			Ray ray2 = GameObject.Find("Main_Camera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit2;
			
			if(vary < 0.5f)
			{
				for(int index2 = 0; index2 < nro_lvl; index2++)
				{
					if(GameObject.Find("Level_" + (index2 + 1)).GetComponent<Collider>().Raycast(ray2, out hit2, 100.0f))
					{
						if(GameObject.Find("Level_" + (index2 + 1)).GetComponent<script_Icon_Level>().unlocked)
						{
							GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
						
							this.completed = true;
							this.target = "Level_" + (index2 + 1);
						}
					}
				}
			}
			
			
			if(GameObject.Find("Esci").GetComponent<Collider>().Raycast(ray2, out hit2, 100.0f))
			{
				GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().pulsante);
				Application.LoadLevel("Menu");
			}
			
			vary = 0;
			
		}
	
		// Touch
		// Con il dito premuto
		
		if(Input.GetMouseButtonDown(0))
		{
			lastPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
			
			
		else if(Input.GetMouseButton(0))
		{
			delta = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastPos;
			deltay = delta.y;
			vary = vary + Mathf.Abs(deltay);
			
			transform.position = new Vector3(transform.position.x, transform.position.y - deltay, transform.position.z);
			lastPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		// Con il dito alzato
		else
		{
			// After release, deltay shrinks toward 0 by one unit per second and the camera keeps
			// drifting by it each frame, giving the scroll its inertia; this branch also runs on
			// the release frame.
			if(deltay > 0)
	        {
	        	deltay = deltay - Time.deltaTime;
	        	
	        	if(deltay < 0)
	        		deltay = 0;
	        }
	        
	       
	        if(deltay < 0)
	        {
	        	deltay = deltay + Time.deltaTime;
	        	
	        	if(deltay > 0)
	        		deltay = 0;
	        }
	        
	        transform.position = new Vector3(transform.position.x, transform.position.y - deltay, transform.position.z);
        }
		
		if(transform.position.y > 0)
        	transform.position = new Vector3(transform.position.x, 0 , transform.position.z);
        	
        if(transform.position.y < bottomScrollMargin + 6)
        	transform.position = new Vector3(transform.position.x, bottomScrollMargin + 6, transform.position.z);
		
		esci.transform.position = transform.position + new Vector3(14, 7, 15);
		
		
		// Gestione della schermata nera
	
		Color levelTransition = GameObject.Find("transition").GetComponent<SpriteRenderer>().color;
		if(!completed) {
			if(levelTransition.a > 0.0f)
				levelTransition.a -= 1.6f * Time.deltaTime;
				
			if(levelTransition.a < 0.0f)
			{
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = false;
				levelTransition.a = 0.0f;
			}
				
				
		} else {
			timer += Time.deltaTime;
			// The fade to black waits 0.5 s after the choice and then rises at 1.6 per second, so
			// from a clear screen the scene loads about 1.1 s after the tap.
			if(levelTransition.a <= 1.0f && timer > 0.5f) {
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = true;
				levelTransition.a += 1.6f * Time.deltaTime;
			}
			
			if(levelTransition.a > 1.0f) {
				Application.LoadLevel(target);
			}
		}
		GameObject.Find("transition").GetComponent<SpriteRenderer>().color = levelTransition;
	
	
	}
}
