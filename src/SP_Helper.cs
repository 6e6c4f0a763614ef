using UnityEngine;

public enum SP_BorderType
{
	Transparent,
	Clamp,
	Repeat
}

/// <summary>
/// Each value equals the size it names, so casting to int gives pixels.
/// </summary>
public enum SP_PowerOfTwo
{
	Power0 = 1,
	Power1 = 2,
	Power2 = 4,
	Power3 = 8,
	Power4 = 16,
	Power5 = 32,
	Power6 = 64,
	Power7 = 128,
	Power8 = 256,
	Power9 = 512,
	Power10 = 1024,
	Power11 = 2048,
	Power12 = 4096
}

/// <summary>
/// Generic helper class.
/// </summary>

public static class SP_Helper
{
	/// <summary>
	/// Custom destrul.
	/// </summary>

	public static void SafeDestroy (Object o)
	{
		// Object.Destroy defers destruction until the end of the current frame.
		Object.Destroy (o);
	}

	/// <summary>
	/// Compares given float to zero.
	/// </summary>
	/// <returns><c>true</c> if equals to zero; otherwise, <c>false</c>.</returns>
	/// <param name="v">Value.</param>

	public static bool Zero (float v)
	{
		// Approximately treats tiny float rounding errors as zero.
		return Mathf.Approximately (v, 0f);
	}

	/// <summary>
	/// Divides given floats.
	/// </summary>
	/// <returns>Division result.</returns>
	/// <param name="a">Dividend.</param>
	/// <param name="b">Divider.</param>

	public static float Divide (float a, float b)
	{
		// A near-zero divisor yields 0 instead of infinity or NaN.
		return !Zero (b) ? a / b : 0f;
	}

	/// <summary>
	/// Checks if given string ends with another string but without string comparison type and without exceptions.
	/// </summary>
	/// <returns><c>true</c> if given string ends with another string; otherwise, <c>false</c>.</returns>
	/// <param name="a">String.</param>
	/// <param name="b">Another string.</param>

	public static bool EndsWith (string a, string b)
	{
		// Compares characters ordinally from the end backward, independent of culture. An empty b
		// always matches.
		int length1 = a.Length;
		int length2 = b.Length;

		if (length1 >= length2)
		{
			while (--length2 > -1)
			{
				if (a[--length1] != b[length2])
				{
					return false;
				}
			}
		}
		else
		{
			return false;
		}

		return true;
	}
}
