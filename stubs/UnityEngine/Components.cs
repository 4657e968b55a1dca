// Plain stand-in for the Unity engine, not the engine: camera, light, sound, particles, renderers, gizmos and debug lines.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// A plain perspective projection: pixels from the bottom-left, z the depth before the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Vector3((p.x / (p.z * tan * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * tan) + 1) / 2 * Screen.height, p.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	// No sound is made.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	// Draws nothing.
	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
