using UnityEngine;

public static class MazeDirections {

	public const int Count = 4;

	private static IntVector2[] vectors = {
		new IntVector2(0, 1),
		new IntVector2(1, 0),
		new IntVector2(0, -1),
		new IntVector2(-1, 0)
	};

	public static IntVector2 ToIntVector2 (this MazeDirection direction)
	{
		return vectors[(int)direction];
	}

	public static MazeDirection GetOpposite (this MazeDirection direction)
	{
		return (MazeDirection)(((int)direction + 2) % Count);
	}

	/// <summary>
	/// A quarter turn about the vertical axis for each step from North.
	/// </summary>
	public static Quaternion ToRotation (this MazeDirection direction)
	{
		return Quaternion.Euler(0f, (int)direction * 90f, 0f);
	}

}
