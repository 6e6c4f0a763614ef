/*
 * Sets up one obstacle instance and removes it once passed: on start it mirrors and shifts itself
 * for a leftward run, spawns a single block 13.5 units above it tagged Cat, and caches the
 * camera's visible width. Each frame it marks itself jumped once the player is close, then
 * destroys itself when it lies a full view width behind the camera.
 */
using UnityEngine;

public class cat_to_cat_script : MonoBehaviour {

	public GameObject blocco_singolo;
	bool next_created;
	float initialSpeed;
	bool jumped;
	StateManager playerStateManager;
	SpriteRenderer playerSpriteRenderer;
	float width;

	// Use this for initialization
	void Start () {
		
		Camera camera = GameObject.Find ("Main_Camera").GetComponent<Camera>();
		float height = 2f * camera.orthographicSize;
		// Full visible width of the orthographic view, e.g. size 10 at 16:9 gives 20 × 1.78 ≈ 35.6
		// units.
		width = height * camera.aspect;

		initialSpeed = GameObject.Find ("Player").GetComponent<StateManager>().velocita;
		name = "cat_to_cat_prefab";
		if (initialSpeed < 0) {
			transform.localScale = new Vector3(-1f,1f,1f);
			transform.FindChild("sensore_salto_to_cat").GetComponent<Script_Uscita_Cat>().verso = -1;
			transform.position = new Vector3(transform.position.x + .7f, transform.position.y - 1f, transform.position.z);
		}
		if(transform.localScale.x == -1f){
			GameObject nuovo = (GameObject) Instantiate(blocco_singolo);
			nuovo.transform.position = new Vector3(transform.position.x - 0.5f, transform.position.y + 13.5f, transform.position.z);
			nuovo.tag = "Cat";
		}
		else if(transform.localScale.x == 1f){
			GameObject nuovo = (GameObject) Instantiate(blocco_singolo);
			nuovo.transform.position = new Vector3(transform.position.x, transform.position.y + 13.5f, transform.position.z);
			nuovo.tag = "Cat";
		}
		playerStateManager = GameObject.Find ("Player").GetComponent<StateManager> ();
		playerSpriteRenderer = GameObject.Find ("PlayerSprite").GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// jumped needs |velocita| exactly 1 and the player within 15 units horizontally; once set
		// it never clears.
		if (Mathf.Abs(playerStateManager.velocita) == 1f) {
			if(Mathf.Abs(GameObject.Find ("Player").transform.position.x - transform.position.x) < 15){
				jumped = true;
			}
		}
		if (transform.position.x < GameObject.Find("Main_Camera").transform.position.x - width && initialSpeed > 0 && jumped) {
			// Removal waits while the player sprite is hidden.
			if(playerSpriteRenderer.enabled == true){
				DestroyImmediate(this.gameObject);
			}
		} else if (transform.position.x > GameObject.Find("Main_Camera").transform.position.x + width && initialSpeed < 0 && jumped) {
			if(playerSpriteRenderer.enabled == true){
				DestroyImmediate(this.gameObject);
			}
		}
	}
}
