/*
 * Moves a block whose behaviour is picked by its GameObject name. While mov is true, FixedUpdate
 * pushes the Rigidbody2D up or down with a constant force and plays one stone sound. Update stops
 * the block at a fixed offset from its start height by snapping its position, clearing mov, making
 * the body kinematic and changing its layer. Both run only while visibile is true.
 */
using UnityEngine;

public class Script_Movimento_Blocco : MonoBehaviour {

    /// <summary>
    /// Size of the force applied each physics step; each name variant picks its sign.
    /// </summary>
    public float gravity;
    public float verso;
    /// <summary>
    /// Update clears this when the block reaches its stop, which also ends the force.
    /// </summary>
    [HideInInspector]
    public bool mov;
    public float y1;
    /// <summary>
    /// These are found only for the two blocco_alto names, and only the branches for those names
    /// enable them.
    /// </summary>
    private SpriteRenderer bianco1;
    private SpriteRenderer bianco2;
    private SpriteRenderer bianco3;
    /// <summary>
    /// Makes each instance play its sound at most once; it is never reset.
    /// </summary>
    private bool suono = false;
   public bool visibile;

	// Use this for initialization
	void Start () {

        y1 = transform.position.y;

        if (gameObject.name.Equals("blocco_alto_mov_inverso") || gameObject.name.Equals("blocco_alto_mov")) {
            bianco1 = transform.FindChild("bianco1").GetComponent<SpriteRenderer>();
            bianco2 = transform.FindChild("bianco2").GetComponent<SpriteRenderer>();
            bianco3 = transform.FindChild("bianco3").GetComponent<SpriteRenderer>();        
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (visibile) {
            // Upward stop for blocco_basso_mov: with y1 = 5 it snaps to 7.9 and goes to layer 0.
            if (transform.position.y > y1 + 2.9f && gameObject.name.Equals("blocco_basso_mov"))
            {
                transform.position = new Vector3(transform.position.x, y1 + 2.9f, transform.position.z);
                mov = false;
                rigidbody2D.isKinematic = true;
                gameObject.layer = 0;
            }

            // Outside the Resistenza level, blocco_alto_mov_inverso stops at the same +2.9 limit,
            // shows its child sprites and moves to layer 8.
            if (transform.position.y > y1 + 2.9f && gameObject.name.Equals("blocco_alto_mov_inverso") && !Application.loadedLevelName.Equals("Resistenza"))
            {
                transform.position = new Vector3(transform.position.x, y1 + 2.9f, transform.position.z);
                bianco1.enabled = true;
                bianco2.enabled = true;
                bianco3.enabled = true;
                mov = false;
                rigidbody2D.isKinematic = true;
                gameObject.layer = 8;
            }

            if (transform.position.y > y1) {
                // In Resistenza it stops once it is above y1 with vertical velocity exactly zero,
                // then snaps to y1 + 2.9 whatever height it halted at; for example, resting at y1
                // + 1 moves it up 1.9.
                if (rigidbody2D.velocity.y == 0 && gameObject.name.Equals("blocco_alto_mov_inverso") && Application.loadedLevelName.Equals("Resistenza")) {
                    transform.position = new Vector3(transform.position.x, y1 + 2.9f, transform.position.z);
                    mov = false;
                    bianco1.enabled = true;
                    bianco2.enabled = true;
                    bianco3.enabled = true;
                    rigidbody2D.isKinematic = true;
                    gameObject.layer = 8;
                }            
            }

            // Outside Resistenza this is the downward mirror for blocco_alto_mov, with a limit of
            // y1 - 2.75 instead of 2.9.
            if (transform.position.y < y1 - 2.75f && gameObject.name.Equals("blocco_alto_mov") && !Application.loadedLevelName.Equals("Resistenza"))
            {
                transform.position = new Vector3(transform.position.x, y1 - 2.75f, transform.position.z);
                bianco1.enabled = true;
                bianco2.enabled = true;
                bianco3.enabled = true;
                mov = false;
                rigidbody2D.isKinematic = true;
                gameObject.layer = 8;
            }

            if (transform.position.y < y1)
            {
                // Resistenza version: the block stops below y1 at zero vertical velocity and snaps
                // to y1 - 2.75.
                if (rigidbody2D.velocity.y == 0 && gameObject.name.Equals("blocco_alto_mov") && Application.loadedLevelName.Equals("Resistenza"))
                {
                    transform.position = new Vector3(transform.position.x, y1 - 2.75f, transform.position.z);
                    bianco1.enabled = true;
                    bianco2.enabled = true;
                    bianco3.enabled = true;
                    mov = false;
                    rigidbody2D.isKinematic = true;
                    gameObject.layer = 8;
                }
            }

            // Downward stop for blocco_basso_mov_inverso at y1 - 2.9, on layer 0, with no child
            // sprites.
            if (transform.position.y < y1 - 2.9f && gameObject.name.Equals("blocco_basso_mov_inverso"))
            {
                transform.position = new Vector3(transform.position.x, y1 - 2.9f, transform.position.z);
                mov = false;
                rigidbody2D.isKinematic = true;
                gameObject.layer = 0;
            }

        }
	}

    /// <summary>
    /// blocco_alto_mov and blocco_basso_mov_inverso are pushed down and the other two up, matching
    /// the limits that Update checks.
    /// </summary>
    void FixedUpdate() {

        if (visibile) {
            if (mov && gameObject.name.Equals("blocco_alto_mov"))
            {
                rigidbody2D.AddForce(new Vector2(0, -gravity));

                if (suono == false)
                {
                    // The alto variants play stone1 through the Audio component on the Timer
                    // object; the basso variants play stone2.
                    GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().stone1);
                    suono = true;
                }
            }

            if (mov && gameObject.name.Equals("blocco_basso_mov"))
            {
                rigidbody2D.AddForce(new Vector2(0, gravity));
                if (suono == false)
                {
                    GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().stone2);
                    suono = true;
                }
            }

            if (mov && gameObject.name.Equals("blocco_alto_mov_inverso"))
            {
                rigidbody2D.AddForce(new Vector2(0, gravity));

                if (suono == false)
                {
                    GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().stone1);
                    suono = true;
                }
            }

            if (mov && gameObject.name.Equals("blocco_basso_mov_inverso"))
            {
                rigidbody2D.AddForce(new Vector2(0, -gravity));
                if (suono == false)
                {
                    GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().stone2);
                    suono = true;
                }
            }
        }
    }

    /// <summary>
    /// Unity calls these as the renderer enters or leaves any camera's view, which gates both
    /// update loops.
    /// </summary>
    void OnBecameVisible() {
       visibile = true;
    }


    void OnBecameInvisible()
    {
        visibile = false;
    }

}
