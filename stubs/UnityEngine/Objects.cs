// Plain stand-in of the Unity engine (not Unity): objects, components and the coroutines of behaviours.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object is false, as in the engine.
		public static implicit operator bool(Object obj) { return obj is not null && !obj.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Copy((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Only a GameObject can be passed here, and a component fails the cast, unlike Unity,
		/// where Destroy can remove a single component.
		/// </summary>
		public static void Destroy(Object obj) { Host.doomed.Add((GameObject)obj); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool active
		{
			get { return activeSelf; }
			set
			{
				if (value == activeSelf) return;
				activeSelf = value;
				Host.Print((value ? "shown " : "hidden ") + name);
				if (value && animation) animation.Play();
			}
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject obj in Host.Live())
				if (obj.name == name) return obj;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Live().FindAll(obj => obj.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		// The copy's fields stay as they are, but it belongs to the copied object.
		internal Component CopyFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the routine at once up to its first yield.
		public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, steps = routine }); }
	}

	public sealed class Transform : Component
	{
		Vector3 place;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		// Moving a parent moves its children with it.
		public Vector3 position
		{
			get { return place; }
			set
			{
				Vector3 shift = value - place;
				place = value;
				foreach (Transform child in children) child.position += shift;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		internal List<Transform> Children() { return new List<Transform>(children); }
	}

	public sealed class Renderer : Component
	{
		bool shown = true;

		public bool enabled
		{
			get { return shown; }
			set
			{
				if (value != shown) Host.Print((value ? "shown " : "hidden ") + gameObject.name);
				shown = value;
			}
		}
	}

	// An axis-aligned box centred on its object's position.
	public sealed class Collider : Component
	{
		/// <summary>
		/// Every Collider in this stub is a box with a size, unlike Unity, where size belongs to
		/// BoxCollider.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		internal Vector3? target;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		// Taken in the next physics step, where the body pushes what it then overlaps.
		public void MovePosition(Vector3 position) { target = position; }
	}

	public sealed class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject obj in Host.Live())
					if (obj.GetComponent<Camera>() is Camera camera) return camera;
				return null;
			}
		}

		// The camera looks straight down: x to the right and z up the screen.
		public Ray ScreenPointToRay(Vector3 point)
		{
			// The camera's rotation and projection are ignored here, and the ray always points
			// straight down, unlike Unity, where they set its direction.
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + (point.x - Screen.width / 2f) * unit, eye.y, eye.z + (point.y - Screen.height / 2f) * unit), new Vector3(0, -1, 0));
		}
	}

	public sealed class AudioSource : Component
	{
		// The clip's length in seconds: the clip is a blank placeholder.
		public float length = 1;
		double until = -1;

		public bool isPlaying { get { return Time.now < until; } }

		public void Play()
		{
			until = Time.now + length;
			Host.Print("sound " + gameObject.name);
		}
	}

	public sealed class Animation : Component
	{
		public float length = 1;
		double until = -1;

		public bool isPlaying { get { return Time.now < until; } }

		public void Play() { until = Time.now + length; }
	}

	public class Texture : Object { }

	// A blank placeholder with a name.
	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public sealed class GUITexture : Component
	{
		public Texture texture;
	}
}
