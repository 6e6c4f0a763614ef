using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 2D bin packing class.
/// </summary>

public class SP_Guillotine : SP_Bin
{
	/// <summary>
	/// X position.
	/// </summary>

	private int x;

	/// <summary>
	/// Y position.
	/// </summary>

	private int y;

	/// <summary>
	/// Child nodes.
	/// </summary>

	private List<SP_Guillotine> children = new List<SP_Guillotine> ();

	/// <summary>
	/// Initializes new instance of SP_Guillotine.
	/// </summary>

	/// <param name="newWidth">New width.</param>
	/// <param name="newHeight">New height.</param>

	public SP_Guillotine (int newWidth, int newHeight) : base (newWidth, newHeight)
	{
		// The bin starts with one free region covering the whole area at the origin.
		children.Add (new SP_Guillotine (0, 0, newWidth, newHeight));
	}

	/// <summary>
	/// Initializes new instance of SP_Guillotine.
	/// </summary>
	/// <param name="newX">New X position.</param>
	/// <param name="newY">New Y position.</param>
	/// <param name="newWidth">New width.</param>
	/// <param name="newHeight">New height.</param>

	private SP_Guillotine (int newX, int newY, int newWidth, int newHeight) : base (newWidth, newHeight)
	{
		x = newX;
		y = newY;
	}

	/// <summary>
	/// Main packing function.
	/// </summary>
	/// <param name="rects">Rectangles to pack.</param>

	public override bool Pack (List<SP_Rect> rects)
	{
		// Sorts the caller's list in place by longest side, descending. Placing large items first
		// reduces fragmentation.
		rects.Sort ((a, b) => Mathf.Max (b.Width, b.Height) - Mathf.Max (a.Width, a.Height));

		foreach (SP_Rect rect in rects)
		{
			// This stops at the first failure, and earlier rectangles keep their assigned
			// positions.
			if (!Pack (rect))
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Rectangles packing function.
	/// </summary>
	/// <param name="rect">Rect.</param>

	private bool Pack (SP_Rect rect)
	{
		foreach (SP_Guillotine child in children)
		{
			int newWidth = child.width - rect.Width;
			int newHeight = child.height - rect.Height;

			if (newWidth >= 0 && newHeight >= 0)
			{
				rect.X = child.x;
				rect.Y = child.y;

				// Changing the list inside foreach works only because the method returns right
				// after.
				children.Remove (child);

				// Zero-size leftovers are not added. Rectangles are never rotated.
				if (newWidth > 0)
				{
					// For a 100x80 region and a 30x20 rect, this leaves a 70x20 strip at the right
					// and a 100x60 strip below it.
					children.Add (new SP_Guillotine (child.x + rect.Width, child.y, newWidth, rect.Height));
				}

				if (newHeight > 0)
				{
					children.Add (new SP_Guillotine (child.x, child.y + rect.Height, child.width, newHeight));
				}

				return true;
			}
		}

		return false;
	}
}
