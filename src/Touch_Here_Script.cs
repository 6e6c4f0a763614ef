/*
 * Shows a touch hint sprite at a fixed offset from the Main_Camera object. It uses the jump sprite
 * 12 units right and 4 down when the player's touch_here_salto flag is set, otherwise the roll
 * sprite 12 units left when touch_here_rotola is set, and otherwise hides it. Aggiorna does this
 * only when it is called, not every frame, and changes nothing while isMorto is true.
 */
using UnityEngine;

public class Touch_Here_Script : MonoBehaviour {


    private StateManager script_player;

    public Sprite jump;
    public Sprite roll;
    SpriteRenderer spriteRenderer;

    // Use this for initialization
	void Start () {

        script_player = GameObject.Find("Player").GetComponent<StateManager>();
        spriteRenderer = GetComponent<SpriteRenderer>();

	}

    public void Aggiorna() {
        if (GameObject.Find("Player").GetComponent<StateManager>().isMorto == false)
        {
            if (script_player.touch_here_salto)
            {
                spriteRenderer.sprite = jump;
                spriteRenderer.enabled = true;
                transform.position = GameObject.Find("Main_Camera").transform.position
                                     + new Vector3(12, -4, 0.5f);

            }
            else
            {

                if (script_player.touch_here_rotola)
                {
                    spriteRenderer.sprite = roll;
                    spriteRenderer.enabled = true;
                    transform.position = GameObject.Find("Main_Camera").transform.position
                                          + new Vector3(-12, -4, 0.5f);
                }
                else
                {
                    spriteRenderer.enabled = false;
                }
            }
        }
    }
}
