// The start: does the engine's part. Loads the first scene, then runs frames from commands typed one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static Program()
	{
		SceneManager.sceneLoaded += Scenes.Build;
	}

	public static void Main(string[] args)
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Run("load " + (args.Length > 0 ? args[0] : "Menu"));
		for (string line; !quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";) Run(line);
	}

	// A frame that loads a scene is followed by the new scene's first frame.
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			if (Engine.Frame()) Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case "load":
				SceneManager.LoadScene(w[1]);
				Frames(1);
				break;
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "press":
			case "hold":
				KeyCode key = Enum.Parse<KeyCode>(w[1], true);
				Input.down.Add(key);
				Input.held.Add(key);
				Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
				Input.held.Remove(key);
				break;
			case "mouse":
				Input.mouseX = float.Parse(w[1]);
				Frames(1);
				break;
			case "click":
				Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Input.mouseDown = true;
				Frames(1);
				break;
			case "send":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) Console.WriteLine("No active object " + w[1]);
				else target.SendMessage(w[2], w.Length > 3 ? string.Join(' ', w.Skip(3)) : null);
				Frames(1);
				break;
			case "show":
				Show();
				break;
			case "maze":
				ShowMaze();
				break;
			case null:
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
	}

	static void Show()
	{
		Scene scene = SceneManager.GetActiveScene();
		Console.WriteLine($"Scene {scene.name}, time scale {Time.timeScale}, cursor {Cursor.lockState}, {(Cursor.visible ? "visible" : "hidden")}");
		foreach (GameObject g in scene.GetRootGameObjects().Where(g => g.activeSelf))
		{
			PlayerCoordinates path = g.GetComponent<PlayerCoordinates>();
			Console.WriteLine(g.name + " " + g.transform.position + (path != null ? ", path " + path.coordinates.Count : ""));
		}
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(t.name + ": " + t.text);
	}

	// The renderer's stand-in: the maze from its cells' edges, north up.
	static void ShowMaze()
	{
		Maze maze = UnityEngine.Object.FindObjectsOfType<Maze>().FirstOrDefault();
		if (maze == null) return;
		var cells = new MazeCell[maze.size.x, maze.size.z];
		foreach (MazeCell c in UnityEngine.Object.FindObjectsOfType<MazeCell>()) cells[c.coordinates.x, c.coordinates.z] = c;
		string Row(int z, MazeDirection d, string open, string closed) =>
			string.Concat(Enumerable.Range(0, maze.size.x).Select(x => cells[x, z].GetEdge(d) is MazePassage ? open : closed));
		for (int z = maze.size.z - 1; z >= 0; z--)
		{
			Console.WriteLine("+" + Row(z, MazeDirection.North, "  +", "--+"));
			Console.WriteLine(Row(z, MazeDirection.West, "   ", "|  ") + "|");
		}
		Console.WriteLine("+" + Row(0, MazeDirection.South, "  +", "--+"));
	}
}
