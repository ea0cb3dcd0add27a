/// <summary>
/// Serializable enum of four compass directions, listed clockwise from North.
/// </summary>
[System.Serializable]
public enum MazeDirection {
	/// <summary>
	/// Values are 0 to 3 in declaration order.
	/// </summary>
	North, East, South, West
}
