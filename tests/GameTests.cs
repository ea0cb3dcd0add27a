using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

// The stand-in is static: the tests of this one class run one at a time.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		UnityEngine.Random.InitState(7);
	}

	static void Run(params string[] commands) => Array.ForEach(commands, Program.Run);
	static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();
	static string Scene => SceneManager.GetActiveScene().name;
	static string Label(string name) => GameObject.Find(name)?.GetComponent<Text>().text;
	static FirstPersonController Player => All<FirstPersonController>().Single();
	static (bool, bool, float, CursorLockMode) Pages => (Label("Instructions1") != null, Label("Instructions2") != null, Time.timeScale, Cursor.lockState);
	static void Near(Vector3 expected, Vector3 actual) { for (int i = 0; i < 3; i++) Assert.Equal(expected[i], actual[i], 3); }

	[Theory]
	[InlineData("Novice", LightType.Point, 0f)]
	[InlineData("Intermediate", LightType.Spot, 0.62f)]
	[InlineData("Extreme", LightType.Spot, 1f)]
	[InlineData("OpenScene", LightType.Point, 1f)]
	public void LevelStartsPausedWithMazePlayerHiddenMonsterKeysAndItsLight(string level, LightType type, float intensity)
	{
		Run("load " + level);
		Assert.Equal((400, 0, 13), (All<MazeCell>().Length, All<Monster>().Length, All<KeysPrefab>().Length));
		Assert.Equal((true, false, 0f, CursorLockMode.None), Pages);
		Assert.Equal((type, intensity), (Player.GetComponent<Light>().type, Player.GetComponent<Light>().intensity));
		Assert.Contains(All<MazeCell>(), c => c.transform.position == Player.transform.position - new Vector3(0, 0.53f, 0));
	}

	[Fact]
	public void PTogglesThePagesTimeAndCursor()
	{
		Run("load Novice", "press P");
		Assert.Equal((false, false, 1f, CursorLockMode.Locked), Pages);
		Run("press P", "send GameManager NextPage");
		Assert.Equal((false, true, 0f, CursorLockMode.None), Pages);
		Run("press P");
		Assert.Equal((false, false, 1f, CursorLockMode.Locked), Pages);
		Run("send GameManager BackPage");
		Assert.Equal((true, false, 1f, CursorLockMode.Locked), Pages);
	}

	[Fact]
	public void RBuildsANewMazePlayerHiddenMonsterAndKeys()
	{
		Run("load Intermediate", "press P", "frames 1830");
		(Maze maze, FirstPersonController player) = (All<Maze>()[0], Player);
		Run("press R", "frames 1");
		Assert.True(maze == null && player == null && Player != null);
		Assert.Equal((400, 0, 13, "Intermediate"), (All<MazeCell>().Length, All<Monster>().Length, All<KeysPrefab>().Length, Scene));
	}

	[Fact]
	public void WalkingTurningAndCollectingThirteenKeysWins()
	{
		Run("load Novice");
		Vector3 start = Player.transform.position;
		Run("press P", "hold W 30", "mouse 90", "hold D 12");
		Near(start + new Vector3(0, 0, 1.5f), Player.transform.position);
		KeysPrefab[] keys = All<KeysPrefab>();
		keys[0].transform.position = Player.transform.position + new Vector3(1.5f, 0, 0);
		Run("hold W 12");
		Assert.Equal((true, "Keys Collected: 1"), (keys[0] == null, Label("KeysCollected")));
		Assert.Contains("Plays sound key", output.ToString());
		foreach (KeysPrefab key in keys.Skip(1))
		{
			Assert.Equal("Novice", Scene);
			key.transform.position = Player.transform.position;
			Run("frames 1");
		}
		Assert.Equal("EndScene", Scene);
	}

	[Fact]
	public void OnlyExtremeCountsDownAndLosesAtZero()
	{
		Run("load Expert", "press P", "frames 60");
		Assert.Equal("", Label("timer"));
		Run("load Extreme", "press P", "frames 60");
		Assert.Equal("Time Left:59", Label("timer"));
		Run("frames 3530");
		Assert.Equal("Extreme", Scene);
		Run("frames 20");
		Assert.Equal("LoseScene", Scene);
	}

	[Fact]
	public void MonsterWakesAfterThirtySecondsStepsAlongThePathAndItsTouchLoses()
	{
		Run("load Intermediate");
		Vector3 start = Player.transform.position;
		Run("press P", "hold W 1790");
		Assert.Empty(All<Monster>());
		Run("hold W 100");
		Monster monster = All<Monster>().Single();
		Near(new Vector3(start.x, 0, start.z + 5f / 60), monster.transform.position);
		Assert.Equal(1889, Player.coordinates.Count);
		monster.transform.position = Player.transform.position;
		Run("frames 1");
		Assert.Equal("LoseScene", Scene);
	}

	[Fact]
	public void MonsterStaysHiddenInNovice()
	{
		Run("load Novice", "press P", "frames 1900");
		Assert.Equal((0, "Novice"), (All<Monster>().Length, Scene));
	}

	[Fact]
	public void PathRecordsEachMoveOnceAndNoStillFrame()
	{
		Run("load Novice", "press P", "frames 5");
		Assert.Empty(Player.coordinates);
		Run("hold W 10", "frames 5");
		Assert.Equal((10, Player.transform.position), (Player.coordinates.Count, Player.coordinates.Last()));
	}

	[Fact]
	public void MazeIsPerfectWithBorderWallsAndAgreeingSides()
	{
		Run("load Novice");
		var cells = All<MazeCell>().ToDictionary(c => (c.coordinates.x, c.coordinates.z));
		var reached = new HashSet<MazeCell> { cells[(0, 0)] };
		var open = new Stack<MazeCell>(reached);
		int passages = 0;
		while (open.TryPop(out MazeCell cell))
			for (MazeDirection d = MazeDirection.North; d <= MazeDirection.West; d++)
			{
				IntVector2 at = cell.coordinates + d.ToIntVector2();
				Near(new Vector3(at.x - 9.5f, 0, at.z - 9.5f), cell.transform.position + d.ToRotation() * new Vector3(0, 0, 1));
				MazeCellEdge edge = cell.GetEdge(d);
				Assert.Same(cell, edge.cell);
				if (!cells.TryGetValue((at.x, at.z), out MazeCell other)) Assert.IsType<MazeWall>(edge);
				else Assert.Equal(edge.GetType(), other.GetEdge(d.GetOpposite()).GetType());
				if (edge is not MazePassage) continue;
				passages++;
				if (reached.Add(other)) open.Push(other);
			}
		Assert.Equal((400, 2 * 399), (reached.Count, passages));
	}

	[Fact]
	public void MenuLoadsEachLevelAndQuits()
	{
		foreach (var (method, level) in new[] { ("EasyLevel", "Novice"), ("MediumLevel", "Intermediate"), ("HardLeve", "Expert"), ("ExtremeLevel", "Extreme"), ("OpenScene", "OpenScene") })
		{
			Run("load Menu", "send Menu " + method);
			Assert.Equal(level, Scene);
		}
		Run("load Menu", "send Menu Quit");
		Assert.Contains("Application quits", output.ToString());
	}

	[Fact]
	public void LoseSceneFreesTheCursorAndResetReloadsTheLevel()
	{
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		Run("load LoseScene");
		Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
		Run("load Expert");
		GameManager manager = All<GameManager>()[0];
		Run("send Reset OnPointerClick");
		Assert.Equal((true, 1, "Expert"), (manager == null, All<GameManager>().Length, Scene));
	}

	[Fact]
	public void PauseMenuUITurnsTheMenuOffBeforeLoadingAndOpensURLs()
	{
		Run("load Novice", "send PauseMenuUI LoadURL https://example.org");
		Assert.Contains("Opens URL https://example.org", output.ToString());
		PauseMenu menu = All<PauseMenu>()[0];
		Run("send PauseMenuUI SceneLoad Menu");
		Assert.Equal((false, 1f, "Menu"), (menu.gameObject.activeSelf, Time.timeScale, Scene));
	}

	[Fact]
	public void NextCameraLeavesOneActiveAndWraps()
	{
		Run("load Menu", "send Cameras NextCamera");
		Assert.Equal(("Camera 2", null), (Label("Camera Name"), GameObject.Find("Camera 1")));
		Run("send Cameras NextCamera");
		Assert.Equal(("Camera 1", null), (Label("Camera Name"), GameObject.Find("Camera 2")));
	}

	[Fact]
	public void ClickPlacesTheTargetOffTheHitSurfaceAndAMissLeavesIt()
	{
		Run("load Menu", "click 400 300", "click 0 0");
		Near(new Vector3(0, 1, -2), GameObject.Find("Target").transform.position);
	}
}
