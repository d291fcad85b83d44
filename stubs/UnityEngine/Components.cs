// Stand-in for the Unity engine, not Unity itself: the transform and the components that the
// scripts use (no renderer, no audio device, no physics engine beyond box triggers and moving bodies).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// A new parent keeps the world position and rotation, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			if (relativeTo == Space.World) position += new Vector3(x, y, z);
			else Translate(new Vector3(x, y, z));
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class Material
	{
		public Color color = Color.white;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.GetValueOrDefault(propertyName); }
		public Vector2 GetTextureScale(string propertyName) { return scales.GetValueOrDefault(propertyName); }

		internal Material Clone()
		{
			return new Material { color = color, offsets = new Dictionary<string, Vector2>(offsets), scales = new Dictionary<string, Vector2>(scales) };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	/// <summary>
	/// A blank placeholder for a sound: a name and a length in seconds.
	/// </summary>
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>
	/// Plays by printing each clip that it starts; a clip lasts its length in real frame time.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		internal double left;

		public bool isPlaying { get { return left > 0; } }

		public void Play()
		{
			if (!gameObject.activeInHierarchy || clip == null) return;
			left = clip.length;
			Engine.Print("sound: " + clip.name);
		}

		public void Stop()
		{
			left = 0;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (gameObject.activeInHierarchy && clip != null) Engine.Print("sound: " + clip.name);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector3 p, float halfWidth, float halfHeight)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(p.x - c.x) < size.x / 2 + halfWidth && System.Math.Abs(p.y - c.y) < size.y / 2 + halfHeight;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;

		/// <summary>
		/// One 50 Hz physics step of the force.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// This ignores the Camera's own enabled flag. Unity returns only an enabled camera
			// tagged MainCamera.
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// Maps the screen onto the orthographic view around the camera's position.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pressed; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.held; }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost on exit, unlike Unity, which keeps them between
		/// sessions.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}
}
