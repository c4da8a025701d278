/*
 * Puts a grounded player with the movement scripts into an empty scene. The tests measure how far
 * single frames move it under held axes, Jump and a speed boost, with Advance giving one frame's
 * displacement.
 */
using UnityEngine;
using Xunit;

// The stand-in's scene is global, as Unity's is: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MovementTests
{
	readonly GameObject player;
	readonly CharacterMotor motor;

	public MovementTests ()
	{
		Engine.Reset();
		player = new GameObject("Player");
		player.AddComponent<CharacterController>().isGrounded = true;
		player.AddComponent<FPSInputController>();
		player.AddComponent<SpeedCube>();
		motor = (CharacterMotor) player.GetComponent(typeof(CharacterMotor));
		Engine.Step();
	}

	// How far one frame moves the player.
	Vector3 Advance ()
	{
		Vector3 start = player.transform.position;
		Engine.Step();
		Vector3 end = player.transform.position;
		return new Vector3(end.x - start.x, end.y - start.y, end.z - start.z);
	}

	static void Near (float x, float y, float z, Vector3 actual)
	{
		Assert.Equal(x, actual.x, 4);
		Assert.Equal(y, actual.y, 4);
		Assert.Equal(z, actual.z, 4);
	}

	[Fact]
	public void WalkAndJump ()
	{
		float step = motor.speed * Time.deltaTime;
		Input.SetAxis("Vertical", 1);
		// One frame runs first, so the frame that is measured already carries the new input.
		Engine.Step();
		Near(0, 0, step, Advance());

		// Turning 90 degrees about y carries forward (0, 0, 1) to (1, 0, 0).
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Step();
		Near(step, 0, 0, Advance());

		Input.SetAxis("Horizontal", 1);
		Engine.Step();
		// With both axes held, the player still moves one step of 6 × 0.02 = 0.12, no more.
		Assert.Equal(step, Advance().magnitude, 4);

		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
		Input.SetButton("Jump", true);
		Engine.Step();
		Near(0, motor.jumpSpeed * Time.deltaTime, 0, Advance());

		Input.SetButton("Jump", false);
		((CharacterController) player.GetComponent(typeof(CharacterController))).isGrounded = false;
		// Off the ground, the vertical speed of 8 falls by 20 × 0.02 = 0.4 a frame, so 30 frames
		// later it is -4 and the player sinks.
		for (int i = 0; i < 30; i++)
			Engine.Step();
		Assert.True(Advance().y < 0);
	}

	[Fact]
	public void SpeedBoostDoublesSpeedFor150PhysicsSteps ()
	{
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		float normal = Advance().z;
		Assert.Equal(motor.speed * Time.deltaTime, normal, 4);
		GameObject cube = new GameObject("Boost") { tag = "SpeedCube" };
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = cube.AddComponent<Collider>() });
		Assert.True(cube == null);

		Assert.Equal(2 * normal, Advance().z, 4);
		// The boost spans one Advance, 148 steps and one more Advance, 150 frames in all; the
		// frame after is back to normal speed.
		for (int i = 2; i < 150; i++)
			Engine.Step();
		Assert.Equal(2 * normal, Advance().z, 4);
		Assert.Equal(normal, Advance().z, 4);
	}
}
