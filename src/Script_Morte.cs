/*
 * Mirrors collisions on its own object into the Player object's StateManager. Leaving
 * sensore_morte, or touching anything other than terra, parete or sensore_grande_salto, calls
 * Morte. Contact with parete sets the same flags, speed sign and camera state as StateManager's
 * own handler, with gravita -50. The reference is looked up once in Start, so Player must exist by
 * then.
 */
using UnityEngine;

public class script_Morte : MonoBehaviour {

    private StateManager stateManagerPlayer;

	// Use this for initialization
	void Start () {
        stateManagerPlayer = GameObject.Find("Player").GetComponent<StateManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.collider2D.name == "sensore_morte")
        {
            stateManagerPlayer.Morte();   
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if ( !col.collider.name.Equals("terra") && !col.collider.name.Equals("parete") && !col.collider.name.Equals("sensore_grande_salto"))
        {
            stateManagerPlayer.Morte();
        }
        if (col.collider.name == "parete")
        {
            // Audio's cat entry plays only on the first contact, while parete is still false.
            if (!stateManagerPlayer.parete)
            {
                GameObject.Find("Timer").GetComponent<Audio>().Suono(GameObject.Find("Timer").GetComponent<Audio>().cat);
            }
            stateManagerPlayer.grande_salto = true;
            if (stateManagerPlayer.velocita > 0)
            { stateManagerPlayer.velocita = 1; }
            else { stateManagerPlayer.velocita = -1; }
            stateManagerPlayer.parete = true;
            stateManagerPlayer.GetComponent<Gravita>().gravita = -50;
            StateManagerCamera camera = (StateManagerCamera)GameObject.Find("Main_Camera").GetComponent(typeof(StateManagerCamera));
            camera.SwitchState(new global::Assets.Script.CameraScript.SeguiVerticalmenteState(GameObject.Find("Main_Camera").GetComponent<StateManagerCamera>()));
            

        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.name == "parete")
        {
            stateManagerPlayer.grande_salto = false;
            stateManagerPlayer.parete = false;
            stateManagerPlayer.GetComponent<Gravita>().gravita = -170;
            // A velocita still at ±1 means no launch changed it during contact, so leaving parete
            // this way calls Morte. Once isMorto is set, Morte ignores repeat calls.
            if (stateManagerPlayer.velocita == 1 || stateManagerPlayer.velocita == -1)
            {
                stateManagerPlayer.Morte();
            }
        }
    }
}
