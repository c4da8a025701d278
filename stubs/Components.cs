// Stand-in for the Unity engine's built-in components, not the engine itself: they hold what the
// scripts read and write, and the host sets what physics would (isGrounded, hits, collisions).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody { get { return (Rigidbody) GetComponent(typeof(Rigidbody)); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		// No collision here: the motion is added to the position.
		public void Move (Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioClip : Object {}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		// Each copy gets a material of its own.
		internal override void Cloned () { material = new Material { color = material.color }; }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Mesh : Object
	{
		public Vector2[] uv = new Vector2[0];
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}
}
