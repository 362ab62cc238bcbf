// Stand-in for the game engine (UnityEngine): assets and the plain rendering, sound, physics and
// camera components. Nothing is drawn or heard: what shows is kept for the host to print.
using System.Linq;

namespace UnityEngine {
	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class Texture2D : Texture { public Texture2D(string name) : base(name) {} }
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
	public class Font : Object { public Font(string name) { this.name = name; } }
	public class GUISkin : Object { public GUISkin(string name) { this.name = name; } }

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material(string name) { this.name = name; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	/// <summary>Each renderer has its own material, white when none was set.</summary>
	public class Renderer : Component {
		Material own;
		public Material material { get { return own ?? (own = new Material("Default")); } set { own = value; } }
		internal override Component Copy() {
			Renderer r = (Renderer)base.Copy();
			r.own = own == null ? null : own.Copy();
			return r;
		}
	}

	/// <summary>Keeps its volume and whether it plays; what is played goes to the host's list.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; Engine.sounds.Add(name + " plays"); }
		public void PlayOneShot(AudioClip clip) { Engine.sounds.Add(name + ": " + clip.name); }
	}

	/// <summary>Mass 1 under gravity; forces and torques change the velocities, which move it each step.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		Vector3 force, torque, spin;
		public void AddForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t) { torque += t; }
		internal void Step() {
			velocity += (force + new Vector3(0, -9.81f, 0)) * Time.deltaTime;
			spin += torque * Time.deltaTime;
			if (spin.magnitude > 7) spin = spin * (7 / spin.magnitude);
			force = torque = Vector3.zero;
			transform.position += velocity * Time.deltaTime;
			transform.rotation = Quaternion.Euler(spin * (Time.deltaTime * 57.29578f)) * transform.rotation;
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60;
		/// <summary>The first enabled camera on a live object tagged MainCamera.</summary>
		public static Camera mainCamera {
			get { return Engine.objects.Where(g => g.tag == "MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled); }
		}
	}

	public class GUITexture : Behaviour { public Color color; }
	public class InteractiveCloth : Behaviour {}
}
