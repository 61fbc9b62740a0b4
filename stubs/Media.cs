// Stand-in for the Unity engine's sound card, renderer and physics (AudioClip, AudioSource,
// Renderer, Material, Rigidbody, Collider, Collision, WheelCollider, WheelHit): nothing is heard,
// drawn or simulated; each keeps what it was asked, and sounds print a line.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Engine.Print("Sound: " + (clip == null ? "none" : clip.name)); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Engine.Print("Sound: " + (clip == null ? "none" : clip.name)); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(0, 0); }
		public Vector2 GetTextureScale(string propertyName) { return scales.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(1, 1); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag;
		/// <summary>Stand-in's record, no Unity member: each force with the point it was given at.</summary>
		public readonly List<KeyValuePair<Vector3, Vector3>> forces = new List<KeyValuePair<Vector3, Vector3>>();
		public void AddForceAtPosition(Vector3 force, Vector3 position) { forces.Add(new KeyValuePair<Vector3, Vector3>(force, position)); }
	}

	public class Collider : Component { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.1f;
		/// <summary>Stand-in's input, no Unity member: the ground contact the host sets, or null in the air.</summary>
		public WheelHit? groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit ?? default(WheelHit);
			return groundHit.HasValue;
		}
	}
}
