/*
 * Builds one rectangular ground platform out of corner, edge and fill sprites, then spawns the
 * next platform and clears this one as the camera moves. Start reads the player's velocita and
 * corri flags from StateManager and uses them to pick the width, which end the platform grows
 * from, and whether it carries a direction-change flag. It then starts CreaBlocchi, which places
 * obstacles across the platform over several frames, with obstacle types chosen from the Score
 * value. Each frame, Update uses the running direction to decide when to spawn exactly one
 * successor ahead of the camera. It also decides when to destroy every sprite and obstacle this
 * platform created, which it tracks through its own fields and the ostacoli list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class blocco_singolo_script : MonoBehaviour {
	public GameObject angolo;
	public GameObject bordo;
	public GameObject bianco;
	public GameObject blocco_singolo;
	public GameObject blocco_basso_fermo;
	public GameObject blocco_alto_fermo;
	public GameObject blocco_basso_mov;
	public GameObject blocco_alto_mov;
	public GameObject bandiera_obj;
	public GameObject blocco_singolo_capovolto;
	public GameObject sensore_salto_gravitazionale;
	/// <summary>
	/// Visible camera area in world units, computed once in Start from the orthographic size and
	/// aspect ratio; Update uses it to judge when the platform is near or past the screen edges.
	/// </summary>
	private float width;
	private float height;
	/// <summary>
	/// Set once a successor has been spawned, so each platform spawns at most one next piece.
	/// </summary>
	private bool next_created = false;
	/// <summary>
	/// True when this platform carries the direction-change flag; Update then reverses which side
	/// it treats as the leading edge.
	/// </summary>
	private bool bandiera = false;
	/// <summary>
	/// Overwritten in Start with the player's current velocita; on platforms tagged "Cat" its sign
	/// is reversed. Only its sign is used afterwards, to choose direction.
	/// </summary>
	public float initialSpeed;
	public GameObject cat_to_cat;
	private GameObject ang1;
	private GameObject ang2;
	private GameObject ang3;
	private GameObject ang4;
	private GameObject bor1;
	private GameObject bor2;
	private GameObject bor3;
	private GameObject bor4;
	private GameObject bia;
	/// <summary>
	/// Every obstacle, flag and sensor listed here is destroyed together with the platform.
	/// </summary>
	private List<GameObject> ostacoli = new List<GameObject>();
	/// <summary>
	/// Gap in world units left free at the right end, where obstacle placement stops. It is 20 by
	/// default, 40 when a cat_to_cat_prefab object exists, and 30 when the flag sits at the right
	/// end.
	/// </summary>
	private int limite = 20;
	/// <summary>
	/// Counts CreaBlocchi iterations; it is zero only for the first obstacle, which keeps the first
	/// one from ever being a moving type.
	/// </summary>
	private int count;
	private GameObject n;
	/// <summary>
	/// World x where CreaBlocchi places its next obstacle; it only grows.
	/// </summary>
	private float x;
	// Use this for initialization
	void Start () {
		// The camera and the Player object are looked up by name, so both must exist in the scene
		// before any platform starts.
		Camera camera = GameObject.Find("Main_Camera").GetComponent<Camera>();
		initialSpeed = (GameObject.Find("Player").GetComponent<StateManager> ().velocita);
		// An orthographic camera shows 2 * orthographicSize units vertically; for example, size 5
		// and aspect 16/9 give height 10 and width about 17.8.
		height = 2f * camera.orthographicSize;
		width = height * camera.aspect;

		// The object is renamed "terra" whatever prefab it came from.
		this.name = "terra";

		// tipo 0 means a flag platform, and any other value means a plain one. Platforms tagged
		// "Cat" always stay plain, while others get a flag with a one-in-three chance
		// (Random.Range over ints excludes the upper bound, giving 0, 1 or 2).
		int tipo = 1;
		if (!this.tag.Equals ("Cat")) {
			tipo = UnityEngine.Random.Range (0, 3);
		}
		// In running mode the width is 70 to 249 units; the other branch uses longer platforms of
		// 200 to 399 units and never gets a flag.
		if (GameObject.Find ("Player").GetComponent<StateManager> ().corri) {
			this.transform.localScale = new Vector3 (UnityEngine.Random.Range (70, 250), this.transform.localScale.y, this.transform.localScale.z);
			// The pivot is the left edge. With negative speed the platform is moved left by its
			// full width, so the spawn point becomes its right end and it grows toward the
			// direction of travel.
			if (initialSpeed < 0 && !this.tag.Equals("Cat")) {
				this.transform.position = new Vector3 (this.transform.position.x - this.transform.localScale.x, this.transform.position.y, this.transform.position.z);
			}
			// A "Cat" platform reverses the recorded direction: with positive speed it is moved
			// left almost its full width (0.5 short) and initialSpeed becomes negative.
			if (initialSpeed > 0 && this.tag.Equals("Cat")) {
				this.transform.position = new Vector3 (this.transform.position.x - this.transform.localScale.x + 0.5f, this.transform.position.y, this.transform.position.z);
				initialSpeed *= -1;
			}
			else if(initialSpeed < 0 && this.tag.Equals("Cat")) {
				initialSpeed *= -1;
			}

			// Obstacles start 20 units in from the left edge. When a cat_to_cat_prefab is present
			// they start 15 units further in and stop 20 units earlier at the right end.
			x = this.transform.position.x + 20;
			if(GameObject.Find("cat_to_cat_prefab") != null) {
				x += 15;
				limite += 20;
			}
		}
		else {
			this.transform.localScale = new Vector3 (UnityEngine.Random.Range (200, 400), this.transform.localScale.y, this.transform.localScale.z);
			if (initialSpeed < 0) {
				this.transform.position = new Vector3 (this.transform.position.x - this.transform.localScale.x, this.transform.position.y, this.transform.position.z);
			}

			x = this.transform.position.x + 80;
			// Outside running mode the flag is never placed, and the first obstacle starts 80
			// units in.
			tipo = 1;
		}
		// A flag platform crossed leftward has its flag at the left end, so obstacles start 10
		// units later to keep clear of it (30 instead of 20 from the left edge).
		if(tipo == 0 && initialSpeed < 0) {
			x += 10;
		}

		// The four corners are placed inside the rectangle, which spans from position.x to
		// position.x + localScale.x and from position.y down to position.y - 2 * localScale.y.
		// Each corner is rotated a further 90 degrees, clockwise from the top-left.
		ang1 = (GameObject)Instantiate (angolo);
		ang1.transform.position = new Vector3 (this.transform.position.x + ang1.renderer.bounds.size.x / 2, this.transform.position.y - ang1.renderer.bounds.size.y / 2, this.transform.position.z);
		ang2 = (GameObject)Instantiate (angolo);
		ang2.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x - ang2.renderer.bounds.size.x / 2, this.transform.position.y - ang2.renderer.bounds.size.y / 2, this.transform.position.z);
		ang2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));
		ang3 = (GameObject)Instantiate (angolo);
		ang3.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x -  ang3.renderer.bounds.size.x / 2, this.transform.position.y - this.transform.localScale.y*2 + ang3.renderer.bounds.size.y / 2, this.transform.position.z);
		ang3.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
		ang4 = (GameObject)Instantiate (angolo);
		ang4.transform.position = new Vector3 (this.transform.position.x + ang4.renderer.bounds.size.x / 2, this.transform.position.y - this.transform.localScale.y*2 + ang4.renderer.bounds.size.y / 2, this.transform.position.z);
		ang4.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));

		// Top and bottom edges are centred horizontally and stretched to fill the width left
		// between two corners. For example, width 100 with corners 1 unit wide gives an edge
		// length of 98, divided by the edge sprite's own width to get the scale factor.
		bor1 = (GameObject)Instantiate (bordo);
		bor1.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x / 2, this.transform.position.y - bor1.renderer.bounds.size.y / 2, this.transform.position.z);
		bor1.transform.localScale = new Vector3 ((this.transform.localScale.x - ang1.renderer.bounds.size.x *2) / bor1.renderer.bounds.size.x, 1, 1);
		bor2 = (GameObject)Instantiate (bordo);
		bor2.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x / 2, this.transform.position.y - this.transform.localScale.y*2 + bor2.renderer.bounds.size.y / 2, this.transform.position.z);
		bor2.transform.localScale = new Vector3 ((this.transform.localScale.x - ang1.renderer.bounds.size.x *2) / bor2.renderer.bounds.size.x, 1, 1);
		bor2.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));

		// Left and right edges are rotated 90 and 270 degrees, so their length (scale x) spans the
		// height between the corners, 2 * localScale.y minus two corner heights.
		bor3 = (GameObject)Instantiate (bordo);
		bor3.transform.position = new Vector3 (this.transform.position.x + bor3.renderer.bounds.size.x / 2, this.transform.position.y - this.transform.localScale.y, this.transform.position.z);
		bor3.transform.localScale = new Vector3 ((this.transform.localScale.y * 2 - ang1.renderer.bounds.size.y *2) / bor3.renderer.bounds.size.x, 1, 1);
		bor3.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
		bor4 = (GameObject)Instantiate (bordo);
		bor4.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x - bor4.renderer.bounds.size.x / 2, this.transform.position.y - this.transform.localScale.y, this.transform.position.z);
		bor4.transform.localScale = new Vector3 ((this.transform.localScale.y * 2 - ang1.renderer.bounds.size.y *2) / bor4.renderer.bounds.size.x, 1, 1);
		bor4.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));

		// The fill sprite sits in the centre and is scaled to the inner width and height, both
		// divided by bor4's current bounds width.
		bia = (GameObject)Instantiate (bianco);
		bia.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x / 2, this.transform.position.y - this.transform.localScale.y, this.transform.position.z);
		bia.transform.localScale = new Vector3 ((this.transform.localScale.x - ang1.renderer.bounds.size.x *2) / bor4.renderer.bounds.size.x, (this.transform.localScale.y * 2 - ang1.renderer.bounds.size.y *2) / bor4.renderer.bounds.size.x, 1);
		
		// The flag is placed 3 units in from the end the player reaches last. With positive speed
		// that is the right end, and limite becomes 30 so obstacles stop short of it. With
		// negative speed it is the left end and the flag is mirrored around Y.
		if (tipo == 0) {
			bandiera = true;
			n = (GameObject)Instantiate (bandiera_obj);
			if(initialSpeed > 0) {
			n.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x - 3, this.transform.position.y + 1, 0);
				limite = 30;
		}
			else {
				n.transform.position = new Vector3 (this.transform.position.x + 3, this.transform.position.y + 1, 0);
				n.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
			}
			// The flag is given the name "Cambio_Direzione", and it is also put in ostacoli so it
			// is removed with the platform.
			n.name = "Cambio_Direzione";
			ostacoli.Add(n);
		}
		// Obstacles are placed by a coroutine, one every 0.1 s, so a long platform is filled over
		// several frames rather than all at once.
		StartCoroutine(CreaBlocchi());
	}

	/// <summary>
	/// The first branch treats the right end as the leading edge: on a plain platform while
	/// initialSpeed is positive, or on a flag platform crossed leftward once the player's velocita
	/// is nonzero and differs from initialSpeed. The else-if branch mirrors this for the left edge.
	/// </summary>
	void Update() {
		if (!bandiera && initialSpeed > 0 || (bandiera && initialSpeed < 0 && GameObject.Find("Player").GetComponent<StateManager>().velocita != initialSpeed && GameObject.Find("Player").GetComponent<StateManager>().velocita != 0)) {
			// A successor is spawned once the right end comes within one and a half screen widths
			// right of the camera centre.
			if (this.transform.position.x + this.transform.localScale.x < GameObject.Find ("Main_Camera").transform.position.x + width / 2 * 3 && !next_created) {
				// If the player is 5 or more units above or below this platform, nothing is
				// spawned; the check repeats on every later frame until the player is close
				// enough.
				if(Mathf.Abs(GameObject.Find("Player").transform.position.y - this.transform.position.y) < 5) {
					// Four equally likely values are drawn: 0 adds an inverted platform plus a
					// gravity-jump sensor, 1 adds a cat_to_cat piece, and 2 or 3 add a plain
					// platform. That makes a one-in-two chance of a plain platform.
					int tipo = UnityEngine.Random.Range(0, 4);
					if(tipo == 0) {
						GameObject gra = (GameObject)Instantiate(blocco_singolo_capovolto);
						gra.transform.position = new Vector3(this.transform.position.x + this.transform.localScale.x - 6, this.transform.position.y + 13, this.transform.position.z);
						// The sensor sits 4 units before the right end and is given verso 1 to
						// match rightward travel. It is added to ostacoli, but the inverted
						// platform above it is not.
						GameObject gra2 = (GameObject)Instantiate(sensore_salto_gravitazionale);
						gra2.transform.position = new Vector3(this.transform.position.x + this.transform.localScale.x - 4, this.transform.position.y, this.transform.position.z);
						gra2.transform.localScale = new Vector3(3, 4, 1);
						gra2.name = "sensore_salto_gravitazionale";
						gra2.GetComponent<Script_Uscita_Cat>().verso = 1;
						ostacoli.Add(gra2);
					}
					else if(tipo == 1) {
						GameObject cat = (GameObject)Instantiate(cat_to_cat);
						cat.transform.position = new Vector3(this.transform.position.x + this.transform.localScale.x - 0.5f, this.transform.position.y + 8.4f, this.transform.position.z);
					}
					else {
						GameObject sing = (GameObject)Instantiate(blocco_singolo);
						// Clearing the tag makes the new platform's own Start roll for a flag,
						// since only "Cat" platforms skip that roll.
						sing.tag = "Untagged";
						// Random.Range(10, 12) over ints gives a gap of 10 or 11 units past this
						// platform's right end.
						sing.transform.position = new Vector3 (this.transform.position.x + this.transform.localScale.x + UnityEngine.Random.Range(10, 12), this.transform.position.y, this.transform.position.z);
					}


					next_created = true;
				}
			}
			// The platform is removed when its right end is half a screen width left of the camera
			// centre (fully off screen), or when the player is more than 20 units above it.
			if(this.transform.position.x + this.transform.localScale.x < GameObject.Find ("Main_Camera").transform.position.x - width / 2 || GameObject.Find("Player").transform.position.y - this.transform.position.y > 20) {
				// Removal happens only while the PlayerSprite renderer is enabled; otherwise the
				// condition is checked again on the next frame.
				if(GameObject.Find("PlayerSprite").GetComponent<SpriteRenderer>().enabled) {
					DestroyImmediate(ang1);
					DestroyImmediate(ang2);
					DestroyImmediate(ang3);
					DestroyImmediate(ang4);
					DestroyImmediate(bor1);
					DestroyImmediate(bor2);
					DestroyImmediate(bor3);
					DestroyImmediate(bor4);
					DestroyImmediate(bia);
					// DestroyImmediate on this GameObject comes last, after the pieces it created,
					// because this script's fields are the only references to them.
					foreach(GameObject ost in ostacoli) {
						DestroyImmediate(ost);
					}
					DestroyImmediate(this.gameObject);
				}
			}
		}


		else if(!bandiera && initialSpeed < 0 && GameObject.Find("Player").GetComponent<StateManager>().velocita != 0|| (bandiera && initialSpeed > 0 && GameObject.Find("Player").GetComponent<StateManager>().velocita != initialSpeed && GameObject.Find("Player").GetComponent<StateManager>().velocita != 0)) {
			// Mirrored spawn test: it fires once the left edge is within one and a half screen
			// widths left of the camera centre.
			if (this.transform.position.x > GameObject.Find ("Main_Camera").transform.position.x - width / 2 * 3 && !next_created) {
				if(Mathf.Abs(GameObject.Find("Player").transform.position.y - this.transform.position.y) < 5) {
					int tipo = UnityEngine.Random.Range(0, 4);
					if(tipo == 0) {
						GameObject gra = (GameObject)Instantiate(blocco_singolo_capovolto);
						// Mirrored offsets, measured from the left edge: the inverted platform
						// sits 6 units in, and the sensor sits 4 units in with verso -1.
						gra.transform.position = new Vector3(this.transform.position.x + 6, this.transform.position.y + 13, this.transform.position.z);
						GameObject gra2 = (GameObject)Instantiate(sensore_salto_gravitazionale);
						gra2.transform.position = new Vector3(this.transform.position.x + 4, this.transform.position.y, this.transform.position.z);
						gra2.transform.localScale = new Vector3(3, 4, 1);
						gra2.name = "sensore_salto_gravitazionale";
						gra2.GetComponent<Script_Uscita_Cat>().verso = -1;
						ostacoli.Add(gra2);
					}
					else if(tipo == 1) {
						GameObject cat = (GameObject)Instantiate(cat_to_cat);
						cat.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 9, this.transform.position.z);
					}
					else {
						GameObject sing = (GameObject)Instantiate(blocco_singolo);
						sing.tag = "Untagged";
						// The new platform is placed 10 or 11 units left of this left edge. Its
						// own Start reads a negative velocita and moves itself left by its width,
						// so its right end lands at that point.
						sing.transform.position = new Vector3 (this.transform.position.x - UnityEngine.Random.Range(10, 12), this.transform.position.y, this.transform.position.z);
					}
					next_created = true;
				}
			}
			// Mirrored removal: the left edge is half a screen width right of the camera centre.
			if(this.transform.position.x > GameObject.Find ("Main_Camera").transform.position.x + width / 2 || GameObject.Find("Player").transform.position.y - this.transform.position.y > 20) {
				if(GameObject.Find("PlayerSprite").GetComponent<SpriteRenderer>().enabled) {
					DestroyImmediate(ang1);
					DestroyImmediate(ang2);
					DestroyImmediate(ang3);
					DestroyImmediate(ang4);
					DestroyImmediate(bor1);
					DestroyImmediate(bor2);
					DestroyImmediate(bor3);
					DestroyImmediate(bor4);
					DestroyImmediate(bia);
					foreach(GameObject ost in ostacoli) {
						DestroyImmediate(ost);
					}
					DestroyImmediate(this.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Places one obstacle per pass at x, then moves x forward by a random gap, waiting 0.1 s
	/// between passes. The Score value read on each pass chooses both the set of obstacle types and
	/// the gap size.
	/// </summary>
	public IEnumerator CreaBlocchi() {
		// The loop stops once x reaches the right end minus limite. For example, a platform at 0
		// with width 100, positive speed and no flag has x starting at 20 and stops at 80, giving
		// about four obstacles with gaps of 14 to 19.
		while (x < this.transform.position.x + this.transform.localScale.x - limite) {
			int tipo = 0;
			if(GameObject.Find("Score").GetComponent<Score>().score < 15) {
				// Below score 15 there are three equal choices: 0 is a low still block, 1 is a
				// high still block, and 2 places nothing, which leaves an empty gap.
				tipo = UnityEngine.Random.Range(0,3);
				if(tipo == 0) {
					n = (GameObject)Instantiate(blocco_basso_fermo);
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1) {
					n = (GameObject)Instantiate(blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.position = new Vector3(x, this.transform.position.y + 5, -2);
					ostacoli.Add(n);
				}
				
				// The gap is 14 to 19 units (the int upper bound 20 is excluded).
				x+= UnityEngine.Random.Range (14, 20);
			}
			else if(GameObject.Find("Score").GetComponent<Score>().score >= 15 && 
			        GameObject.Find("Score").GetComponent<Score>().score < 35) {
				// From score 15 to 34 there are seven values. 0 and 4 give a low still block, 1
				// and 5 a high still block, 2 and 3 the moving kinds, and 6 leaves a gap.
				tipo = UnityEngine.Random.Range (0,7);
				// On the first pass (count 0), the moving types 2 and 3 are swapped for their
				// still counterparts 0 and 1.
				if(count == 0 && tipo == 2) {
					tipo = 0;
				}
				
				if(count == 0 && tipo == 3) {
					tipo = 1;
				}
				
				if(tipo == 0) {
					n = (GameObject)Instantiate(blocco_basso_fermo);
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1) {
					n = (GameObject)Instantiate(blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.position = new Vector3(x, this.transform.position.y + 5, -2);
					ostacoli.Add(n);
				}
				if(tipo == 2) {
					n = (GameObject)Instantiate(blocco_basso_mov);
					n.transform.name = "blocco_basso_mov";
					
					// A moving block's verso follows the sign of initialSpeed. Its sensor child's
					// collider is 7 wide and is shifted half its width to the left (centre -3.5)
					// for positive speed, or to the right (centre +3.5) otherwise.
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 3) {
					n = (GameObject)Instantiate(blocco_alto_mov);
					n.transform.name = "blocco_alto_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					// A high moving block is placed at z 1 instead of -2, and its sensor is 15
					// wide.
					n.transform.position = new Vector3(x, this.transform.position.y + 5, 1);
					ostacoli.Add(n);
				}
				// Values 4 and 5 repeat 0 and 1, which doubles the chance of still blocks in this
				// band.
				if(tipo == 4) {
					n = (GameObject)Instantiate(blocco_basso_fermo);
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 5) {
					n = (GameObject)Instantiate(blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.position = new Vector3(x, this.transform.position.y + 5, -2);
					ostacoli.Add(n);
				}
				
				x += UnityEngine.Random.Range (14, 20);
			}
			else if(GameObject.Find("Score").GetComponent<Score>().score >= 35 && 
			        GameObject.Find("Score").GetComponent<Score>().score < 100) {
				// From score 35 to 99 only the four real types are drawn, so no gaps appear; the
				// first pass still swaps moving types for still ones.
				tipo = UnityEngine.Random.Range (0, 4);
				if(count == 0 && tipo == 2) {
					tipo = 0;
				}
				
				if(count == 0 && tipo == 3) {
					tipo = 1;
				}
				
				if(tipo == 0) {
					n = (GameObject)Instantiate(blocco_basso_fermo);
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1) {
					n = (GameObject)Instantiate(blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.position = new Vector3(x, this.transform.position.y + 5, -2);
					ostacoli.Add(n);
				}
				if(tipo == 2) {
					n = (GameObject)Instantiate(blocco_basso_mov);
					n.transform.name = "blocco_basso_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 3) {
					n = (GameObject)Instantiate(blocco_alto_mov);
					n.transform.name = "blocco_alto_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 5, 1);
					ostacoli.Add(n);
				}

				x += UnityEngine.Random.Range (14, 20);
			}
			else if(GameObject.Find("Score").GetComponent<Score>().score >= 100 && 
			        GameObject.Find("Score").GetComponent<Score>().score < 200) {
				tipo = UnityEngine.Random.Range (0, 4);
				if(count == 0 && tipo == 2) {
					tipo = 0;
				}
				
				if(count == 0 && tipo == 3) {
					tipo = 1;
				}
				
				if(tipo == 0) {
					n = (GameObject)Instantiate(blocco_basso_fermo);
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1) {
					n = (GameObject)Instantiate(blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.position = new Vector3(x, this.transform.position.y + 5, -2);
					ostacoli.Add(n);
				}
				if(tipo == 2) {
					n = (GameObject)Instantiate(blocco_basso_mov);
					n.transform.name = "blocco_basso_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 3) {
					n = (GameObject)Instantiate(blocco_alto_mov);
					n.transform.name = "blocco_alto_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 5, 1);
					ostacoli.Add(n);
				}
				
				// From score 100 to 199 the choices are the same as in the band below, but the
				// gaps narrow to 13 to 17 units.
				x += UnityEngine.Random.Range (13, 18);
			}
			else if(GameObject.Find("Score").GetComponent<Score>().score >= 200) {
				tipo = UnityEngine.Random.Range (0, 4);
				if(count == 0 && tipo == 2) {
					tipo = 0;
				}
				
				if(count == 0 && tipo == 3) {
					tipo = 1;
				}
				
				if(tipo == 0) {
					n = (GameObject)Instantiate(blocco_basso_fermo);
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1) {
					n = (GameObject)Instantiate(blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.position = new Vector3(x, this.transform.position.y + 5, -2);
					ostacoli.Add(n);
				}
				if(tipo == 2) {
					n = (GameObject)Instantiate(blocco_basso_mov);
					n.transform.name = "blocco_basso_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 3) {
					n = (GameObject)Instantiate(blocco_alto_mov);
					n.transform.name = "blocco_alto_mov";
					
					if(initialSpeed > 0) {
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					else {
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x / 2, 0);
					}
					n.transform.position = new Vector3(x, this.transform.position.y + 5, 1);
					ostacoli.Add(n);
				}
				
				x += UnityEngine.Random.Range (13, 15);
			}

			// count is incremented after every pass, including one that placed nothing, so only
			// the very first pass takes the still-only swap.
			count ++;
			// The wait spreads placement over frames. The loop condition is checked again
			// afterwards against the platform's current position.
			yield return new WaitForSeconds(.1f);
		}

	}
}
