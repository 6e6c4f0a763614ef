using System.Collections.Generic;

/// <summary>
/// Only Guillotine is implemented.
/// </summary>
public enum SP_Algorithm
{
	Guillotine,
	MaxRects
}

/// <summary>
/// Base bin packing class.
/// </summary>

public abstract class SP_Bin
{
	/// <summary>
	/// Bin's width.
	/// </summary>

	protected int width;

	/// <summary>
	/// Bin's height.
	/// </summary>

	protected int height;

	/// <summary>
	/// Bin's width.
	/// </summary>

	public int Width { get { return width; } }

	/// <summary>
	/// Bin's height.
	/// </summary>

	public int Height { get { return height;  } }

	/// <summary>
	/// Packing function.
	/// </summary>
	/// <param name="rects">Rectangles to pack.</param>

	public abstract bool Pack (List<SP_Rect> rects);

	/// <summary>
	/// Initializes new packing bin.
	/// </summary>
	/// <param name="newWidth">New width.</param>
	/// <param name="newHeight">New height.</param>

	public SP_Bin (int newWidth, int newHeight)
	{
		width = newWidth;
		height = newHeight;
	}
}
