/*
 * Drives the main menu and the pause menu with held keys and button clicks, one frame at a time.
 * The tests check what the menus show, load or quit.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests ()
	{
		Engine.Reset();
	}

	/// <summary>
	/// The key counts as newly pressed only in the first held frame. The release frame drops it
	/// from the last frame's keys, so the next Press counts as new again.
	/// </summary>
	static void Press (KeyCode key, int frames)
	{
		Input.SetKey(key, true);
		for (int i = 0; i < frames; i++)
			Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}

	/// <summary>
	/// Built as the example's level 0. The one frame runs Start, after which the controls are
	/// expected to be hidden.
	/// </summary>
	static MenuScript Menu ()
	{
		Engine.Reset();
		MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
		menu.controls = new GameObject("Controls");
		menu.controls.AddComponent<Renderer>();
		menu.controls.AddComponent<DerenderOnStart>();
		menu.guitexts = new GameObject("Texts");
		Engine.Step();
		return menu;
	}

	[Fact]
	public void MainMenu ()
	{
		MenuScript menu = Menu();
		Renderer controls = menu.controls.renderer;
		Assert.False(controls.enabled);
		Press(KeyCode.Escape, 3);
		Assert.True(menu.guitexts == null);
		Assert.True(controls.enabled);
		Assert.False(Application.isLoadingLevel);
		Press(KeyCode.Return, 1);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(1, Application.loadedLevel);

		controls = Menu().controls.renderer;
		// A held Return only shows the controls. It takes a second, separate press to load, here
		// level 2.
		Press(KeyCode.Return, 4);
		Assert.True(controls.enabled);
		Assert.False(Application.isLoadingLevel);
		Press(KeyCode.Return, 1);
		Assert.Equal(2, Application.loadedLevel);

		Menu();
		GUI.Click("Quit Game");
		Engine.Step();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PauseMenu ()
	{
		PauseMenu pause = new GameObject("Pause").AddComponent<PauseMenu>();
		pause.level = 3;
		Engine.Step();
		Press(KeyCode.Escape, 4);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Screen.showCursor);
		Press(KeyCode.Escape, 4);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Screen.showCursor);

		Press(KeyCode.Escape, 1);
		// A click counts only in the next frame's OnGUI, and the test expects play to be resumed
		// one frame later.
		GUI.Click("Resume Game");
		Engine.Step();
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Screen.showCursor);

		Press(KeyCode.Escape, 1);
		GUI.Click("Restart Game");
		Engine.Step();
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(3, Application.loadedLevel);

		new GameObject("Pause").AddComponent<PauseMenu>();
		Press(KeyCode.Escape, 1);
		GUI.Click("Quit Game");
		Engine.Step();
		Assert.True(Application.quitRequested);
	}
}
