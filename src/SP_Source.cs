using System;
using UnityEngine;

/// <summary>
/// Input to be packed into the sprite sheet.
/// </summary>

[System.Serializable]
public class SP_Source
{
	/// <summary>
	/// Sprite identifier.
	/// </summary>

	[SerializeField]
	private string identifier;

	/// <summary>
	/// Border type.
	/// </summary>

	[SerializeField]
	private SP_BorderType borderType;

	/// <summary>
	/// Trim boolean flag.
	/// </summary>

	[SerializeField]
	private bool trim = true;

	/// <summary>
	/// Keep pivot boolean flag.
	/// </summary>

	[SerializeField]
	private bool keepPivot = true;

	/// <summary>
	/// Border size.
	/// </summary>

	[SerializeField]
	private int borderSize = 1;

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
	/// Trim boolean flag.
	/// </summary>

	public bool Trim
	{
		get
		{
			return trim;
		}
		set
		{
			trim = value;
		}
	}
	
	/// <summary>
	/// Keep pivot boolean flag.
	/// </summary>
	
	public bool KeepPivot
	{
		get
		{
			return keepPivot;
		}
		set
		{
			keepPivot = value;
		}
	}

	/// <summary>
	/// Border size.
	/// </summary>

	public int BorderSize
	{
		get
		{
			return borderSize;
		}
		set
		{
			// Negative sizes clamp to 0. Inspector edits write the field directly and bypass this
			// clamp.
			borderSize = Mathf.Max (value, 0);
		}
	}

	/// <summary>
	/// Border type.
	/// </summary>

	public SP_BorderType BorderType
	{
		get
		{
			return borderType;
		}
		set
		{
			borderType = value;
		}
	}
}
