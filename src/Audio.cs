/*
 * Applies the saved Musica and Suoni preferences to this object's AudioSources when it starts,
 * treating looping sources as music and the rest as sound effects, and plays effect clips one-shot
 * through Suono.
 */
using UnityEngine;

public class Audio : MonoBehaviour {
	
	// SUONI
	public AudioClip pulsante, tastiera, salto, rotolamento, stone1, stone2, morte, cat, bandiera, cambioGravita;
	
	
	// Initialize
	void Start () {
		int Musica = PlayerPrefs.GetInt("Musica", 1);
		int Suoni = PlayerPrefs.GetInt("Suoni", 1);
		
		AudioSource[] allAudioSources = GetComponents<AudioSource>();
		
		foreach(AudioSource audioS in allAudioSources) {
			if(audioS.loop) {
				if(Musica == 1) {
					audioS.enabled = true;
				} else {
					audioS.enabled = false;
				}
			} else {
				if(Suoni == 1) {
					audioS.enabled = true;
				} else {
					audioS.enabled = false;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Suono(AudioClip s) {
		audio.PlayOneShot(s);
	}
	
	
}
