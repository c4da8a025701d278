/*
 * Runs the level scripts on small scenes of tagged boxes and checks what they add by counting and
 * locating objects by tag. Prefab makes templates kept out of the scene, Box makes live rooms and
 * targets, and Generate seeds the room generator so each layout repeats.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	public LevelTests ()
	{
		// xUnit makes a new instance for each test, so each test starts from an empty scene.
		Engine.Reset();
	}

	/// <summary>
	/// As a prefab it is neither found by tag nor updated, so Tagged counts only the copies the
	/// scripts make.
	/// </summary>
	static GameObject Prefab (string tag)
	{
		GameObject box = GameObject.CreatePrefab(tag);
		box.tag = tag;
		box.AddComponent<Collider>();
		box.AddComponent<Renderer>();
		return box;
	}

	static GameObject Box (string tag, float x, float y, float z, float size)
	{
		GameObject box = new GameObject(tag) { tag = tag };
		box.AddComponent<Collider>();
		box.transform.position = new Vector3(x, y, z);
		box.transform.localScale = new Vector3(size, size, size);
		return box;
	}

	/// <summary>
	/// For a box of side 6 at (50, 0, 0) and an inset of 0.5, a point passes when each coordinate
	/// is within 2.5 of the centre.
	/// </summary>
	static bool Inside (Vector3 p, GameObject box, float inset = 0)
	{
		Vector3 c = box.transform.position, s = box.transform.localScale;
		return System.Math.Abs(p.x - c.x) <= s.x / 2 - inset && System.Math.Abs(p.y - c.y) <= s.y / 2 - inset && System.Math.Abs(p.z - c.z) <= s.z / 2 - inset;
	}

	static GameObject[] Tagged (string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>
	/// Both tunnel prefabs share one tag. The sixty frames run Start once and Update sixty times
	/// before the scene is read.
	/// </summary>
	static void Generate (int seed)
	{
		Random.seed = seed;
		RoomGenerator generator = new GameObject("Level").AddComponent<RoomGenerator>();
		generator.room = Prefab("Room");
		generator.tunnelX = Prefab("Tunnel");
		generator.tunnelZ = Prefab("Tunnel");
		generator.portalEnter = Prefab("Enter");
		generator.portalExit = Prefab("Exit");
		generator.endCube = Prefab("End");
		for (int i = 0; i < 60; i++)
			Engine.Step();
	}

	/// <summary>
	/// Blockers are Rooms the test placed itself and are left out. The remaining rooms must
	/// outnumber the tunnels by one, so 3 to 5 tunnels mean 4 to 6 rooms, and Enter, Exit and End
	/// must each exist once, inside a room.
	/// </summary>
	static GameObject[] GenerateRooms (int seed, params GameObject[] blockers)
	{
		Generate(seed);
		GameObject[] rooms = Tagged("Room").Except(blockers).ToArray();
		Assert.Equal(rooms.Length, Tagged("Tunnel").Length + 1);
		Assert.InRange(Tagged("Tunnel").Length, 3, 5);
		foreach (string tag in new[] { "Enter", "Exit", "End" })
			Assert.Contains(rooms, room => Inside(Assert.Single(Tagged(tag)).transform.position, room));
		return rooms;
	}

	[Fact]
	public void RandomRoomsRetryAnAttemptThatMeetsARoom ()
	{
		Assert.True(Inside(new Vector3(0, 0, 0), Assert.Single(GenerateRooms(1), r => r.transform.localScale.x == 5)));

		// Two Rooms met at once discard one attempt.
		Engine.Reset();
		// Both blockers sit on one spot spanning x from 5 to 13, and no generated room may be
		// centred there.
		GameObject blocker = Box("Room", 9, 0, 0, 8);
		foreach (GameObject room in GenerateRooms(11, blocker, Box("Room", 9, 0, 0, 8)))
			Assert.False(Inside(room.transform.position, blocker));

		// Past 25 retries the level is loaded again.
		Engine.Reset();
		// Three Rooms of side 30 cover x from -35 to -5, and z from 5 to 35 and from -35 to -5.
		Box("Room", -20, 0, 0, 30);
		Box("Room", 0, 0, 20, 30);
		Box("Room", 0, 0, -20, 30);
		Generate(1);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ColouredWallsAndCeiling ()
	{
		wallGenerator walls = new GameObject("Walls").AddComponent<wallGenerator>();
		walls.room = Box("Room", 0, 0, 0, 5);
		walls.wallX = Prefab("X");
		walls.wallY = Prefab("Y");
		walls.wallZ = Prefab("Z");
		Engine.Step();
		// The faces of a side-5 room lie at -2.5 and 2.5. So 50 X panels, 50 Z panels and 25
		// ceiling Y panels make 125, and the total leaves room for no other panel.
		foreach (float side in new[] { -2.5f, 2.5f })
		{
			Assert.Equal(25, Tagged("X").Count(w => w.transform.position.x == side));
			Assert.Equal(25, Tagged("Z").Count(w => w.transform.position.z == side));
		}
		Assert.Equal(25, Tagged("Y").Count(w => w.transform.position.y == 2.5f));
		Assert.Equal(125, Tagged("X").Length + Tagged("Y").Length + Tagged("Z").Length);
		foreach (GameObject panel in Tagged("X").Concat(Tagged("Y")).Concat(Tagged("Z")))
		{
			// Renderer.Cloned gives each copy its own material. The channel picked by colourPicker
			// (1 to 3, used less one as an index) must lie in 0.1 to 1, and the other two must be
			// 0.
			Color c = panel.renderer.material.color;
			float[] channels = { c.r, c.g, c.b };
			Assert.InRange(channels[walls.colourPicker - 1], 0.1f, 1);
			Assert.Equal(2, channels.Count(v => v == 0));
		}
	}

	[Fact]
	public void FloorPanels ()
	{
		PanelGenerator floor = new GameObject("Floor").AddComponent<PanelGenerator>();
		floor.room = Box("Room", 0, 0, 0, 7);
		floor.room.transform.localScale = new Vector3(7, 1, 7);
		floor.panel = Prefab("Panel");
		Engine.Step();
		GameObject[] panels = Tagged("Panel");
		// A 7 by 7 floor at spacing 1 gives 49 panels, centred from -3 to 3 on x and z.
		Assert.Equal(49, panels.Length);
		Assert.Equal(new[] { -3f, 3f }, new[] { panels.Min(p => p.transform.position.x), panels.Max(p => p.transform.position.x) });
		Assert.Equal(new[] { -3f, 3f }, new[] { panels.Min(p => p.transform.position.z), panels.Max(p => p.transform.position.z) });

		foreach (GameObject panel in panels)
			Object.Destroy(panel);
		floor = new GameObject("Floor").AddComponent<PanelGenerator>();
		floor.room = Box("Room", 0, 0, 0, 7);
		floor.panel = Prefab("Panel");
		floor.separation = 2;
		floor.fillFloor = true;
		Engine.Step();
		// With separation 2, the 7-wide floor takes 4 panels a row, 16 in all, each stretched to 2
		// by 2.
		Assert.Equal(16, Tagged("Panel").Length);
		Assert.All(Tagged("Panel"), p => Assert.Equal(new Vector3(2, 1, 2), p.transform.localScale));

		GameObject bobbing = new GameObject("Panel");
		bobbing.AddComponent<Renderer>();
		PanelControllerY bob = bobbing.AddComponent<PanelControllerY>();
		// low and high start at 0 and the bob moves about one step a frame, so the extremes must
		// land within one step of -0.1 and 0.1.
		float step = 0.1f * bob.speed * Time.deltaTime, low = 0, high = 0;
		for (int i = 0; i < 300; i++)
		{
			Engine.Step();
			low = System.Math.Min(low, bobbing.transform.position.y);
			high = System.Math.Max(high, bobbing.transform.position.y);
		}
		Assert.InRange(low, -0.1f - step, -0.1f + step);
		Assert.InRange(high, 0.1f - step, 0.1f + step);

		GameObject target = Box("Panel", 0, 0, 0, 1), other = Box("Cube", 0, 0, 0, 1);
		GameObject destroyer = new GameObject("Destroyer"), idle = new GameObject("Idle");
		destroyer.AddComponent<PanelDestroyer>();
		idle.AddComponent<PanelDestroyer>();
		destroyer.SendMessage("OnCollisionStay", new Collision { gameObject = target });
		idle.SendMessage("OnCollisionStay", new Collision { gameObject = other });
		// The touched Panel goes at once. The destroyer is gone only after the next frame, and a
		// touch on a Cube destroys nothing.
		Assert.True(target == null);
		Assert.True(destroyer);
		Engine.Step();
		Assert.True(destroyer == null);
		Assert.True(idle && other);
	}

	[Fact]
	public void CubeFilling ()
	{
		CubeGenerator cubes = new GameObject("Cubes").AddComponent<CubeGenerator>();
		cubes.cubePrefab = Prefab("Cube");
		GameObject first = Box("Room", 0, 0, 0, 4), second = Box("Room", 100, 0, 0, 6);
		cubes.roomTransform1 = first.transform;
		cubes.roomTransform2 = second.transform;
		cubes.roomCount = 2;
		Engine.Step();
		Assert.Equal(10, Tagged("Cube").Count(c => Inside(c.transform.position, first)));
		Assert.Equal(15, Tagged("Cube").Count(c => Inside(c.transform.position, second)));
		Assert.Equal(25, Tagged("Cube").Length);
		Assert.All(Tagged("Cube"), c => Assert.InRange(c.transform.localScale.y, 0.25f, 1));

		GameObject box = GameObject.CreatePrefab("Box");
		box.transform.localScale = new Vector3(6, 6, 6);
		InternalCubeGenerator inner = box.AddComponent<InternalCubeGenerator>();
		inner.dynamicCubeCount = 7;
		inner.staticCubeCount = 0;
		inner.dynamicCubePrefab = Prefab("Dynamic");
		inner.staticCubePrefab = Prefab("Static");
		inner.pointCubePrefab = Prefab("PointCube");
		// The generator on the prefab was not woken. Instantiate copies its public fields to the
		// clone at (50, 0, 0) and wakes it there, and the next frame starts it.
		GameObject filled = (GameObject) Object.Instantiate(box, new Vector3(50, 0, 0), Quaternion.identity);
		Engine.Step();
		Assert.Equal(new[] { 1, 3, 1 }, new[] { "Dynamic", "Static", "PointCube" }.Select(t => Tagged(t).Length));
		Assert.All(Tagged("Dynamic").Concat(Tagged("Static")).Concat(Tagged("PointCube")), c => Assert.True(Inside(c.transform.position, filled, 0.5f)));

		GameObject cube = Tagged("Cube")[0], kept = Tagged("Cube")[1];
		cube.AddComponent<CubeDestroyer>();
		kept.AddComponent<CubeDestroyer>();
		cube.SendMessage("OnCollisionStay", new Collision { gameObject = Box("Panel", 0, 9, 0, 1) });
		kept.SendMessage("OnCollisionStay", new Collision { gameObject = filled });
		// A cube touching a Panel is destroyed, and one touching the room box stays.
		Assert.True(cube == null);
		Assert.True(kept);
	}
}
