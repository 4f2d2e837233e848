// Does the engine's part: builds a level, sends Start and plays it.
using System;
using UnityEngine;
using MorayGameJam;

public class Level {
	public GameObject controller = new GameObject();
	public EntityManager entityManager;
	public MoonTimer moonTimer;
	public GameController game;
	public DoorController door;
	public EndCell exit;
	public EndCell cell;

	/// <summary>
	/// Every object is created, tagged and given its components before the loop at the end sends
	/// Start, so no Start runs against a half-built level.
	/// </summary>
	public Level() {
		controller.tag = "GameController";
		entityManager = controller.AddComponent<EntityManager>();
		moonTimer = controller.AddComponent<MoonTimer>();
		controller.AddComponent<SoundManager>();
		game = controller.AddComponent<GameController>();
		game.retryPanel = new GameObject();
		// The retry panel starts hidden; the tests expect a WorldDoom event to show it.
		game.retryPanel.SetActive(false);
		GameObject canvas = new GameObject();
		canvas.tag = "GameCanvas";
		canvas.AddComponent<Canvas>();
		door = Animated<DoorController>();
		// The tests expect the door to report open only while the phase is Full.
		door.EclipseType = EclipsePhase.Full;
		exit = Animated<EndCell>();
		// Only this cell is marked as the exit, so EscapeOpen opens it while the other cell plays
		// Close.
		exit.isExit = true;
		cell = Animated<EndCell>();
		// game's object is the controller, so every component there that has a Start method
		// receives it.
		foreach (Component component in new Component[] { game, door, exit, cell }) {
			component.gameObject.SendMessage("Start");
		}
	}

	/// <summary>
	/// Animation is added before T, so it is already on the object when Start is later sent.
	/// </summary>
	private static T Animated<T>() where T : Component, new() {
		GameObject gameObject = new GameObject();
		gameObject.AddComponent<Animation>();
		return gameObject.AddComponent<T>();
	}
}

public static class Program {
	public static void Main() {
		Level level = new Level();
		foreach (EclipsePhase phase in new[] { EclipsePhase.Half, EclipsePhase.Full, EclipsePhase.New }) {
			level.moonTimer.CrtPhase = phase;
			Console.WriteLine(phase + " moon, door open " + level.door.CheckCollision());
		}
		level.entityManager.SendEvent(new EscapeOpen());
		Console.WriteLine("Exit opened " + level.exit.HasOpened + ", other cell " + level.cell.HasOpened);
		level.entityManager.SendEvent(new WorldDoom());
		Console.WriteLine("Retry panel " + level.game.retryPanel.activeSelf);
		level.entityManager.SendEvent(new PlayerEscape());
		Console.WriteLine("Next level " + PlayerPrefs.GetString("LevelName") + ", loaded " + Application.loadedLevelName);
		// The key stays in keysDown, so the Update that follows sees Escape as pressed.
		Input.keysDown.Add(KeyCode.Escape);
		level.controller.SendMessage("Update");
		Console.WriteLine("Escape loaded " + Application.loadedLevelName);
	}
}
