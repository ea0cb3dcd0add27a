/*
 * Base for the edge between two maze cells. Initialize stores both cells and the direction,
 * registers with the owning cell, and parents itself there at the origin, rotated toward the
 * direction.
 */
using UnityEngine;

public abstract class MazeCellEdge : MonoBehaviour {

	public MazeCell cell;
	public MazeCell otherCell;
	public MazeDirection direction;

	public void Initialize (MazeCell cell, MazeCell otherCell, MazeDirection direction)
	{
		this.cell = cell;
		this.otherCell = otherCell;
		this.direction = direction;

		cell.SetEdge(direction, this);

		transform.parent = cell.transform;
		transform.localPosition = Vector3.zero;
		transform.localRotation = direction.ToRotation();
	}

}
