// The start, doing the engine's part: builds each scene as it loads and runs frames from typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.SceneUtils;

public static class Program
{
	static Program() => SceneManager.sceneLoaded += Build;

	public static void Main(string[] args)
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Run("load " + (args.FirstOrDefault() ?? "Menu"));
		for (string line; !quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";) Run(line);
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case "load": SceneManager.LoadScene(w[1]); Frames(1); break;
			case "frames": Frames(int.Parse(w[1])); break;
			case "press":
			case "hold":
				KeyCode key = Enum.Parse<KeyCode>(w[1], true);
				Input.down.Add(key);
				Input.held.Add(key);
				Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
				Input.held.Remove(key);
				break;
			case "mouse": Input.mouseX = float.Parse(w[1]); Frames(1); break;
			case "click":
				Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Input.down.Add(KeyCode.Mouse0);
				Frames(1);
				break;
			case "send":
				if (GameObject.Find(w[1]) is GameObject target) target.SendMessage(w[2], w.ElementAtOrDefault(3));
				else Console.WriteLine("No object " + w[1]);
				Frames(1);
				break;
			case "show":
				Console.WriteLine($"Scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, cursor {Cursor.lockState}, visible {Cursor.visible}");
				foreach (GameObject g in SceneManager.GetActiveScene().GetRootGameObjects().Where(g => g.activeSelf))
					Console.WriteLine(g.name + " " + g.transform.position + (g.GetComponent<PlayerCoordinates>() is PlayerCoordinates p ? ", path " + p.coordinates.Count : ""));
				foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(t.name + ": " + t.text);
				break;
			case "maze": ShowMaze(); break;
			case null: break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	// A frame that loads a scene is followed by the new scene's first frame.
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			if (Engine.Frame()) Engine.Frame();
	}

	// The renderer's stand-in: the maze from its cells' edges, north up.
	static void ShowMaze()
	{
		MazeCell[] cells = UnityEngine.Object.FindObjectsOfType<MazeCell>();
		string Row(int z, MazeDirection d, string open, string closed) => string.Concat(cells.Where(c => c.coordinates.z == z)
			.OrderBy(c => c.coordinates.x).Select(c => c.GetEdge(d) is MazePassage ? open : closed));
		for (int z = (int)Math.Sqrt(cells.Length) - 1; z >= 0; z--)
			Console.WriteLine("+" + Row(z, MazeDirection.North, "  +", "--+") + "\n" + Row(z, MazeDirection.West, "   ", "|  ") + "|");
		Console.WriteLine("+" + Row(0, MazeDirection.South, "  +", "--+"));
	}

	static void Build(Scene scene)
	{
		if (scene.name == "Menu")
		{
			new GameObject("Menu").AddComponent<SceneChange>();
			CameraSwitch cameras = new GameObject("Cameras").AddComponent<CameraSwitch>();
			cameras.objects = new[] { new GameObject("Camera 1"), new GameObject("Camera 2") };
			cameras.objects[1].SetActive(false);
			cameras.text = Label("Camera Name");
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 1, -10);
			Collider board = new GameObject("Board").AddComponent<Collider>();
			board.size = new Vector3(10, 10, 1);
			board.transform.position = new Vector3(0, 1, 0);
			new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
		}
		else if (scene.name == "LoseScene" || scene.name == "EndScene")
		{
			new GameObject("LoseScene").AddComponent<LoseScene>();
			new GameObject("Menu").AddComponent<SceneChange>();
		}
		else if ("Novice Intermediate Expert Extreme OpenScene".Split().Contains(scene.name))
		{
			GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
			manager.gameObject.AddComponent<AudioSource>();
			Maze maze = manager.mazePrefab = Prefab<Maze>("Maze");
			maze.cellPrefab = Prefab<MazeCell>("Maze Cell");
			maze.passagePrefab = Prefab<MazePassage>("Maze Passage");
			maze.wallPrefab = Prefab<MazeWall>("Maze Wall");
			manager.playerPrefab = Prefab<FirstPersonController>("Player", true, true);
			manager.playerPrefab.gameObject.tag = "Player";
			manager.monsterPrefab = Prefab<Monster>("Monster", true);
			manager.keys = Enumerable.Repeat(Prefab<KeysPrefab>("Key", true), 13).ToArray();
			manager.Instructions1 = Label("Instructions1");
			manager.Instructions2 = Label("Instructions2");
			manager.KeysCollected = Label("KeysCollected");
			manager.timer = Label("timer");
			manager.timeLeft = 60;
			manager.audio1 = new AudioClip { name = "key" };
			new GameObject("Reset").AddComponent<LevelReset>();
			GameObject menu = Prefab<SceneAndURLLoader>("PauseMenuUI").gameObject;
			Prefab<PauseMenu>("PauseMenu").transform.parent = menu.transform;
			new GameObject("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menu;
		}
	}

	// A prefab, with a collider and a light where asked.
	static T Prefab<T>(string name, bool collider = false, bool light = false) where T : Component
	{
		GameObject prefab = GameObject.Prefab(name);
		if (collider) prefab.AddComponent<Collider>();
		if (light) prefab.AddComponent<Light>();
		return prefab.AddComponent<T>();
	}

	static Text Label(string name) => new GameObject(name).AddComponent<Text>();
}
