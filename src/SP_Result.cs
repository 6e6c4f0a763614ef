using UnityEngine;

/// <summary>
/// Packing result which will appear in final atlas.
/// </summary>

[System.Serializable]
public class SP_Result
{
	/// <summary>
	/// Result identifser;
	/// </summary>
	
	[SerializeField]
	private string identifier;

	/// <summary>
	/// Source index.
	/// </summary>
	
	[SerializeField]
	private int index;

	/// <summary>
	/// Identifier.
	/// </summary>
	
	public string Identifier
	{
		get
		{
			return identifier;
		}
		set
		{
			identifier = value;
		}
	}
	
	/// <summary>
	/// Index.
	/// </summary>
	
	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
}
