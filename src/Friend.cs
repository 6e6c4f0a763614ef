/*
 * Plain data holder pairing a position number with name and score text.
 */
using UnityEngine;

public class Friend 
{

	public int Posizione;
	public string Nome;
	public string Score;

	public Friend(int pos, string nome, string score)
	{
		Posizione = pos;
		Nome = nome;
		Score = score;
	}
}
