/// <summary>
/// Rectangle to pack: its size is given when it is made, its place is set by the packer.
/// </summary>

public class SP_Rect
{
	/// <summary>
	/// Rectangle's width.
	/// </summary>

	public int Width { get; private set; }

	/// <summary>
	/// Rectangle's height.
	/// </summary>

	public int Height { get; private set; }

	/// <summary>
	/// X position in the bin.
	/// </summary>

	public int X { get; set; }

	/// <summary>
	/// Y position in the bin.
	/// </summary>

	public int Y { get; set; }

	/// <summary>
	/// Initializes new rectangle to pack.
	/// </summary>
	/// <param name="newWidth">New width.</param>
	/// <param name="newHeight">New height.</param>

	public SP_Rect (int newWidth, int newHeight)
	{
		Width = newWidth;
		Height = newHeight;
	}
}
