/*
 * Builds one upside-down ground segment at runtime. Start gives it a random length and surrounds
 * it with corner, edge and fill sprites. It may add a direction-change flag, then starts
 * CreaBlocchi, which moves an x cursor along the segment and places at most one score-dependent
 * obstacle every 0.1 seconds until it nears the far end. Each frame, Update checks the segment's
 * edges against the main camera: it spawns exactly one successor when the leading edge comes
 * close, and destroys every piece it created, then itself, once the segment is a camera width
 * behind. Which edge is watched depends on the sign of the player's speed captured in Start and on
 * whether a flag was placed. The pieces are created without a parent, so destruction reaches only
 * what the ang, bor and bia fields and the ostacoli list hold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every scene lookup goes by name through GameObject.Find (Main_Camera, Player, PlayerSprite,
/// Score), so renaming any of those objects makes the chained GetComponent calls fail.
/// </summary>
public class blocco_singolo_capovolto_script : MonoBehaviour {

	/// <summary>
	/// Prefabs set in the Inspector: angolo is cloned four times as corners, bordo four times as
	/// edges, bianco once as the fill.
	/// </summary>
	public GameObject angolo;
	public GameObject bordo;
	public GameObject bianco;
	/// <summary>
	/// Prefabs Update may spawn as the next segment after this one.
	/// </summary>
	public GameObject blocco_singolo;
	public GameObject blocco_singolo_capovolto;
	/// <summary>
	/// Obstacle prefabs chosen by CreaBlocchi according to the score tier.
	/// </summary>
	public GameObject blocco_basso_fermo;
	public GameObject blocco_alto_fermo;
	public GameObject blocco_basso_mov;
	public GameObject blocco_alto_mov;
	public GameObject bandiera_obj;
	/// <summary>
	/// Spawned next to a plain successor block; its Script_Uscita_Cat verso is set to 1 or -1 by
	/// travel direction.
	/// </summary>
	public GameObject sensore_salto_gravitazionale;

	/// <summary>
	/// Camera view size in world units, computed once in Start and used for Update's spawn and
	/// despawn thresholds.
	/// </summary>
	private float width;
	private float height;
	/// <summary>
	/// Set once a successor exists and never cleared, so Update spawns at most one.
	/// </summary>
	private bool next_created;
	/// <summary>
	/// True when a flag was placed; it changes which Update branch can run.
	/// </summary>
	private bool bandiera;
	/// <summary>
	/// Player's velocita read once in Start; its sign records the travel direction when this
	/// segment appeared.
	/// </summary>
	private float initialSpeed;

	/// <summary>
	/// Frame pieces, kept only so they can be destroyed together with the segment.
	/// </summary>
	private GameObject ang1;
	private GameObject ang2;
	private GameObject ang3;
	private GameObject ang4;
	private GameObject bor1;
	private GameObject bor2;
	private GameObject bor3;
	private GameObject bor4;
	private GameObject bia;
	private GameObject non_seg;
	/// <summary>
	/// Cursor for the next obstacle slot's x position, advanced by CreaBlocchi after each pass.
	/// </summary>
	private float x;
	/// <summary>
	/// Most recently instantiated flag or obstacle, reused by both Start and CreaBlocchi.
	/// </summary>
	private GameObject n;
	/// <summary>
	/// Number of CreaBlocchi passes on this instance; zero only during the first pass.
	/// </summary>
	private int count;
	//array di ostacoli
	private List<GameObject> ostacoli = new List<GameObject> ();
	//limite della y oltre la quale non ci sono piu ostacoli fermi
	private int limite = 20;

	// Use this for initialization
	void Start(){
		// Orthographic size 5 and aspect 1.6, for example, give height 10 and width 16 world
		// units.
		Camera mc = GameObject.Find ("Main_Camera").GetComponent<Camera>();//camera principale
		initialSpeed = GameObject.Find ("Player").GetComponent<StateManager>().velocita;
		height = 2f * mc.orthographicSize;
		width = height * mc.aspect;
		//metto il nome
		transform.name = "terra";
		//dichiaro le scale del blocco
		//scelgo se mettere la bandierina o no
		int mm = Random.Range (0, 3);
		// The random length and the first slot are set only when the player's corri flag is on;
		// otherwise x keeps its default of zero.
		if (GameObject.Find ("Player").GetComponent<StateManager>().corri) {
			// The integer Random.Range excludes its maximum, so the length is 30 to 249 units;
			// localScale.x serves as the segment length in every calculation below.
			transform.localScale = new Vector3 (Random.Range (30, 250), transform.localScale.y, transform.localScale.z);
			if(initialSpeed < 0){
				// On a leftward run, the segment is shifted left by its own length so that its
				// right end lies at the spawn point; the mirror branch of Update relies on this to
				// place new segments.
				transform.position = new Vector3(transform.position.x - transform.localScale.x, transform.position.y, transform.position.z);
			}
			// The first obstacle slot is 20 units in from the left end.
			x = transform.position.x + 20;
		}

		// On a flagged leftward run, the first slot moves 10 more units in, to left end + 30,
		// leaving room around the flag near the left end.
		if (mm == 0 && initialSpeed < 0) {
			x = x + 10;
		}

		//inizio a dare forma alla barriera partendo da sinistra in alto
		ang1 = (GameObject)Instantiate(angolo);
		// Corners are placed from the pivot at the left end: ang1 and ang2 at y - 2*localScale.y,
		// ang3 and ang4 at y, each inset by half its own bounds and turned in 90-degree steps.
		ang1.transform.position = new Vector3 (transform.position.x + ang1.renderer.bounds.size.x/2, transform.position.y -  transform.localScale.y*2 - ang1.renderer.bounds.size.y/2, transform.position.z);
		ang2 = (GameObject)Instantiate(angolo);
		ang2.transform.position = new Vector3 (transform.position.x + transform.localScale.x - ang2.renderer.bounds.size.x/2, transform.position.y -  transform.localScale.y*2 - ang2.renderer.bounds.size.y/2, transform.position.z);
		ang2.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 270));
		ang3 = (GameObject)Instantiate(angolo);
		ang3.transform.position = new Vector3 (transform.position.x +  transform.localScale.x - ang3.renderer.bounds.size.x/2, transform.position.y + ang3.renderer.bounds.size.y/2, transform.position.z);
		ang3.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));
		ang4 = (GameObject)Instantiate(angolo);
		ang4.transform.position = new Vector3 (transform.position.x + ang4.renderer.bounds.size.x/2, transform.position.y + ang4.renderer.bounds.size.y/2, transform.position.z);
		ang4.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));

		bor1 = (GameObject)Instantiate(bordo);
		bor1.transform.position = new Vector3 (transform.position.x + transform.localScale.x/2, transform.position.y - transform.localScale.y*2 - bor1.renderer.bounds.size.y/2, transform.position.z);
		// Edge scale is the gap between the corners divided by one edge's width: length 100,
		// corner width 1 and edge width 1 give a scale of 98.
		bor1.transform.localScale = new Vector3 (((transform.localScale.x - ang1.renderer.bounds.size.x*2)/ bor1.renderer.bounds.size.x), 1, 1);
		bor2 = (GameObject)Instantiate(bordo);
		bor2.transform.position = new Vector3 (transform.position.x + transform.localScale.x/2, transform.position.y + bor2.renderer.bounds.size.y/2, transform.position.z);
		bor2.transform.localScale = new Vector3 (((transform.localScale.x - ang1.renderer.bounds.size.x*2)/ bor2.renderer.bounds.size.x), 1, 1);
		bor2.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));
		bor3 = (GameObject)Instantiate(bordo);
		bor3.transform.position = new Vector3 (transform.position.x +  bor3.renderer.bounds.size.x/2, transform.position.y - transform.localScale.y, transform.position.z);
		// -1 * localScale.y * 2 is positive only when localScale.y is negative; localScale.y = -3
		// with corner height 1 gives (6 - 2) / edge width. The rotation is set after the scale,
		// which turns the stretched local x axis vertical.
		bor3.transform.localScale = new Vector3 (((-1 * transform.localScale.y * 2 - ang1.renderer.bounds.size.y*2)/ bor3.renderer.bounds.size.x), 1, 1);
		bor3.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));
		bor4 = (GameObject)Instantiate(bordo);
		bor4.transform.position = new Vector3 (transform.position.x + transform.localScale.x - bor4.renderer.bounds.size.x/2, transform.position.y - transform.localScale.y, transform.position.z);
		bor4.transform.localScale = new Vector3 (((-1 * transform.localScale.y * 2 - ang1.renderer.bounds.size.y*2)/ bor4.renderer.bounds.size.x), 1, 1);
		bor4.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 270));

		bia = (GameObject)Instantiate (bianco);
		bia.transform.position = new Vector3 (transform.position.x + transform.localScale.x/2, transform.position.y - transform.localScale.y, transform.position.z);
		// The fill is centred at left + length/2 and y - localScale.y, and is scaled by the same
		// horizontal and vertical spans divided by bor4's bounds x.
		bia.transform.localScale = new Vector3 (((transform.localScale.x - ang1.renderer.bounds.size.x*2) / bor4.renderer.bounds.size.x), ((-1 * transform.localScale.y * 2 - ang1.renderer.bounds.size.y*2)/ bor4.renderer.bounds.size.x), 1);
		// mm is 0, 1 or 2, so a flag appears on about one segment in three.
		if (mm == 0) {
			//decido se metterla a destra o a sinistra
			bandiera = true;
			n = (GameObject)Instantiate (bandiera_obj);
			// Scale (-1,-1,1) mirrors the flag on both axes.
			n.transform.localScale = new Vector3(-1, -1, 1);
			// On a rightward run the flag stands 3 units before the right end, and limite rises to
			// 30 so CreaBlocchi stops placing obstacles 30 units short of that end.
			if(initialSpeed > 0){
				n.transform.position = new Vector3 (transform.position.x + transform.localScale.x - 3f, transform.position.y - 1f, 0);
				limite = 30;
			}else{
				// On a leftward run the flag stands 3 units after the left end and is turned 180
				// degrees around y.
				n.transform.position = new Vector3 (transform.position.x + 3f, transform.position.y - 1f, 0f);
				n.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
			}
			n.transform.name = "Cambio_Direzione";
			// Added to ostacoli so it is destroyed together with the segment.
			ostacoli.Add (n);
		}

		//aggiungo tutti gli ostacoli al blocco
		StartCoroutine(CreaBlocchi());
	}
	// Update is called once per frame
	void Update () {
		// && binds tighter than ||, so this reads (!bandiera && initialSpeed > 0) || (bandiera &&
		// initialSpeed < 0 && velocita != initialSpeed && velocita != 0). If a flag exists and the
		// speed still equals initialSpeed or is zero, neither branch runs, and the segment neither
		// spawns nor despawns that frame.
		if (!bandiera && initialSpeed > 0 || bandiera && initialSpeed < 0 && GameObject.Find ("Player").GetComponent<StateManager>().velocita != initialSpeed  && GameObject.Find ("Player").GetComponent<StateManager>().velocita != 0) {
			//se la posizione x piu la width del blocco e minore della posizione della telecamera piu 1/2 della width della camera moltiplicata per 3
			if (transform.position.x + transform.localScale.x < GameObject.Find ("Main_Camera").transform.position.x + width / 2 * 3 && !next_created) {
				//creo un nuovo blocco che parta dalla fine di questo blocco
				int n = Random.Range (0, 2);
				
				// n is 0 or 1, an even choice between the two successor kinds.
				if (n == 0) {
					GameObject t = (GameObject)Instantiate (blocco_singolo);
					// The plain block starts 6 units before this segment's right end and 13 units
					// lower.
					t.transform.position = new Vector3 (transform.position.x + transform.localScale.x-6f, transform.position.y -13f, transform.position.z);
					// The sensor goes 4 units before the right end at this segment's height.
					// Because it is stored in ostacoli, it is destroyed with this segment rather
					// than with the new block.
					GameObject t1 = (GameObject)Instantiate(sensore_salto_gravitazionale);
					t1.transform.position = new Vector3(transform.position.x + transform.localScale.x - 4, transform.position.y, transform.position.z);
					t1.transform.localScale = new Vector3(3, 4, 1);
					t1.name = "sensore_salto_gravitazionale";
					t1.GetComponent<Script_Uscita_Cat>().verso = 1;
					ostacoli.Add (t1);
				} else {
					GameObject t = (GameObject)Instantiate (blocco_singolo_capovolto);
					// Another flipped segment starts 10 or 11 units past this right end.
					t.transform.position = new Vector3 (transform.position.x + transform.localScale.x + Random.Range(10, 12), transform.position.y, transform.position.z);
				}
				// Set in both cases, so each segment spawns exactly one successor.
				next_created = true;
			}
			//se sto viaggiando verso sinistra se la x piu la width del blocco e minore della posizione della telecamera piu 1/2 della width della camera meno la width in negativo 
			//allora distruggo il blocco, prima distruggo i suoi figli
			if (transform.position.x + transform.localScale.x < GameObject.Find ("Main_Camera").transform.position.x - width && GameObject.Find ("PlayerSprite").GetComponent<SpriteRenderer>().enabled) {
				// DestroyImmediate removes each piece at once rather than at the end of the frame,
				// before the segment itself is removed.
				DestroyImmediate (ang1);
				DestroyImmediate (ang2);
				DestroyImmediate (ang3);
				DestroyImmediate (ang4);
				DestroyImmediate (bor1);
				DestroyImmediate (bor2);
				DestroyImmediate (bor3);
				DestroyImmediate (bor4);
				DestroyImmediate (bia);
				foreach (GameObject no in ostacoli) {
					DestroyImmediate (no);
				}
				// Destroying the object also stops the CreaBlocchi coroutine it is running.
				DestroyImmediate (gameObject);
			}
		}
		//speculare
		else if (!bandiera && initialSpeed < 0 || bandiera && initialSpeed > 0 && GameObject.Find ("Player").GetComponent<StateManager>().velocita != initialSpeed && GameObject.Find ("Player").GetComponent<StateManager>().velocita != 0) {
			//se la posizione x e maggiore della posizione della telecamera meno 1/2 della width della camera per tre
			if (transform.position.x > GameObject.Find ("Main_Camera").transform.position.x - width / 2 * 3 && !next_created) {
				//creo un nuovo blocco che parta dalla fine di questo blocco
				int n = Random.Range (0, 2);

				if (n == 0) {
					GameObject t = (GameObject)Instantiate (blocco_singolo);
					// The plain block goes 6 units in from the left edge and 13 lower; the sensor
					// goes 4 units in with verso -1.
					t.transform.position = new Vector3 (transform.position.x + 6, transform.position.y -13, transform.position.z);
					GameObject t1 = (GameObject)Instantiate(sensore_salto_gravitazionale);
					t1.transform.position = new Vector3(transform.position.x + 4, transform.position.y, transform.position.z);
					t1.transform.localScale = new Vector3(3, 4, 1);
					t1.name = "sensore_salto_gravitazionale";
					t1.GetComponent<Script_Uscita_Cat>().verso = -1;
					ostacoli.Add (t1);
				} else {
					GameObject t = (GameObject)Instantiate (blocco_singolo_capovolto);
					// The new segment is placed 10 or 11 units left of this left edge. Its own
					// Start shifts it left by its length when the player's velocita is negative
					// and corri is set, so its right end lands there.
					t.transform.position = new Vector3 (transform.position.x - Random.Range(10, 12), transform.position.y, transform.position.z);
				}
				next_created = true;
			}
			//se la x e maggiore della posizione della telecamera piu la width della camera
			//allora distruggo il blocco, prima distruggo i suoi figli
			if (transform.position.x > GameObject.Find ("Main_Camera").transform.position.x + width && GameObject.Find ("PlayerSprite").GetComponent<SpriteRenderer>().enabled) {
				DestroyImmediate (ang1);
				DestroyImmediate (ang2);
				DestroyImmediate (ang3);
				DestroyImmediate (ang4);
				DestroyImmediate (bor1);
				DestroyImmediate (bor2);
				DestroyImmediate (bor3);
				DestroyImmediate (bor4);
				DestroyImmediate (bia);
				foreach (GameObject no in ostacoli) {
					DestroyImmediate (no);
				}
				DestroyImmediate (gameObject);
			}
		}
	}
	
	/// <summary>
	/// Coroutine started once from Start. Each pass fills at most one slot at x according to the
	/// current Score tier, advances x, counts the pass and waits 0.1 s. Score is read again on
	/// every pass, so one segment can change tiers midway.
	/// </summary>
	public IEnumerator CreaBlocchi(){
		// With left end 0, length 100, x starting at 20 and limite 20, steps of 15 give slots at
		// 20, 35, 50 and 65, and steps of 24 give 20, 44 and 68.
		while (x < transform.position.x + transform.localScale.x - limite) {
			//scelgo a caso l'ostacolo e faccio le condizion in base a quali ostacoli sono gia stati sbloccati
			int tipo = 0;
			if(GameObject.Find("Score").GetComponent<Score>().score < 30){
				// Below 30 points, tipo is 0, 1 or 2; tipo 2 matches no case and leaves that slot
				// empty.
				tipo = Random.Range(0, 3);
				if(tipo == 0){
					n = (GameObject)Instantiate (blocco_basso_fermo);
					// Flipped vertically by scale y -1 and set 2.2 below the segment's pivot at z
					// -2.
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1){
					n = (GameObject)Instantiate (blocco_alto_fermo);
					// The high static obstacle is renamed doppie_spine_easy and set 5.3 below the
					// pivot.
					n.name = "doppie_spine_easy";
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 5.3f, -2);
					ostacoli.Add(n);
				}
				// Leaves a gap of 15 to 24 units before the next slot.
				x = x + Random.Range(15, 25);
			}else if(GameObject.Find("Score").GetComponent<Score>().score >= 30  && GameObject.Find("Score").GetComponent<Score>().score < 70){
				// From 30 to 69 points the choices are the same, but gaps shrink to 14 to 19
				// units.
				tipo = Random.Range(0, 3);
				if(tipo == 0){
					n = (GameObject)Instantiate (blocco_basso_fermo);
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1){
					n = (GameObject)Instantiate (blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 5.3f, -2);
					ostacoli.Add(n);
				}
				x = x + Random.Range(14, 20);
			}else if(GameObject.Find("Score").GetComponent<Score>().score >= 70  && GameObject.Find("Score").GetComponent<Score>().score < 180){

				// From 70 to 179 points, tipo is 0 to 5; 4 and 5 repeat the two static obstacles,
				// so static ones take four of six outcomes, moving ones two, and no slot is left
				// empty.
				tipo = Random.Range(0, 6);
				//serve affinche il rombo non sia il primo ostacolo in assoluto del gioco perche e dopo 70 pUnti
				if(count == 0 && tipo == 2){
					tipo = 0;
				}
				//idem per la spina doppia alta rombo
				if(count == 0 && tipo == 3){
					tipo = 1;
				}
				if(tipo == 0){
					n = (GameObject)Instantiate (blocco_basso_fermo);
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1){
					n = (GameObject)Instantiate (blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 5.3f, -2);
					ostacoli.Add(n);
				}if(tipo == 2){
					//creo rombo basso abbasso la x
					n = (GameObject)Instantiate (blocco_basso_mov);
					n.transform.name = "blocco_basso_mov_inverso";
					// verso follows the sign of the player's velocita at spawn time, not
					// initialSpeed; a velocita of 0 takes the else branch with verso -1.
					if(GameObject.Find("Player").GetComponent<StateManager>().velocita > 0){
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						// The child sensore_mov collider becomes 7 by 5, with its centre offset
						// +3.5 in x on a rightward run and -3.5 on a leftward one.
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 5);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}	else{
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 5);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}if(tipo == 3){
					//creo rombo alto abbasso la x
					n = (GameObject)Instantiate (blocco_alto_mov);
					n.transform.name = "blocco_alto_mov_inverso";
					if(GameObject.Find("Player").GetComponent<StateManager>().velocita > 0){
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						// For the high moving obstacle the collider is 15 by 10, and the offset
						// signs are the reverse of the low one: -7.5 when rightward, +7.5 when
						// leftward.
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}	else{
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}
					// Placed 3.2 below the pivot at z 2, while every other obstacle sits at z -2.
					n.transform.position = new Vector3(x, transform.position.y - 3.2f, 2);
					ostacoli.Add(n);
					
				}
				if(tipo == 4){
					//creo ostacolo singolo  abbasso la x
					n = (GameObject)Instantiate (blocco_basso_fermo);
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 5){
					//creo ostacolo singolo alto abbasso la x
					n = (GameObject)Instantiate (blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 5.3f, -2);
					ostacoli.Add(n);
				}
				x = x + Random.Range(14, 20);


			}else if(GameObject.Find("Score").GetComponent<Score>().score >= 180 && GameObject.Find("Score").GetComponent<Score>().score < 250){
				
				// From 180 to 249 points, tipo is 0 to 3, so moving obstacles take half of the
				// slots after the first and no slot is empty.
				tipo = Random.Range(0, 4);
				//serve affinche il rombo non sia il primo ostacolo in assoluto del gioco perche e dopo 70 pUnti
				if(count == 0 && tipo == 2){
					tipo = 0;
				}
				//idem per la spina doppia alta rombo
				if(count == 0 && tipo == 3){
					tipo = 1;
				}
				if(tipo == 0){
					n = (GameObject)Instantiate (blocco_basso_fermo);
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1){
					n = (GameObject)Instantiate (blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 5.3f, -2);
					ostacoli.Add(n);
				}if(tipo == 2){
					//creo rombo basso abbasso la x
					n = (GameObject)Instantiate (blocco_basso_mov);
					n.transform.name = "blocco_basso_mov_inverso";
					if(GameObject.Find("Player").GetComponent<StateManager>().velocita > 0){
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 5);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}	else{
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 5);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}if(tipo == 3){
					//creo rombo alto abbasso la x
					n = (GameObject)Instantiate (blocco_alto_mov);
					n.transform.name = "blocco_alto_mov_inverso";
					if(GameObject.Find("Player").GetComponent<StateManager>().velocita > 0){
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}	else{
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}
					n.transform.position = new Vector3(x, transform.position.y - 3.2f, 2);
					ostacoli.Add(n);
					
				}
				x = x + Random.Range(14, 20);


			}else if(GameObject.Find("Score").GetComponent<Score>().score >= 250){
				
				// From 250 points up, the choice set is the same, and gaps are 13 or 14 units
				// because Random.Range(13, 15) excludes 15.
				tipo = Random.Range(0, 4);
				//serve affinche il rombo non sia il primo ostacolo in assoluto del gioco perche e dopo 70 pUnti
				if(count == 0 && tipo == 2){
					tipo = 0;
				}
				//idem per la spina doppia alta rombo
				if(count == 0 && tipo == 3){
					tipo = 1;
				}
				if(tipo == 0){
					n = (GameObject)Instantiate (blocco_basso_fermo);
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}
				if(tipo == 1){
					n = (GameObject)Instantiate (blocco_alto_fermo);
					n.name = "doppie_spine_easy";
					n.transform.localScale = new Vector3(1, -1, 1);
					n.transform.position = new Vector3(x, transform.position.y - 5.3f, -2);
					ostacoli.Add(n);
				}if(tipo == 2){
					//creo rombo basso abbasso la x
					n = (GameObject)Instantiate (blocco_basso_mov);
					n.transform.name = "blocco_basso_mov_inverso";
					if(GameObject.Find("Player").GetComponent<StateManager>().velocita > 0){
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 5);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}	else{
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(7, 5);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}
					n.transform.position = new Vector3(x, transform.position.y - 2.2f, -2);
					ostacoli.Add(n);
				}if(tipo == 3){
					//creo rombo alto abbasso la x
					n = (GameObject)Instantiate (blocco_alto_mov);
					n.transform.name = "blocco_alto_mov_inverso";
					if(GameObject.Find("Player").GetComponent<StateManager>().velocita > 0){
						n.GetComponent<Script_Movimento_Blocco>().verso = 1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(-n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}	else{
						n.GetComponent<Script_Movimento_Blocco>().verso = -1;
						n.GetComponent<Script_Movimento_Blocco>().gravity = 250;
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size = new Vector2(15, 10);
						n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().center = new Vector2(n.transform.FindChild("sensore_mov").GetComponent<BoxCollider2D>().size.x/2, 0);
					}
					n.transform.position = new Vector3(x, transform.position.y - 3.2f, 2);
					ostacoli.Add(n);
					
				}
				x = x + Random.Range(13, 15);


			}
			// Counted on every pass, including passes that leave an empty slot, so only the very
			// first pass sees zero.
			count++;
			// Spreads creation over time: a run of four slots places its last obstacle about 0.3 s
			// after Start.
			yield return new WaitForSeconds (0.1f);
		}
	}
}
