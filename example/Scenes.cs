// The engine's part: builds each scene's objects when it loads, with blank placeholders for the art.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.SceneUtils;

static class Scenes
{
	static readonly string[] levels = { "Novice", "Intermediate", "Expert", "Extreme", "OpenScene" };

	public static void Build(Scene scene)
	{
		if (scene.name == "Menu") BuildMenu();
		else if (levels.Contains(scene.name)) BuildLevel();
		else if (scene.name == "LoseScene" || scene.name == "EndScene")
		{
			new GameObject("LoseScene").AddComponent<LoseScene>();
			new GameObject("Menu").AddComponent<SceneChange>();
		}
	}

	static void BuildMenu()
	{
		new GameObject("Menu").AddComponent<SceneChange>();
		CameraSwitch cameras = new GameObject("Cameras").AddComponent<CameraSwitch>();
		cameras.objects = new[] { new GameObject("Camera 1"), new GameObject("Camera 2") };
		cameras.objects[1].SetActive(false);
		cameras.text = Label("Camera Name", "");
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 1, -10);
		Collider board = new GameObject("Board").AddComponent<Collider>();
		board.size = new Vector3(10, 10, 1);
		board.transform.position = new Vector3(0, 1, 0);
		new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
	}

	static void BuildLevel()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.gameObject.AddComponent<AudioSource>();
		manager.mazePrefab = Prefab<Maze>("Maze");
		manager.mazePrefab.cellPrefab = Prefab<MazeCell>("Maze Cell");
		manager.mazePrefab.passagePrefab = Prefab<MazePassage>("Maze Passage");
		manager.mazePrefab.wallPrefab = Prefab<MazeWall>("Maze Wall");
		manager.playerPrefab = Prefab<FirstPersonController>("Player");
		manager.playerPrefab.gameObject.tag = "Player";
		manager.playerPrefab.gameObject.AddComponent<Light>();
		manager.playerPrefab.gameObject.AddComponent<Collider>();
		manager.monsterPrefab = Prefab<Monster>("Monster");
		manager.monsterPrefab.gameObject.AddComponent<Collider>();
		KeysPrefab key = Prefab<KeysPrefab>("Key");
		key.gameObject.AddComponent<Collider>();
		manager.keys = Enumerable.Repeat(key, 13).ToArray();
		manager.Instructions1 = Label("Instructions1", "Page 1: P plays and pauses, WASD walks, the mouse turns, R builds a new maze");
		manager.Instructions2 = Label("Instructions2", "Page 2: collect the 13 keys before the monster catches you");
		manager.KeysCollected = Label("KeysCollected", "Keys Collected: 0");
		manager.timer = Label("timer", "");
		manager.timeLeft = 60;
		manager.audio1 = new AudioClip { name = "key" };
		new GameObject("Reset").AddComponent<LevelReset>();
		GameObject menu = GameObject.Prefab("PauseMenuUI");
		menu.AddComponent<SceneAndURLLoader>();
		PauseMenu pause = Prefab<PauseMenu>("PauseMenu");
		pause.transform.parent = menu.transform;
		new GameObject("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menu;
	}

	static T Prefab<T>(string name) where T : Component => GameObject.Prefab(name).AddComponent<T>();

	static Text Label(string name, string text)
	{
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = text;
		return label;
	}
}
