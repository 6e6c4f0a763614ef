using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Online ranking on the scores screen: asks the score server for today's or the all-time board
/// and shows it in the same labels that the Facebook ranking uses.
/// </summary>
public class RankLabel : MonoBehaviour {

	// Indirizzo del server dei punteggi, impostato dalla scena
	public string url = string.Empty;

	// Tempo trascorso dal primo giorno della classifica: Days numera le classifiche giornaliere
	public TimeSpan diffTime;

	void Start () {
		diffTime = DateTime.Now - new DateTime(2014, 1, 1);
		StartCoroutine(GetScores(diffTime.Days, 1));
	}

	/// <summary>
	/// Sends the best score, the device id, the day and the type (1 for that day, 0 for all time),
	/// then shows the answer unless a newer request was made while it was on its way.
	/// </summary>
	public IEnumerator GetScores(int day, int type) {
		Timer_Tempo_Gioco timer = GameObject.Find("Timer").GetComponent<Timer_Tempo_Gioco>();
		int request = timer.getRequest();

		WWW www = new WWW(url + "?score=" + PlayerPrefs.GetInt("BestScore", 0) + "&id=" + SystemInfo.deviceUniqueIdentifier + "&day=" + day + "&type=" + type);
		yield return www;

		if (request != timer.request)
			yield break;

		// The board starts again from the top.
		GameObject.Find("Rank").transform.position = new Vector3(-5.840541f, 4.933399f, -0.2f);
		GameObject.Find("Main_Camera").GetComponent<Camera_Punteggi>().range = 0;
		GameObject.Find("Name").GetComponent<TextMesh>().text = string.Empty;
		GameObject.Find("Punteggi").GetComponent<TextMesh>().text = string.Empty;

		if (www.error != null) {
			GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Rank").GetComponent<TextMesh>().text = "Error! Check your internet\nconnection.";
			GameObject.Find("Position").GetComponent<TextMesh>().text = "Error!";
			yield break;
		}

		// Prima riga: la mia posizione; poi "posizione;nome;punteggio" per ogni giocatore
		string[] righe = www.text.Split('\n');
		string nomi = string.Empty;
		string punteggi = string.Empty;
		for (int i = 1; i < righe.Length; i++) {
			string[] campi = righe[i].Split(';');
			if (i > 1) {
				nomi += "\n";
				punteggi += "\n";
			}
			nomi += campi[0] + ". " + campi[1];
			punteggi += campi[2];
		}

		// The hidden Rank text spans the board, so a long board can scroll; Name and Punteggi move
		// with it.
		GameObject.Find("Rank").GetComponent<TextMesh>().text = nomi;
		GameObject.Find("Rank").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("Name").GetComponent<TextMesh>().text = nomi;
		GameObject.Find("Punteggi").GetComponent<TextMesh>().text = punteggi;
		GameObject.Find("YourPosition").GetComponent<TextMesh>().text = "YOUR BEST POSITION";
		GameObject.Find("Position").GetComponent<TextMesh>().text = righe[0];
	}
}
