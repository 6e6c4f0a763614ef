/*
 * Holds the player's shared state and runs its state machine. Update reads key and touch presses
 * into decaying timers and keeps horizontal speed at velocita. FixedUpdate hands control to
 * activeState. Each trigger and collision callback first forwards to activeState, then sets flags
 * such as parete, grande_salto and salto_to_cat that the states read. States change through
 * SwitchState. Morte swaps the sprite for six physics fragments and sets isMorto, which blocks
 * several triggers afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Player.States;
using Assets.Player;
using Assets.Script.CameraScript;

public class StateManager : MonoBehaviour {

    /// <summary>
    /// Signed run speed whose sign sets direction and sprite facing. parete contact sets it to ±1,
    /// a launch from parete sets it to ±25, and Morte sets it to 0.
    /// </summary>
    public float velocita = 25f;
    public Sprite bandiera_presa;
    public StateInterfaccia activeState;
    public Animazione animazioneManager;
    public List<Sprite> spritesIdle;
    public List<Sprite> spritesCorsa;
    public List<Sprite> spritesRoll;
    public List<Sprite> spritesFrontFlip;
    public List<Sprite> spritesSaltoToCat;
    public List<Sprite> spritesUscitaCat;
    /// <summary>
    /// Number of colliders named terra currently touching, raised on collision enter and lowered on
    /// exit.
    /// </summary>
    public int contatto;
    [HideInInspector]
    public bool grande_salto;
    public bool salto_to_cat;
    public bool corri;
    public bool parete;
    public bool uscita_cat;
    /// <summary>
    /// Seconds a jump press stays pending: set to 0.2 on a press, counted down in Update and
    /// clamped at 0. States treat any value above 0 as a press and set it to 0 to consume it.
    /// </summary>
    public float tasto_salta;
    /// <summary>
    /// Works like tasto_salta but for roll presses, with a 0.3 second window.
    /// </summary>
    public float tasto_rotola;
    /// <summary>
    /// Set while inside the touch_here_salto trigger, where time runs at half speed until a press
    /// or exit.
    /// </summary>
    public bool touch_here_salto;
    public bool touch_here_rotola;
    public bool salto_gravitazionale;
    /// <summary>
    /// Set by Morte. It stops Morte from running twice and blocks the touch_here and
    /// Cambio_Direzione triggers.
    /// </summary>
    public bool isMorto;
    public SpriteRenderer Spriterenderer;
    public GameObject SpriteObject;



    void Start()
    {
        // PlayerSprite must exist in the scene, because its renderer drives the animation and its
        // transform drives facing.
        Spriterenderer = GameObject.Find("PlayerSprite").GetComponent<SpriteRenderer>();
        SpriteObject = GameObject.Find("PlayerSprite");
        // Passing false makes layers 8 and 9 collide again if they had been set to ignore each
        // other.
        Physics2D.IgnoreLayerCollision(8,9,false);
        activeState = new IdleState(this);
        // Created here with spritesIdle; states later swap sprites through SetAnimation.
        animazioneManager = new Animazione(Spriterenderer, spritesIdle, true, 0.09f);
        // Faces the sprite by the sign of velocita with a ±0.4 band, so 0 leaves the scale
        // unchanged; the default 25 gives x scale 1.
        if (velocita > 0.4f)
        {
            SpriteObject.transform.localScale = new Vector3(1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
        }
        if (velocita < -0.4f)
        {
            SpriteObject.transform.localScale = new Vector3(-1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
        }
    }

    void Update()
    {
        // While corri is set, horizontal speed is forced to velocita every frame, overriding
        // physics, while vertical speed is kept.
        if (rigidbody2D.velocity.x != velocita && corri) { rigidbody2D.velocity = new Vector2(velocita, rigidbody2D.velocity.y); }
        animazioneManager.Update();
        Input_Salta_Down();
        Input_Rotola_Down();
        // Inside a touch_here zone, a pending press restores the normal time rate that entering
        // the zone halved.
        if (touch_here_salto || touch_here_rotola)
        {
            if (tasto_salta > 0 || tasto_rotola > 0)
            {
                Time.timeScale = 1;
            }
        }
        // Decay runs after input, so a fresh 0.2 loses this frame's delta at once. At 60 frames
        // per second a press stays pending about 12 frames, and the clamp below stops it going
        // under 0.
        if (tasto_salta > 0)
        {
            tasto_salta -= Time.deltaTime;
        }
        if (tasto_salta < 0)
        {
            tasto_salta = 0;
        }
        if (tasto_rotola > 0)
        {
            tasto_rotola -= Time.deltaTime;
        }
        if (tasto_rotola < 0)
        {
            tasto_rotola = 0;
        }
    }

    void FixedUpdate()
    {
        // States run on the physics step and read the press timers that Update sets between steps.
        activeState.StateUpdate();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        string name = col.collider2D.name;
        // The state sees the trigger before any flag below changes.
        activeState.TriggerEnter(col);
        
        if (name == "sensore_grande_salto")
        {
            grande_salto = true;
        }
        else if (name == "sensore_salto_gravitazionale" )
        {
            // The sensor counts only if its verso sign matches the run direction. verso 1 with
            // velocita 25 sets the flag, but verso 1 with velocita -25 does not.
            if ((col.gameObject.GetComponent<Script_Uscita_Cat>().verso > 0 && velocita > 0) || (col.gameObject.GetComponent<Script_Uscita_Cat>().verso < 0 && velocita < 0))
            {
                salto_gravitazionale = true;
            }
        }
        else if (name == "sensore_salto_to_cat")
        {
            if ((col.gameObject.GetComponent<Script_Uscita_Cat>().verso > 0 && velocita > 0) || (col.gameObject.GetComponent<Script_Uscita_Cat>().verso < 0 && velocita < 0))
            {
                grande_salto = true;
                salto_to_cat = true;
            }
        }
        else if (name == "sensore_mov")
        {
            // The threshold of 1 excludes velocita ±1, the value held during parete contact. On a
            // match, the parent block gets mov set and a non-kinematic body, and the sensor
            // collider is disabled so it cannot fire again.
            if (col.collider2D.gameObject.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == 1 && velocita > 1)
            {
                col.collider2D.gameObject.transform.parent.GetComponent<Script_Movimento_Blocco>().mov = true;
                col.collider2D.gameObject.transform.parent.gameObject.rigidbody2D.isKinematic = false;
                col.collider2D.enabled = false;
            }
            if (col.collider2D.gameObject.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == -1 && velocita < -1)
            {
                col.collider2D.gameObject.transform.parent.GetComponent<Script_Movimento_Blocco>().mov = true;
                col.collider2D.gameObject.transform.parent.gameObject.rigidbody2D.isKinematic = false;
                col.collider2D.enabled = false;
            }
        }
        else if (name == "sensore_uscita_cat")
        {
            uscita_cat = true;
        }
        else if (name == "sensore_livello_completato")
        {
            // Swaps the Bandiera sprite to bandiera_presa; press clearing and the camera's
            // completed flag happen on exit.
            GameObject.Find("Bandiera").GetComponent<SpriteRenderer>().sprite = bandiera_presa;
        }
        else if (name == "touch_here_salto" && !isMorto)
        {
            touch_here_salto = true;
            // Halves game time until a press in Update or leaving the zone sets it back to 1.
            Time.timeScale = 0.5f;
        }
        else if (name == "touch_here_rotola" && !isMorto)
        {
            touch_here_rotola = true;
            Time.timeScale = 0.5f;
        }
        else if (name == "Cambio_Direzione" && !isMorto)
        {
            GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().bandiera);
            // Reverses the run direction, then refaces the sprite with the same ±0.4 rule as
            // Start.
            velocita *= -1;
            if (velocita > 0.4f)
            {
                SpriteObject.transform.localScale = new Vector3(1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
            }
            if (velocita < -0.4f)
            {
                SpriteObject.transform.localScale = new Vector3(-1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        string name = col.collider2D.name;
        activeState.TriggerExit(col);
        
        if (name == "sensore_grande_salto")
        {
            grande_salto = false;
        }
         else if (name == "sensore_salto_to_cat")
        {
            // Uses the same verso match as on entry, so leaving after the direction has flipped
            // inside the sensor leaves both flags set.
            if ((col.gameObject.GetComponent<Script_Uscita_Cat>().verso > 0 && velocita > 0) || (col.gameObject.GetComponent<Script_Uscita_Cat>().verso < 0 && velocita < 0))
            { 
            grande_salto = false;
            salto_to_cat = false;
           }
        }
        else if (name == "sensore_salto_gravitazionale")
        {
            if ((col.gameObject.GetComponent<Script_Uscita_Cat>().verso > 0 && velocita > 0) || (col.gameObject.GetComponent<Script_Uscita_Cat>().verso < 0 && velocita < 0))
            {  
            salto_gravitazionale = false;
            }
        }
        else if (name == "sensore_uscita_cat")
        {
            uscita_cat = false;
        }
        else if (name == "sensore_morte")
        {
            Morte();
        }
        else if (name == "sensore_livello_completato")
        {
            // Clears pending presses so no state acts on a press made before this exit.
            tasto_salta = 0;
            tasto_rotola = 0;
            GameObject.Find("Main_Camera").GetComponent<StateManagerCamera>().completed = true;
        }
        else if (name == "touch_here_salto")
        {
            touch_here_salto = false;
            // Restores normal time on leaving the zone, even when no press was made.
            Time.timeScale = 1;
        }
        else if (name == "touch_here_rotola")
        {
            touch_here_rotola = false;
            Time.timeScale = 1;
        }
        else if (name == "Cambio_Direzione" && !isMorto)
        {
            // Refaces the sprite on leaving, by the current sign of velocita.
            if (velocita > 0.4f)
            {
                SpriteObject.transform.localScale = new Vector3(1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
            }
            if (velocita < -0.4f)
            {
                SpriteObject.transform.localScale = new Vector3(-1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
            }
        }
        // Scoring happens only in the Resistenza level, and only on trigger exit.
        if (Application.loadedLevelName.Equals("Resistenza"))
        {
            if (name == "sensore_ostacolo_superato")
            {

                // The root's y scale picks the score: 1 adds 1, -1 adds 2, and any other value
                // adds nothing.
                if (col.gameObject.transform.root.localScale.y == 1) { GameObject.Find("Score").GetComponent<Score>().score += 1; }
                else if (col.gameObject.transform.root.localScale.y == -1) { GameObject.Find("Score").GetComponent<Score>().score += 2; }
            }
            else if (name == "sensore_ostacolo_mov_superato")
            {
                // Moving obstacles score 2 when verso matches the run direction and 1 when it
                // opposes it. velocita 0 matches neither and adds nothing.
                if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == 1 && velocita > 0) { GameObject.Find("Score").GetComponent<Score>().score += 2; }
                else if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == -1 && velocita < 0) { GameObject.Find("Score").GetComponent<Score>().score += 2; }
                else if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == -1 && velocita > 0) { GameObject.Find("Score").GetComponent<Score>().score += 1; }
                else if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == 1 && velocita < 0) { GameObject.Find("Score").GetComponent<Score>().score += 1; }
            }
            else if (name == "sensore_ostacolo_mov_inverso_superato")
            {
                // Inverse moving obstacles score 3 when verso matches the run direction and 2 when
                // it opposes it.
                if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == 1 && velocita > 0) { GameObject.Find("Score").GetComponent<Score>().score += 3; }
                else if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == -1 && velocita < 0) { GameObject.Find("Score").GetComponent<Score>().score += 3; }
                else if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == 1 && velocita < 0) { GameObject.Find("Score").GetComponent<Score>().score += 2; }
                else if (col.transform.parent.GetComponent<Script_Movimento_Blocco>().verso == -1 && velocita > 0) { GameObject.Find("Score").GetComponent<Score>().score += 2; }
            }
        }


    }

    void OnCollisionEnter2D(Collision2D col)
    {
        activeState.CollisionEnter(col);
        if (col.collider.name == "terra")
        {
            // Counts each terra contact separately, so overlapping ground pieces are tracked one
            // by one.
            contatto += 1;
            StateManagerCamera camera = (StateManagerCamera)GameObject.Find("Main_Camera").GetComponent(typeof(StateManagerCamera));
            // This is an exact float comparison. Only a y scale of exactly 1.8, with the player
            // above the ground object's position, switches the camera to horizontal follow at the
            // player's height.
            if (transform.localScale.y == 1.8f)
            {
                if (this.transform.position.y > col.gameObject.transform.position.y)
                {
                    camera.SwitchState(new SeguiOrizzontalmenteState(camera, this.transform.position.y));
                }
            }
        }
        if (col.collider.name == "parete")
        {
            // Audio's cat entry plays only when parete was not already set, so a second parete
            // contact stays silent.
            if (!parete)
            {
                GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().cat);
            }

            grande_salto = true;
            // Keeps only the sign of velocita: 25 becomes 1, -25 becomes -1, and 0 becomes -1. The
            // ±1 value marks parete contact for the exit check and for SaltoToCatState.
            if (velocita > 0)
            { velocita = 1; }
            else { velocita = -1; }
            parete = true;
            // Weakens gravity while on parete; SaltoToCatState or the exit handler sets it back to
            // -170.
            GetComponent<Gravita>().gravita = -15;
            StateManagerCamera camera = (StateManagerCamera)GameObject.Find("Main_Camera").GetComponent(typeof(StateManagerCamera));
            camera.SwitchState(new SeguiVerticalmenteState(camera));

        }
        // Anything not named terra, parete or sensore_grande_salto calls Morte, after the state
        // has already handled the collision.
        if (!col.collider.name.Equals("terra") && !col.collider.name.Equals("parete") && !col.collider.name.Equals("sensore_grande_salto"))
        {
            Morte();
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        activeState.CollisionExit(col);
        if (col.collider.name == "terra")
        {
            contatto -= 1;
        }
        if (col.collider.name == "parete")
        {
            grande_salto = false;
            parete = false;
            GetComponent<Gravita>().gravita = -170;
            // A velocita still at ±1 means no launch changed it during contact, so leaving parete
            // calls Morte. After a launch, for example to -25, the sprite is turned to x scale -1
            // instead.
            if (velocita == 1 || velocita == -1)
            {
                Morte();
            }
            else
            if (velocita > 0)
            {
                SpriteObject.transform.localScale = new Vector3(1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
            }
	    else
            if (velocita < 0)
            {
                SpriteObject.transform.localScale = new Vector3(-1, SpriteObject.transform.localScale.y, SpriteObject.transform.localScale.z);
            }
            
        }
    }

    public void Morte()
    {
        // Runs only once, because isMorto is set further down and later calls then do nothing.
        if (!isMorto)
        {
            // Places the six fragments around the player at fixed offsets, all at z 3. Each one is
            // found by name and must exist in the scene.
            GameObject.Find("corpo").transform.position = new Vector3(transform.position.x, transform.position.y - 0.7f, 3);
            GameObject.Find("testa").transform.position = new Vector3(transform.position.x, transform.position.y, 3);
            GameObject.Find("piede_destro").transform.position = new Vector3(transform.position.x + 0.8f, transform.position.y - 1.4f, 3);
            GameObject.Find("piede_sinistro").transform.position = new Vector3(transform.position.x - 0.6f, transform.position.y - 1.4f, 3);
            GameObject.Find("mano_destra").transform.position = new Vector3(transform.position.x + 0.8f, transform.position.y - 0.6f, 3);
            GameObject.Find("mano_sinistra").transform.position = new Vector3(transform.position.x - 0.8f, transform.position.y - 0.6f, 3);
            GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().morte);

            // This local shadows the field, so the run speed is reset through this.velocita. The
            // body's speed is read before the collider is disabled, then handed to each fragment.
            Vector2 velocita = rigidbody2D.velocity;
            GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("morteGameObj").GetComponent<BoxCollider2D>().enabled = false;
            this.velocita = 0;

            //Rimuovo lo sprite del gameobject padre
            Spriterenderer.enabled = false;

            //Restituisco le proprietà fisiche ad ogni frammento
            GameObject.Find("corpo").rigidbody2D.velocity = velocita;
            GameObject.Find("testa").rigidbody2D.velocity = velocita;
            GameObject.Find("piede_destro").rigidbody2D.velocity = velocita;
            GameObject.Find("piede_sinistro").rigidbody2D.velocity = velocita;
            GameObject.Find("mano_destra").rigidbody2D.velocity = velocita;
            GameObject.Find("mano_sinistra").rigidbody2D.velocity = velocita;

            // Gives each fragment a gravita of 100 with the sign of Player's gravita: -170 yields
            // 100 × -170 / 170 = -100.
            GameObject.Find("testa").GetComponent<Gravita>().gravita = 100 * GameObject.Find("Player").GetComponent<Gravita>().gravita / Mathf.Abs(GameObject.Find("Player").GetComponent<Gravita>().gravita);
            GameObject.Find("corpo").GetComponent<Gravita>().gravita = 100 * GameObject.Find("Player").GetComponent<Gravita>().gravita / Mathf.Abs(GameObject.Find("Player").GetComponent<Gravita>().gravita);
            GameObject.Find("piede_destro").GetComponent<Gravita>().gravita = 100 * GameObject.Find("Player").GetComponent<Gravita>().gravita / Mathf.Abs(GameObject.Find("Player").GetComponent<Gravita>().gravita);
            GameObject.Find("piede_sinistro").GetComponent<Gravita>().gravita = 100 * GameObject.Find("Player").GetComponent<Gravita>().gravita / Mathf.Abs(GameObject.Find("Player").GetComponent<Gravita>().gravita);
            GameObject.Find("mano_destra").GetComponent<Gravita>().gravita = 100 * GameObject.Find("Player").GetComponent<Gravita>().gravita / Mathf.Abs(GameObject.Find("Player").GetComponent<Gravita>().gravita);
            GameObject.Find("mano_sinistra").GetComponent<Gravita>().gravita = 100 * GameObject.Find("Player").GetComponent<Gravita>().gravita / Mathf.Abs(GameObject.Find("Player").GetComponent<Gravita>().gravita);

            // Turns the fragments from triggers into solid colliders so they collide with other
            // colliders.
            GameObject.Find("corpo").collider2D.isTrigger = false;
            GameObject.Find("testa").collider2D.isTrigger = false;
            GameObject.Find("piede_destro").collider2D.isTrigger = false;
            GameObject.Find("piede_sinistro").collider2D.isTrigger = false;
            GameObject.Find("mano_destra").collider2D.isTrigger = false;
            GameObject.Find("mano_sinistra").collider2D.isTrigger = false;

            //Rimetto lo sprite ai frammenti
            GameObject.Find("corpo").GetComponent<SpriteRenderer>().renderer.enabled = true;
            GameObject.Find("testa").GetComponent<SpriteRenderer>().renderer.enabled = true;
            GameObject.Find("mano_destra").GetComponent<SpriteRenderer>().renderer.enabled = true;
            GameObject.Find("mano_sinistra").GetComponent<SpriteRenderer>().renderer.enabled = true;
            GameObject.Find("piede_destro").GetComponent<SpriteRenderer>().renderer.enabled = true;
            GameObject.Find("piede_sinistro").GetComponent<SpriteRenderer>().renderer.enabled = true;

            isMorto = true;

            // Interpolation smooths each fragment's drawn movement between physics steps.
            GameObject.Find("corpo").rigidbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
            GameObject.Find("testa").rigidbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
            GameObject.Find("piede_destro").rigidbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
            GameObject.Find("piede_sinistro").rigidbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
            GameObject.Find("mano_destra").rigidbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
            GameObject.Find("mano_sinistra").rigidbody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
        }
    }

    // input per il tocco sullo schermo e pressione dei tasti
    public void Input_Salta_Down()
    {
        // No press is registered while timeScale is 0.
        if (Time.timeScale != 0)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                tasto_salta = 0.2f;
            }
            // Only a single-finger touch counts, on the frame it begins; two or more fingers
            // register nothing.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // The touch must be on the right half and below three quarters of the height,
                    // computed by integer division. For height 1001, 1001 / 4 = 250 and 250 × 3 =
                    // 750, so y must be below 750.
                    if (Input.GetTouch(0).position.x > Screen.width / 2 )
                    {
                        if (Input.GetTouch(0).position.y < Screen.height / 4 * 3)
                        {
                            tasto_salta = 0.2f;
                        }
                    }
                }
            }
        }
    }
    public void Input_Rotola_Down()
    {
        if (Time.timeScale != 0)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                // Rolls get a 0.3 second window, longer than the 0.2 seconds given to jumps.
                tasto_rotola = 0.3f;
            }
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Mirrors the jump zone on the left half; a touch exactly at the middle x
                    // counts as neither.
                    if (Input.GetTouch(0).position.x < Screen.width / 2 )
                    {
                        if (Input.GetTouch(0).position.y < Screen.height / 4 * 3)
                        {
                            tasto_rotola = 0.3f;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Replaces the state with no exit step. The new state's constructor has already run, so its
    /// sprites are set before the switch.
    /// </summary>
    public void SwitchState(StateInterfaccia nextState)
    {
        activeState = nextState;
    }
}
