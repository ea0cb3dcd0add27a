using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Maze : MonoBehaviour {

	public IntVector2 size = new IntVector2(20, 20);

	public MazeCell cellPrefab;
	public MazePassage passagePrefab;
	public MazeWall wallPrefab;

	/// <summary>
	/// Carves a perfect maze depth first, without waiting a frame: a passage into each cell not
	/// yet reached, a wall towards one reached and along the border.
	/// </summary>
	public IEnumerator Generate ()
	{
		MazeCell[,] cells = new MazeCell[size.x, size.z];
		for (int x = 0; x < size.x; x++) {
			for (int z = 0; z < size.z; z++) {
				MazeCell cell = Instantiate(cellPrefab);
				cell.coordinates = new IntVector2(x, z);
				cell.name = "Maze Cell " + x + ", " + z;
				cell.transform.parent = transform;
				cell.transform.localPosition = new Vector3(x - size.x * 0.5f + 0.5f, 0f, z - size.z * 0.5f + 0.5f);
				cells[x, z] = cell;
			}
		}

		bool[,] reached = new bool[size.x, size.z];
		Stack<MazeCell> path = new Stack<MazeCell>();
		IntVector2 start = new IntVector2(Random.Range(0, size.x), Random.Range(0, size.z));
		reached[start.x, start.z] = true;
		path.Push(cells[start.x, start.z]);
		while (path.Count > 0) {
			MazeCell current = path.Peek();
			List<MazeDirection> open = new List<MazeDirection>();
			for (int d = 0; d < MazeDirections.Count; d++) {
				if (current.GetEdge((MazeDirection)d) == null) {
					open.Add((MazeDirection)d);
				}
			}
			if (open.Count == 0) {
				path.Pop();
				continue;
			}
			MazeDirection direction = open[Random.Range(0, open.Count)];
			IntVector2 next = current.coordinates + direction.ToIntVector2();
			if (next.x < 0 || next.x >= size.x || next.z < 0 || next.z >= size.z) {
				CreateEdge(wallPrefab, current, null, direction);
			}
			else if (reached[next.x, next.z]) {
				CreateEdge(wallPrefab, current, cells[next.x, next.z], direction);
			}
			else {
				reached[next.x, next.z] = true;
				CreateEdge(passagePrefab, current, cells[next.x, next.z], direction);
				path.Push(cells[next.x, next.z]);
			}
		}
		yield break;
	}

	private void CreateEdge (MazeCellEdge prefab, MazeCell cell, MazeCell otherCell, MazeDirection direction)
	{
		Instantiate(prefab).Initialize(cell, otherCell, direction);
		if (otherCell != null) {
			Instantiate(prefab).Initialize(otherCell, cell, direction.GetOpposite());
		}
	}

}
