// Stand-in for the Unity engine's built-in components and assets (UnityEngine): camera, physics,
// renderers, materials and sprites hold their values; nothing is drawn, and of physics only the
// trigger contacts of box colliders are simulated (Engine.Step).
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Component {
		/// <summary>Set by the host: the camera drawing now.</summary>
		public static Camera current;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// Moves by the motion asked for, without collisions.
	public class CharacterController : Collider {
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void WakeUp() { }
	}

	public class Material : Object {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { Vector2 v; offsets.TryGetValue(name, out v); return v; }
	}

	public class MeshRenderer : Component {
		public Material sharedMaterial;
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
