// Stand-in for the Unity engine's objects and components: one scene of GameObjects, components found by
// type, messages called by name. Positions and rotations are world values; a parent does not carry its
// children. AudioSource.Play prints what plays: that is the speaker.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The clone is in the scene, active, with a copy of each component's values; its scripts start anew.
		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.components.Clear();
			foreach (var component in source.components)
			{
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
				if (copy is MonoBehaviour behaviour) behaviour.started = false;
				if (copy is Transform transform)
				{
					transform.parent = null;
					// Children are dropped, so a clone has no child objects, unlike Unity's
					// Instantiate, which copies the whole hierarchy. Because of the cast, only
					// GameObjects can be cloned here, while Unity clones any Object.
					transform.children = new List<Transform>();
					clone.transform = transform;
				}
			}
			return clone;
		}

		public static void Destroy(Object original)
		{
			var gameObject = (GameObject)original;
			// Removed at once, and only this object: its children stay in the scene, whereas Unity
			// destroys the children too and does so after the current Update loop.
			GameObject.scene.Remove(gameObject);
			gameObject.transform.SetParent(null, false);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy => active && scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource>();
		public bool CompareTag(string tag) => this.tag == tag;
		public void SetActive(bool value) => active = value;
		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			if (component is Transform transform)
			{
				components.Remove(this.transform);
				this.transform = transform;
			}
			components.Add(component);
			return component;
		}

		// Reaches every script's method of that name, private ones too, as Unity's SendMessage does.
		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
				behaviour.Call(methodName, new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal void Call(string methodName, object[] values)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : values, null);
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 up => rotation * Vector3.up;
		public Transform root => parent == null ? this : parent.root;
		public int childCount => children.Count;
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
		public Vector3 TransformPoint(float x, float y, float z) => position + rotation * Vector3.From(new Vector3(x, y, z).N * localScale.N);
		public void LookAt(Transform target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target.position - position, worldUp);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			// worldPositionStays is ignored and positions stay world values, unlike Unity, where
			// false keeps the local values and so moves the child with its new parent.
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
	}

	// A canvas child: its anchored position is its position in the canvas's pixels.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition { get => new Vector2(position.x, position.y); set => position = new Vector3(value.x, value.y, position.z); }
		public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Stop() => isPlaying = false;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine($"{gameObject.name} plays {clip?.name}{(loop ? ", looped" : "")}");
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public enum ForceMode { Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// The mode is ignored and velocity changes at once; in Unity the force waits for the next
		/// physics step and is scaled by the fixed time step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force * Time.deltaTime;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Material
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		T Get<T>(string name, T fallback) => values.TryGetValue(name, out var value) ? (T)value : fallback;
		public Color GetColor(string name) => Get(name, Color.white);
		public void SetColor(string name, Color color) => values[name] = color;
		public Vector2 GetTextureOffset(string name) => Get(name + " offset", new Vector2(0, 0));
		public void SetTextureOffset(string name, Vector2 offset) => values[name + " offset"] = offset;
		public Vector2 GetTextureScale(string name) => Get(name + " scale", new Vector2(1, 1));
		public void SetTextureScale(string name, Vector2 scale) => values[name + " scale"] = scale;
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
