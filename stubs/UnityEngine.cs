// Stand-in for the Unity engine (Unity 4 API), which cannot run here: only the members that the
// game's scripts call, doing what the scripts rely on, and the frame loop that the host drives.
// Nothing is drawn; art is missing and Resources.Load gives a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool gone => destroyed;

		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => a is null || a.gone ? b is null || b.gone : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Unity copies the original with its components and children and applies the rotation;
		/// this stub makes an empty object named with "(Clone)" at the position and ignores the
		/// rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Application.Run(null, Remove(obj, t));
		}

		/// <summary>
		/// Here destroying a component only marks it gone and leaves it in its object's list, and
		/// the children of a destroyed object stay in the scene; Unity removes the component and
		/// destroys the children too.
		/// </summary>
		static IEnumerator Remove(Object obj, float t)
		{
			yield return new WaitForSeconds(t);
			obj.destroyed = true;
			GameObject.scene.Remove(obj as GameObject);
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type) => GameObject.activeComponents.FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal static IEnumerable<Component> activeComponents => scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components);
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable and, on a
		/// first activation, Awake.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Awake runs at once here, even on an inactive object; Unity waits until the object is
		/// first active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Application.Call(component, "Awake");
			return component;
		}

		/// <summary>
		/// A method that no script has is skipped silently here, while Unity's SendMessage by
		/// default logs an error that the message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				Application.Call(script, methodName, value);
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool gone => destroyed || gameObject.gone;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Application.Run(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Application.Call(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Transform parent;

		public void LookAt(Vector3 worldPosition)
		{
			forward = worldPosition - position;
			forward.Normalize();
		}

		/// <summary>
		/// This stub moves along the world axes; Unity's three-float Translate moves in the
		/// transform's own axes by default, and the two agree only while the object is unrotated.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			position += new Vector3(x, y, z);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1f;
		Vector2 velocity, force;

		public void AddForce(Vector2 force)
		{
			this.force.x += force.x;
			this.force.y += force.y;
		}

		// One physics step: gravity and the forces added since the last step (unit mass) change the
		// velocity, which moves the body.
		internal void Step(float dt)
		{
			// Unlike Unity's physics, this stub detects no collisions; bodies move only under
			// gravity and added force.
			if (!isKinematic) {
				velocity.x += force.x * dt;
				velocity.y += (force.y - 9.81f * gravityScale) * dt;
				transform.position += (Vector3)velocity * dt;
			}
			force = new Vector2(0, 0);
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Transform transform;
		public ContactPoint[] contacts;
	}

	public class LineRenderer : Behaviour
	{
		public Material material;
		public bool useWorldSpace;
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;

		public void SetVertexCount(int count)
		{
			positions = new Vector3[count];
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class CapsuleCollider : Behaviour
	{
		public float radius, height;
		public int direction;
	}

	public class Animator : Behaviour
	{
	}

	public class Material : Object
	{
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);

		public void Normalize()
		{
			float length = magnitude;
			this = length > 1e-5f ? this / length : new Vector3(0, 0, 0);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	// The host sets what the player does.
	public static class Input
	{
		public static bool anyKeyDown;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount => touches.Length;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
	}

	public static class Resources
	{
		// The art is missing: a blank, inactive placeholder of that name.
		public static Object Load(string path)
		{
			GameObject placeholder = new GameObject(path);
			placeholder.SetActive(false);
			return placeholder;
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("vibrate");
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isPlaying = true;
		public static int loadedLevel = -1;
		public static string loadedLevelName;
		// For the host: the scenes in build order, each a name and the code that builds it.
		public static (string name, Action build)[] scenes;
		public const float frameTime = 1f / 60;
		const float fixedTime = 0.02f;
		static int pendingLevel = -1;
		static double now, fixedNow;
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public Object owner;
			public IEnumerator steps;
			public double due;
		}

		public static void LoadLevel(int index)
		{
			pendingLevel = index;
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			isPlaying = false;
		}

		// One frame of a 60 Hz screen: the level that was asked for, new scripts' Start, the physics
		// steps due (every 0.02 s of game time, so some frames have none), Update, then the
		// coroutines, Invokes and Destroys that are due.
		public static void RunFrame()
		{
			if (pendingLevel >= 0) {
				foreach (GameObject o in GameObject.scene)
					o.destroyed = true;
				GameObject.scene.Clear();
				routines.Clear();
				loadedLevel = pendingLevel;
				pendingLevel = -1;
				loadedLevelName = scenes[loadedLevel].name;
				scenes[loadedLevel].build();
			}
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			now += frameTime * Time.timeScale;
			while (fixedNow + fixedTime <= now + 1e-6) {
				fixedNow += fixedTime;
				Time.deltaTime = fixedTime;
				Send("FixedUpdate");
				foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy).ToArray())
					o.rigidbody2D?.Step(fixedTime);
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Send("Update");
			foreach (Routine routine in routines.ToArray()) {
				if (routine.owner is not null && routine.owner.gone)
					routines.Remove(routine);
				else if (routine.due <= now + 1e-6)
					Step(routine);
			}
		}

		static MonoBehaviour[] Scripts() => GameObject.activeComponents.OfType<MonoBehaviour>().Where(s => s.enabled).ToArray();

		static void Send(string message)
		{
			foreach (MonoBehaviour script in Scripts().Where(s => s.started && !s.gone))
				Call(script, message);
		}

		internal static void Run(Object owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds puts it off by that much game time.
		static void Step(Routine routine)
		{
			try {
				if (routine.steps.MoveNext()) {
					routine.due = now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
					return;
				}
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			routines.Remove(routine);
		}

		// Calls a script's method by name, public or not; as in the engine, an exception is printed
		// and the frame goes on.
		internal static void Call(object script, string methodName, object value = null)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
