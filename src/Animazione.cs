using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Frame-stepping sprite animation driven by elapsed time instead of Animator.
/// </summary>
public class Animazione {
	/*
	 * Classe che mi costruisco per gestire le animazioni all'interno del gioco:
	 * 
	 * Metodi che gestiscono il passaggio all'interno della animazione alla fine dell'animazione, il settaggio delle
	 * animazioni, l'orientamento degli sprites, il reset del timer, il controllo di animazione finita 
	 */
	
	float intervalFrame;
	List<Sprite> sprites;
	bool Loop;
	float internalTime=0f;
	SpriteRenderer spriteRenderer;
	int nbrSprites;
	
	public Animazione(SpriteRenderer spriteRendererRef,List<Sprite> spritesRef, bool Loop, float interval){
		spriteRenderer = spriteRendererRef;
		sprites = spritesRef;
		// nbrSprites is the last index, not the count, so an empty list would break indexing.
		nbrSprites = sprites.Count-1;
		this.Loop = Loop;
		intervalFrame = interval;
	}
	
	public void Update(){
		// With 5 sprites at 0.08 s the frames play until 0.32 s; the index is time divided by
		// interval.
		if (internalTime <= nbrSprites * intervalFrame) {
			spriteRenderer.sprite = sprites[(int)(internalTime/intervalFrame)];
			// Time advances by the fixed step times the time scale, so Update is expected once per
			// physics step and pausing freezes the animation.
			internalTime += (Time.fixedDeltaTime * Time.timeScale);
		} else if (Loop) {
			ResetTime();
		} else {
			spriteRenderer.sprite = sprites[nbrSprites];
		}
	}
	
	public void SetAnimation(List<Sprite> spritesRef, bool Loop, float interval){
		internalTime = 0f;
		intervalFrame = interval;
		sprites = spritesRef;
		nbrSprites = sprites.Count-1;
		this.Loop = Loop;
	}
	
	public void ResetTime(){
		internalTime = 0f;
	}
	
	/// <summary>
	/// Non-looping animations report finished once time passes the last frame's start.
	/// </summary>
	public bool isFinished(){
		if (internalTime <= nbrSprites * intervalFrame) {
			return false;
		}
		return true;
	}
}
