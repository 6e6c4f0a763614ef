/*
 * Drives this object's sprites: a looping run clip, plus one-shot roll and flip clips started by
 * named trigger sensors. Update falls back to running when a one-shot clip finishes, and touching
 * terra does so at once.
 */
using UnityEngine;
using System.Collections.Generic;



public class script_player_menu : MonoBehaviour {

	public Animazione animazioneManager;
	int FRONTFLIP =2;
	int CORSA =1;


	int ROLL = 3;
	



	public Sprite bandiera_presa;
	int contatto;

	public List<Sprite> spritesCorsa;
	public List<Sprite> spritesRoll;
	public List<Sprite> spritesFrontFlip;

	/// <summary>
	/// Starts at 0, which matches no constant, so Update checks nothing until a sensor sets ROLL or
	/// FRONTFLIP.
	/// </summary>
	int state;
	
	private float velocita = 28;
	
	// Use this for initialization
	void Start () {
		animazioneManager = new Animazione(GetComponent<SpriteRenderer>(), spritesCorsa, true, 0.05f);

	}
	
	// Update is called once per frame
	void Update () {
		animazioneManager.Update();


		// One-shot clips end by themselves, and the run clip then resumes looping.
		if(state == ROLL)
		{
			if(animazioneManager.isFinished())
			{
				animazioneManager.SetAnimation(spritesCorsa, true, 0.08f);

				state = CORSA;
			}
		}
        else if(state == FRONTFLIP)
        {
            if(animazioneManager.isFinished())
            {
                animazioneManager.SetAnimation(spritesCorsa, true, 0.08f); 
				
				state = CORSA;
    
            } 
        }

	} 

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.collider2D.name.Equals("sensore_capriola"))
        {
            animazioneManager.SetAnimation(spritesFrontFlip, false, 0.038f);  
            // Sets horizontal speed to zero and launches the body upward for the flip.
            rigidbody2D.velocity = new Vector2(0, 43);
            state = FRONTFLIP;
        }
		
		if(col.collider2D.name.Equals("sensore_roll"))
		{
			animazioneManager.SetAnimation(spritesRoll, false, 0.025f);
			state = ROLL;
		}
	}



   void OnCollisionEnter2D(Collision2D col)
   {
       if(col.collider.name.Equals("terra"))
       {
          animazioneManager.SetAnimation(spritesCorsa, true, 0.08f);
		  state = CORSA;
       }
   }


   void OnCollisionExit2D(Collision2D col)
   {
   }

}
