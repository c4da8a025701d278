using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts from a reset engine.
	/// </summary>
	public PlayTests ()
	{
		Engine.Reset();
	}

	/// <summary>
	/// Names and tags the object alike, so a tag check and a name lookup both see the same string.
	/// </summary>
	static Collider Thing (string tag)
	{
		return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
	}

	// The trigger loads level when what carries tag enters it, and nothing for anything else.
	static void LoadsOnEntering (GameObject trigger, string tag, int level)
	{
		// A wrongly tagged collider must not start any load; only then is the matching tag sent.
		trigger.SendMessage("OnTriggerEnter", Thing("Cube"));
		Assert.False(Application.isLoadingLevel);
		trigger.SendMessage("OnTriggerEnter", Thing(tag));
		Assert.Equal(level, Application.loadedLevel);
	}

	static string[] Boxes ()
	{
		// Only "Box" entries are kept, in drawing order, so repeats stay countable.
		return GUI.drawn.Where(d => d.kind == "Box").Select(d => d.text).ToArray();
	}

	[Fact]
	public void PushSetsTheVelocityOfDynamicBodiesOnly ()
	{
		GameObject player = new GameObject("Player");
		player.AddComponent<Push>();
		Collider body = Thing("Body"), still = Thing("Still"), wall = Thing("Wall");
		body.gameObject.AddComponent<Rigidbody>();
		still.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		// The wall has no Rigidbody, so its hit must pass without error.
		foreach (Collider hit in new[] { body, still, wall })
			player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = hit, moveDirection = new Vector3(1, 0, 0) });
		// Direction (1,0,0) turns into velocity (2,0,0), so the push doubles the move direction;
		// the kinematic body stays at zero.
		Assert.Equal(new Vector3(2, 0, 0), body.attachedRigidbody.velocity);
		Assert.Equal(Vector3.zero, still.attachedRigidbody.velocity);
	}

	[Fact]
	public void FootStepsPlayWhileWalkingOnTheGround ()
	{
		GameObject player = new GameObject("Player");
		CharacterController body = player.AddComponent<CharacterController>();
		body.isGrounded = true;
		player.AddComponent<AudioSource>();
		player.AddComponent<FootSteps>();
		Input.SetAxis("Vertical", 1);
		// Sound needs both forward input and ground contact: input 1 on the ground plays, input 0
		// stops it, and input 1 in the air stays silent.
		Engine.Step();
		Assert.True(player.audio.isPlaying);
		Input.SetAxis("Vertical", 0);
		Engine.Step();
		Assert.False(player.audio.isPlaying);
		body.isGrounded = false;
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		Assert.False(player.audio.isPlaying);
	}

	[Fact]
	public void PortalMovesWhatEntersToTheExit ()
	{
		GameObject portal = new GameObject("Portal");
		portal.AddComponent<Teleporter>();
		Collider exit = Thing("Exit");
		exit.transform.position = new Vector3(5, 1, 2);
		// The exit is placed and a frame run before anything enters, so the portal has had a step
		// with the exit present.
		Engine.Step();
		Collider player = Thing("Player");
		portal.SendMessage("OnTriggerEnter", player);
		Assert.Equal(exit.transform.position, player.transform.position);
	}

	[Fact]
	public void DoorsAndPointCubesScoreWithAGrowingMultiplier ()
	{
		ScoreKeeper.score = 0;
		ScoreKeeper.multiplier = 1;
		ScoreKeeper.cubesCollected = 0;
		GameObject player = new GameObject("Player");
		player.AddComponent<ScoreKeeper>();
		new GameObject("Hud").AddComponent<GuiTest>();
		new GameObject("Summary").AddComponent<EndLevels>();
		Collider door = Thing("Door");
		// Score steps of 20, 22 and 60 fit 20 per door and 50 per cube, times a multiplier that
		// rises 0.1 after each touch and ends at 1.3.
		foreach (var (touched, score) in new[] { (door, 20), (Thing("Door"), 42), (Thing("PointCube"), 102) })
		{
			player.SendMessage("OnTriggerEnter", touched);
			Engine.Step();
			Assert.Equal(score, (int) ScoreKeeper.score);
		}
		// The touched door loses its collider, so it cannot score twice.
		Assert.Null(door.gameObject.GetComponent(typeof(Collider)));
		Assert.Equal(1.3f, ScoreKeeper.multiplier, 4);
		Assert.Equal(1, ScoreKeeper.cubesCollected);
		string[] shown = Boxes();
		foreach (string text in new[] { "Score: 102", "Multiplier: " + ScoreKeeper.multiplier, "Points: 1/2" })
			Assert.Equal(2, shown.Count(s => s == text));
	}

	[Fact]
	public void RandomScoringCountsTheClimbAndBonuses ()
	{
		ScoreKeeperRandom.multiplier = 1;
		ScoreKeeperRandom.cubesCollected = 0;
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(0, 2, 0);
		player.AddComponent<ScoreKeeperRandom>().player = player;
		new GameObject("Hud").AddComponent<RandomGui>();
		Engine.Step();
		player.transform.position = new Vector3(0, 5, 0);
		Engine.Step();
		// Climbing from height 2 to 5 adds 3 points.
		Assert.Equal(3, ScoreKeeperRandom.score, 4);
		player.SendMessage("OnTriggerEnter", Thing("Door"));
		Engine.Step();
		// The door bonus is random, so only its range above the climb score is checked.
		Assert.InRange(ScoreKeeperRandom.score, 3 + 21.1f, 3 + 30.1f);
		player.SendMessage("OnTriggerEnter", Thing("PointCube"));
		Engine.Step();
		Assert.Equal(1, ScoreKeeperRandom.cubesCollected);
		Assert.Contains("Score: " + (int) ScoreKeeperRandom.score, Boxes());
		Assert.Contains("Points: 1", Boxes());
	}

	[Fact]
	public void HazardsReloadTheLevel ()
	{
		GameObject spikes = new GameObject("Hazard");
		spikes.AddComponent<KillPlayer>().thisScene = 3;
		LoadsOnEntering(spikes, "SpikeCube", 3);

		Engine.Reset();
		GameObject floor = new GameObject("Floor");
		floor.AddComponent<MeshFilter>().mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 1) };
		floor.AddComponent<FloorController>().thisScene = 4;
		// After 50 frames the floor has risen to 0.25 and its UVs have shifted by 0.1 along u
		// only.
		for (int i = 0; i < 50; i++)
			Engine.Step();
		Assert.Equal(0.25f, floor.transform.position.y, 4);
		Vector2[] uv = ((MeshFilter) floor.GetComponent(typeof(MeshFilter))).mesh.uv;
		Assert.Equal(0.1f, uv[0].x, 4);
		Assert.Equal(1.1f, uv[1].x, 4);
		Assert.Equal(1, uv[1].y);
		// With time stopped a further frame must not move the floor, so its motion scales with
		// time.
		Time.timeScale = 0;
		Engine.Step();
		Assert.Equal(0.25f, floor.transform.position.y, 4);
		LoadsOnEntering(floor, "Player", 4);
	}

	[Fact]
	public void NextLevelLoadsForThePlayerOnly ()
	{
		GameObject gate = new GameObject("Gate");
		gate.AddComponent<GenerateNewScene>().scene = 5;
		LoadsOnEntering(gate, "Player", 5);
	}

	[Fact]
	public void StaticScrollsAlongU ()
	{
		GameObject screen = new GameObject("Screen");
		Mesh mesh = screen.AddComponent<MeshFilter>().mesh;
		mesh.uv = new[] { new Vector2(0.5f, 0.5f) };
		StaticController scroll = screen.AddComponent<StaticController>();
		Engine.Step();
		// One frame moves u by scrollSpeed times deltaTime; v is left alone.
		Assert.Equal(0.5f + scroll.scrollSpeed * Time.deltaTime, mesh.uv[0].x, 5);
		Assert.Equal(0.5f, mesh.uv[0].y);
	}

	[Fact]
	public void EndTextIsShownInABox ()
	{
		new GameObject("End").AddComponent<EndGui>().lString = "Well done";
		Engine.Step();
		// Exactly one box is drawn, holding the set end text.
		Assert.Equal(new[] { "Well done" }, Boxes());
	}
}
