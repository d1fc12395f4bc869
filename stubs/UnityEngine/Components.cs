// Stand-in for the Unity engine (UnityEngine): built-in components and assets. Nothing is rendered, simulated or
// heard; each keeps its state so that the scripts (and tests) can read it back.
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Font : Object { }
	public class Mesh : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}
	public class Shader : Object
	{
		/// <summary>
		/// Always a new shader here, whatever the name; Unity returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
	}

	public enum PrimitiveType { Cube }
	public enum LightShadows { None, Hard }
	public enum ForceMode { Force, Acceleration, Impulse }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool useOcclusionCulling = true;
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public LightShadows shadows;
	}

	public class Renderer : Component
	{
		Material _material;
		public bool enabled = true;
		public bool castShadows = true;
		public Material material { get => _material ?? (_material = new Material { name = name }); set => _material = value; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Records the state it was told to play.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public string state;
		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public void Play() { }
	}

	/// <summary>Velocity and forces are stored, not simulated.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public Vector3 position => transform.position;
		/// <summary>
		/// Velocity jumps by force/mass at once, as with an impulse; Unity applies a Force over the
		/// next physics step, scaled by that step's length.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// No torque here, as position and mode are unused; Unity also spins the body for an
		/// off-centre point.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force); }
		public void AddTorque(Vector3 torque) { angularVelocity += torque / mass; }
		public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.rotation * torque); }
		public void AddExplosionForce(float force, Vector3 position, float radius) { AddExplosionForce(force, position, radius, 0f, ForceMode.Force); }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards, ForceMode mode)
		{
			Vector3 d = transform.position - position;
			// Full force anywhere inside the radius here; Unity weakens this force with distance.
			if (d.magnitude <= radius) AddForce((d.normalized + Vector3.up * upwards) * force);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Bounds bounds => new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class WheelCollider : Collider { }

	/// <summary>Made by the host or a test to deliver a crash (no physics engine finds contacts here).</summary>
	public class Collision
	{
		public Collision(Collider collider, Vector3 relativeVelocity) { this.collider = collider; this.relativeVelocity = relativeVelocity; }
		public Collider collider { get; }
		public Vector3 relativeVelocity { get; }
	}

	/// <summary>Only enabled is used: an enabled agent is a driving AI car.</summary>
	public class NavMeshAgent : Behaviour { }
}
