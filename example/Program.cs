// The host's part, which the Unity engine plays in the real game: it builds the menu (level 0)
// and the random level (level 1) out of plain boxes, on the stand-in engine in stubs/, passes one
// line of standard input to each frame and prints what the scripts did.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static GameObject player;

	static void Main ()
	{
		Build(0);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Hold(line);
			Engine.Step();
			foreach (var drawn in GUI.drawn)
				Console.WriteLine("{0} \"{1}\"", drawn.kind, drawn.text);
			if (Application.isLoadingLevel)
			{
				Application.isLoadingLevel = false;
				if (!Build(Application.loadedLevel))
				{
					Console.WriteLine("The example has no scene for level {0}.", Application.loadedLevel);
					return;
				}
				Console.WriteLine("Level {0} loaded.", Application.loadedLevel);
			}
			else if (Application.loadedLevel == 1)
				Console.WriteLine("Player at {0}, rooms: {1}", player.transform.position, GameObject.FindGameObjectsWithTag("Room").Length);
		}
		if (Application.quitRequested)
			Console.WriteLine("Quit.");
	}

	// The words of a line are held for one frame; "click" takes the rest of the line as a button's text.
	static void Hold (string line)
	{
		int click = line.IndexOf("click ");
		if (click >= 0)
		{
			GUI.Click(line.Substring(click + 6).Trim());
			line = line.Substring(0, click);
		}
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		foreach (string axis in new[] { "Horizontal", "Vertical" })
			Input.SetAxis(axis, words.Contains(axis) ? 1 : words.Contains("-" + axis) ? -1 : 0);
		Input.SetButton("Jump", words.Contains("Jump"));
		Input.SetKey(KeyCode.Escape, words.Contains("Escape"));
		Input.SetKey(KeyCode.Return, words.Contains("Return"));
	}

	static bool Build (int level)
	{
		if (level == 0)
		{
			MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
			menu.controls = new GameObject("Controls");
			menu.controls.AddComponent<Renderer>();
			menu.controls.AddComponent<DerenderOnStart>();
			menu.guitexts = new GameObject("GuiTexts");
			return true;
		}
		if (level != 1)
			return false;
		RoomGenerator generator = new GameObject("Level").AddComponent<RoomGenerator>();
		generator.room = Prefab("Room", "Room");
		generator.tunnelX = Prefab("TunnelX", "Untagged");
		generator.tunnelZ = Prefab("TunnelZ", "Untagged");
		generator.portalEnter = Prefab("PortalEnter", "Untagged");
		generator.portalEnter.AddComponent<Teleporter>();
		generator.portalExit = Prefab("PortalExit", "Exit");
		generator.endCube = Prefab("EndCube", "Untagged");
		player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>().isGrounded = true;
		player.AddComponent<AudioSource>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<FootSteps>();
		player.AddComponent<Push>();
		player.AddComponent<SpeedCube>();
		player.AddComponent<ScoreKeeperRandom>().player = player;
		new GameObject("Hud").AddComponent<RandomGui>();
		new GameObject("Pause").AddComponent<PauseMenu>().level = 1;
		return true;
	}

	// A plain box: a collider and a renderer.
	static GameObject Prefab (string name, string tag)
	{
		GameObject box = GameObject.CreatePrefab(name);
		box.tag = tag;
		box.AddComponent<Collider>();
		box.AddComponent<Renderer>();
		return box;
	}
}
