/*
 * Drives a freshly built Level through moon phases, events and a key press, then checks the door,
 * the cells, the retry panel and level loading. xUnit builds a new GameTests, and so a new Level,
 * for each test. Stub statics such as PlayerPrefs, Input.keysDown, Application and the scene list
 * still carry over between tests.
 */
using UnityEngine;
using MorayGameJam;
using Xunit;

public class GameTests {
	private Level level = new Level();

	[Fact]
	public void DoorIsOpenOnlyInItsPhase() {
		Animation animation = level.door.GetComponent<Animation>();
		// No phase has been set yet, so the door starts closed.
		Assert.False(level.door.CheckCollision());
		level.moonTimer.CrtPhase = EclipsePhase.Full;
		Assert.True(level.door.CheckCollision());
		// After Stop, leaving Full must set Open to run backwards. The asserted time of 1 equals
		// the stub state's default length.
		animation.Stop();
		level.moonTimer.CrtPhase = EclipsePhase.Half;
		Assert.False(level.door.CheckCollision());
		Assert.Equal(-1, animation["Open"].speed);
		Assert.Equal(1, animation["Open"].time);
	}

	[Fact]
	public void InitWithMatReachesOnlyDirectChildren() {
		MeshRenderer rend = Child<MeshRenderer>(level.door.transform);
		SkinnedMeshRenderer skinRend = Child<SkinnedMeshRenderer>(level.door.transform);
		// This renderer hangs under rend rather than under the door, so InitWithMat must not reach
		// it.
		MeshRenderer grandchild = Child<MeshRenderer>(rend.transform);
		Material mat = new Material();
		level.door.InitWithMat(mat);
		Assert.Same(mat, rend.material);
		Assert.Same(mat, skinRend.material);
		Assert.Null(grandchild.material);
	}

	private static T Child<T>(Transform parent) where T : Component, new() {
		GameObject child = new GameObject();
		child.transform.SetParent(parent);
		return child.AddComponent<T>();
	}

	[Fact]
	public void EscapeOpenOpensOnlyTheExit() {
		level.entityManager.SendEvent(new EscapeOpen());
		Assert.True(level.exit.HasOpened && level.exit.GetComponent<Animation>().IsPlaying("Open"));
		Assert.True(!level.cell.HasOpened && level.cell.GetComponent<Animation>().IsPlaying("Close"));
	}

	[Fact]
	public void GameControllerShowsRetryThenLoadsLevels() {
		level.entityManager.SendEvent(new WorldDoom());
		Assert.True(level.game.retryPanel.activeSelf);
		level.entityManager.SendEvent(new PlayerEscape());
		// The tests expect a PlayerEscape event to store the next level name and load WaitScene.
		Assert.Equal("level_r_2.xml", PlayerPrefs.GetString("LevelName"));
		Assert.Equal("WaitScene", Application.loadedLevelName);
		// Escape is never removed from keysDown, so it stays pressed for any later test.
		Input.keysDown.Add(KeyCode.Escape);
		level.controller.SendMessage("Update");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DestroyedDoorsLeaveTheEntityManager() {
		// OnDestroy is called directly; after it, a change to Full must no longer open the door.
		level.door.OnDestroy();
		level.moonTimer.CrtPhase = EclipsePhase.Full;
		Assert.False(level.door.CheckCollision());
		// Also covers a door that never received Start: OnDestroy must not throw.
		new GameObject().AddComponent<DoorController>().OnDestroy();
	}
}
