// Engine stand-in (not Unity): the object model, messages, player loop, time, coroutines, scenes,
// saved values and input that the game's scripts rely on. Plain, with the semantics their comments state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !Alive(a), bNull = !Alive(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Destroys the object at the end of the frame, or after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (Alive(obj))
				Host.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Host.BeginLoad();
			GameObject copy = Cloner.CloneTree(source, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component from)
					Cloner.CopyFields(from, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.EndLoad();
			return original is Component ? (Object)map[original] : copy;
		}
	}

	/// <summary>Copies a GameObject tree for Instantiate: references inside the tree point at the copies.</summary>
	static class Cloner
	{
		internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy.activeSelfValue = source.activeSelf;
			if (source.transform.GetType() != typeof(Transform))
				copy.AddComponent(source.transform.GetType());
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
				copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.ToList())
				if (!(c is Transform))
				{
					var added = (Component)Activator.CreateInstance(c.GetType(), true);
					added.gameObjectValue = copy;
					copy.components.Add(added);
					Host.Created(added);
					map[c] = added;
				}
			foreach (Transform child in source.transform.children.ToList())
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t.Assembly != typeof(Object).Assembly || IsEngineData(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = t.Assembly == typeof(Object).Assembly;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					if (f.IsInitOnly || f.IsNotSerialized)
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map, 0));
				}
			}
		}

		// Engine component types below MonoBehaviour keep their data in their own fields, which are copied too.
		static bool IsEngineData(Type t)
		{
			return t.Assembly == typeof(Object).Assembly && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform);
		}

		static object Remap(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			if (map.TryGetValue(value, out object mapped))
				return mapped;
			// A delegate here, and further down an instance of a class not marked Serializable,
			// reaches the copy as the same instance the original holds. Unity serializes neither,
			// so its clone keeps whatever the new instance's field initializer set.
			if (value is Object || depth > 4 || value is Delegate)
				return value;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map, depth + 1));
				return copy;
			}
			Type type = value.GetType();
			if (type.IsSerializable && type.IsClass)
			{
				object copy = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, Remap(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keep;

		/// <summary>
		/// Any string is stored as the tag here, unlike Unity, which throws a UnityException when a
		/// tag that is not defined in the project's tag list is assigned.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Host.Register(this);
			AddComponentRaw(typeof(Transform));
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentValue)
					if (!t.gameObject.activeSelfValue)
						return false;
				return !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value || destroyed)
				return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy)
				Host.HierarchyActivation(this, !was);
		}

		/// <summary>
		/// A tag that is not defined simply compares false in this stub, unlike Unity, which logs
		/// an error for an undefined tag.
		/// </summary>
		public bool CompareTag(string tagName) { return tag == tagName; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = AddComponentRaw(type);
			Host.Created(c);
			return c;
		}

		// Adds the component (and those it requires) without sending it any message.
		internal Component AddComponentRaw(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
				if (req.m_Type0 != null && GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			if (typeof(Transform).IsAssignableFrom(type) && components.Count > 0)
				return ReplaceTransform(type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = this;
			components.Add(c);
			return c;
		}

		// A RectTransform takes the place of the plain Transform, keeping the pose and the hierarchy.
		Transform ReplaceTransform(Type type)
		{
			Transform old = transform;
			if (type.IsInstanceOfType(old))
				return old;
			var t = (Transform)Activator.CreateInstance(type, true);
			t.gameObjectValue = this;
			t.localPos = old.localPos;
			t.localRot = old.localRot;
			t.parentValue = old.parentValue;
			t.children.AddRange(old.children);
			foreach (Transform child in t.children)
				child.parentValue = t;
			if (old.parentValue != null)
				old.parentValue.children[old.parentValue.children.IndexOf(old)] = t;
			components[0] = t;
			return t;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			var found = new List<T>();
			Collect(transform, found, includeInactive, true);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found, bool includeInactive, bool isRoot) where T : Component
		{
			if (!isRoot && !includeInactive && !t.gameObject.activeSelfValue)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T match && !c.destroyed)
					found.Add(match);
			foreach (Transform child in t.children.ToList())
				Collect(child, found, includeInactive, false);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the named method, private ones too, on every script of this active object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
					received |= Host.Call(mb, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object with this name.</summary>
		public static GameObject Find(string name)
		{
			// Only the whole name is compared, so "Parent/Child" matches only an object literally
			// named that. Unity's GameObject.Find treats a name containing '/' as a path down the
			// hierarchy.
			foreach (GameObject go in Host.Objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }
		public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }

		public bool CompareTag(string tagName) { return gameObjectValue.tag == tagName; }
		public T GetComponent<T>() where T : Component { return gameObjectValue.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return gameObjectValue.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObjectValue.SendMessage(methodName, value, options); }

		/// <summary>Engine work done once a frame after the scripts' Update (active objects, enabled behaviours).</summary>
		protected internal virtual void EngineUpdate() { }
		/// <summary>Engine work done once a physics step after the scripts' FixedUpdate.</summary>
		protected internal virtual void EngineFixedUpdate() { }

		internal virtual bool Runs { get { return gameObjectValue.activeInHierarchy; } }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (this is MonoBehaviour mb && awoken && gameObject.activeInHierarchy)
					Host.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		internal override bool Runs { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(c);
			Host.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Host.Find(GetType(), methodName);
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			return StartCoroutine((IEnumerator)m.Invoke(this, args));
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines)
				if (c.owner == this)
					c.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPos : parentValue.position + parentValue.rotation * localPos; }
			set { localPos = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRot : parentValue.rotation * localRot; }
			set { localRot = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			bool was = gameObject.activeInHierarchy;
			Vector3 p = position;
			Quaternion r = rotation;
			parentValue?.children.Remove(this);
			parentValue = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
			if (was != gameObject.activeInHierarchy)
				Host.HierarchyActivation(gameObject, !was);
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string childName)
		{
			// Only direct children whose name matches exactly are found. Unity's Transform.Find
			// also takes a path such as "Arm/Hand" and walks down it.
			return children.FirstOrDefault(c => c.name == childName);
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation(d);
		}

		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Waits on unscaled time, so it ends while Time.timeScale is 0.</summary>
	public sealed class WaitForSecondsRealtime : IEngineWait
	{
		readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}

	/// <summary>Anything a coroutine may yield to wait on until keepWaiting turns false.</summary>
	public interface IEngineWait
	{
		bool keepWaiting { get; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waitingOn;
		internal IEngineWait waitObject;
	}

	public class AsyncOperation : YieldInstruction, IEngineWait
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool keepWaiting { get { return !isDone; } }
	}

	public static class Time
	{
		static float scale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// This stub returns the raw deltaTime. Unity's smoothDeltaTime is a smoothed average over
		/// recent frame times.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		/// <summary>
		/// This value advances only when Host.Frame adds a frame's seconds, so it stands still
		/// within a frame. Unity's realtimeSinceStartup reads the real clock and can differ between
		/// two calls in the same frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
		/// <summary>Kept across scene loads, as in Unity.</summary>
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
	}

	/// <summary>The player loop: scenes, frames, messages, invokes, coroutines and destroys. Only the
	/// example program (Unity's part) and the tests call it.</summary>
	public static class Host
	{
		internal sealed class PendingInvoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due, repeat;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static int loading;
		static string pendingScene;
		static float fixedAccumulator;

		/// <summary>Every line the engine prints: logs, clips played, addresses opened, scene loads.</summary>
		public static readonly List<string> Printed = new List<string>();
		public static Action<string> Output = Console.WriteLine;
		public static string SceneName { get; private set; } = "";
		public static int SceneIndex { get; private set; } = -1;
		public static bool QuitRequested { get; internal set; }

		internal static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		public static void Print(string line)
		{
			Printed.Add(line);
			Output?.Invoke(line);
		}

		public static void RegisterScene(string name, Action build) { scenes.Add((name, build)); }

		/// <summary>Loads the named scene now: every object not kept by DontDestroyOnLoad goes, then
		/// the scene's builder runs and its objects get Awake and OnEnable.</summary>
		public static bool LoadScene(string name)
		{
			int index = Index(name);
			if (index < 0)
				return false;
			foreach (GameObject go in objects.ToList())
				if (go.transform.parentValue == null && !go.keep)
					DestroyNow(go);
			SceneName = name;
			SceneIndex = index;
			Print("scene loaded: " + name);
			BeginLoad();
			try { scenes[index].build(); }
			finally { EndLoad(); }
			return true;
		}

		internal static string SceneAt(int index) { return index >= 0 && index < scenes.Count ? scenes[index].name : null; }

		/// <summary>The scene's build index; a scene with no builder is reported, as Unity reports it, and is -1.</summary>
		static int Index(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return index;
		}

		internal static void RequestLoad(string name)
		{
			if (Index(name) >= 0)
				pendingScene = name;
		}

		internal static AsyncOperation RequestLoadAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			if (Index(name) >= 0)
				loads.Add(op);
			return op;
		}

		/// <summary>Destroys every object, kept ones too, and resets time, input and pending work (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				if (go.transform.parentValue == null)
					DestroyNow(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			loads.Clear();
			pendingAwake.Clear();
			Printed.Clear();
			pendingScene = null;
			loading = 0;
			fixedAccumulator = 0f;
			Time.timeScale = 1f;
			Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Time.frameCount = 0;
			SceneName = "";
			SceneIndex = -1;
			QuitRequested = false;
			Input.Clear();
		}

		/// <summary>Builds objects as a scene does: their scripts wake once the build is over.</summary>
		public static void Build(Action build)
		{
			BeginLoad();
			try { build(); }
			finally { EndLoad(); }
		}

		/// <summary>Runs one frame of the given unscaled length, in Unity's order.</summary>
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.unscaledTime += seconds;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			float frameDelta = Time.deltaTime;

			foreach (MonoBehaviour mb in Running())
				if (!mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}

			fixedAccumulator += Time.deltaTime;
			// This stub sets no upper bound on the steps per frame. A 1-second frame at the
			// default fixedDeltaTime of 0.02 runs about 50 steps here, while Unity caps the time
			// fed to its fixed loop by Time.maximumDeltaTime.
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				// Time.time keeps the frame's value during these steps. In Unity, Time.time read
				// inside FixedUpdate returns Time.fixedTime, the time of the fixed step.
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running())
					if (mb.started)
						Call(mb, "FixedUpdate");
				foreach (Component c in AllRunning())
					c.EngineFixedUpdate();
				Physics.Step();
				Time.deltaTime = frameDelta;
			}

			foreach (MonoBehaviour mb in Running())
				if (mb.started)
					Call(mb, "Update");

			RunInvokes();
			foreach (Coroutine c in coroutines.ToList())
				if (Ready(c))
					Step(c);
			coroutines.RemoveAll(c => c.done);

			// No LateUpdate message is ever sent here. Unity calls LateUpdate on enabled
			// behaviours after Update and after the coroutines that yielded null.
			foreach (Component c in AllRunning())
				c.EngineUpdate();
			// OnGUI runs once a frame here. Unity calls it once for each GUI event, so it usually
			// runs several times a frame (layout and repaint at least).
			foreach (MonoBehaviour mb in Running())
				if (mb.started)
					Call(mb, "OnGUI");

			foreach (var d in destroys.ToList())
				if (d.due <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.obj);
				}

			AdvanceLoads();
			Input.EndFrame();
			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				LoadScene(next);
			}
		}

		// An asynchronous load's progress rises over frames; at 0.9 the scene loads on the next frame.
		static void AdvanceLoads()
		{
			foreach (AsyncOperation op in loads.ToList())
			{
				if (op.progress < 0.9f)
				{
					// In this stub, progress rises by a fixed 0.15 each frame, capped at 0.9.
					// Unity's progress follows the actual loading work.
					op.progress = Math.Min(0.9f, op.progress + 0.15f);
					continue;
				}
				loads.Remove(op);
				pendingScene = op.scene;
				op.progress = 1f;
				op.isDone = true;
			}
		}

		/// <summary>Runs frames of the given length until the given seconds of unscaled time pass.</summary>
		public static void Run(float seconds, float frame = 1f / 60f)
		{
			int frames = (int)Math.Round(seconds / frame);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Frame(frame);
		}

		// Taken when a phase starts; each is checked again as its turn comes, as Unity skips a
		// behaviour switched off earlier in the same phase.
		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (Component c in AllRunning())
				if (c is MonoBehaviour mb && mb.awoken && mb.Runs)
					yield return mb;
		}

		static List<Component> AllRunning()
		{
			var list = new List<Component>();
			foreach (GameObject go in objects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (!c.destroyed && c.Runs)
							list.Add(c);
			return list;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>Makes a built object a prefab asset: out of the scene (no messages, not found, kept
		/// across loads), only there to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				objects.Remove(t.gameObject);
				pendingAwake.RemoveAll(c => c.gameObject == t.gameObject);
			}
			return root;
		}

		internal static void BeginLoad() { loading++; }

		internal static void EndLoad()
		{
			if (--loading > 0)
				return;
			foreach (Component c in pendingAwake.ToList())
			{
				pendingAwake.Remove(c);
				Wake(c);
			}
		}

		internal static void Created(Component c)
		{
			if (loading > 0)
				pendingAwake.Add(c);
			else
				Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.destroyed || mb.awoken || !mb.gameObject.activeInHierarchy)
				return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				Call(mb, "OnEnable");
		}

		/// <summary>An object and its active children became active (Awake once, OnEnable) or inactive
		/// (OnDisable, and their coroutines stop). The objects the switch reaches are taken before any
		/// message runs, so one that a message switches meanwhile gets its messages only once.</summary>
		internal static void HierarchyActivation(GameObject go, bool active, HashSet<GameObject> reached = null)
		{
			if (reached == null)
			{
				reached = new HashSet<GameObject>();
				void Reach(GameObject o)
				{
					reached.Add(o);
					foreach (Transform child in o.transform.children)
						if (child.gameObject.activeSelfValue)
							Reach(child.gameObject);
				}
				Reach(go);
			}
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed)
					continue;
				if (active)
				{
					if (!mb.awoken)
					{
						if (loading == 0)
							Wake(mb);
					}
					else if (mb.enabled)
						Call(mb, "OnEnable");
				}
				else
				{
					if (mb.awoken && mb.enabled)
						Call(mb, "OnDisable");
					foreach (Coroutine co in coroutines)
						if (co.owner == mb)
							co.done = true;
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelfValue && reached.Contains(child.gameObject))
					HierarchyActivation(child.gameObject, active, reached);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add((obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToList())
					DestroyComponent(c, active);
				go.transform.parentValue?.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (active && mb.enabled)
					Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (PendingInvoke i in invokes.OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(i) || i.due > Time.time)
					continue;
				if (i.owner == null)
				{
					invokes.Remove(i);
					continue;
				}
				if (i.repeat > 0f)
					i.due += i.repeat;
				else
					invokes.Remove(i);
				Call(i.owner, i.method);
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.done)
				return false;
			if (c.owner == null)
			{
				c.done = true;
				return false;
			}
			return c.owner.gameObject.activeInHierarchy && Time.frameCount >= c.resumeFrame && Time.time >= c.resumeTime
				&& (c.waitingOn == null || c.waitingOn.done) && (c.waitObject == null || !c.waitObject.keepWaiting);
		}

		/// <summary>Runs a coroutine to its next yield and records what it waits for.</summary>
		internal static void Step(Coroutine c)
		{
			c.waitingOn = null;
			c.waitObject = null;
			c.resumeTime = 0f;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e);
				return;
			}
			c.resumeFrame = Time.frameCount + 1;
			switch (c.routine.Current)
			{
				case WaitForSeconds w:
					c.resumeTime = Time.time + w.seconds;
					break;
				case Coroutine inner:
					c.waitingOn = inner;
					break;
				case IEnumerator nested:
					c.waitingOn = c.owner.StartCoroutine(nested);
					break;
				case IEngineWait wait:
					c.waitObject = wait;
					break;
			}
		}

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null)
					break;
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a message by name (private ones too): with the argument when the method takes one.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool message = false)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null || mb.destroyed)
				return false;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && (message || name == "Start"))
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		/// <summary>As Unity does, an exception in a script is logged and the frame goes on.</summary>
		static void Report(Exception e)
		{
			Errors.Add(e);
			Print("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		public static readonly List<Exception> Errors = new List<Exception>();
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("" + message); }
		public static void LogWarning(object message) { Host.Print("Warning: " + message); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
		/// <summary>
		/// The body is empty, so nothing is drawn. Unity draws the line in the Editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian,
		SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
		ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get { return Host.SceneName; } }
		public static int loadedLevel { get { return Host.SceneIndex; } }

		/// <summary>The machine's language, or the setting UNITY_SYSTEM_LANGUAGE (a SystemLanguage name).</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE");
				if (Enum.TryParse(setting, out SystemLanguage chosen))
					return chosen;
				// For example, a UI culture of en-US has the parent en, whose English name is
				// "English", so the result is English. zh-CN has the parent zh-Hans, named
				// "Chinese (Simplified)", which gives Chinese. Unity reports ChineseSimplified or
				// ChineseTraditional on such systems.
				string english = CultureInfo.CurrentUICulture.Parent.EnglishName.Split(' ')[0];
				return Enum.TryParse(english, out SystemLanguage lang) ? lang : SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static void LoadLevel(int index) { Host.RequestLoad(Host.SceneAt(index)); }

		/// <summary>Stand-in for the phone's browser: prints the address.</summary>
		public static void OpenURL(string url) { Host.Print("open URL: " + url); }

		/// <summary>
		/// No OnApplicationQuit message reaches any script here, unlike Unity, which sends it
		/// before quitting. The flag only stops Host.Run from starting further frames.
		/// </summary>
		public static void Quit()
		{
			Host.Print("application quit");
			Host.QuitRequested = true;
		}
	}

	/// <summary>Saved values, persisted to prefs.txt in the folder named by UNITY_PREFS_DIR (default:
	/// the user's local application data folder), so progress survives a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file;

		/// <summary>Uses another folder from now on (tests use a temporary one).</summary>
		public static void UseFolder(string folder)
		{
			Directory.CreateDirectory(folder);
			file = Path.Combine(folder, "prefs.txt");
			values = new Dictionary<string, object>();
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3)
					continue;
				string value = Uri.UnescapeDataString(p[2]);
				values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
					: p[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					UseFolder(Environment.GetEnvironmentVariable("UNITY_PREFS_DIR") ?? Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin"));
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// The whole file is rewritten on every set. Unity keeps changes in memory and writes
			// them to disk on PlayerPrefs.Save or when the application quits.
			File.WriteAllLines(file, values.Select(v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(v.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
		}

		static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(v => v.Key, StringComparer.Ordinal); } }

	}

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

	/// <summary>Keys and the mouse, set by the example (Unity's part) or tests.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3];
		public static Vector3 mousePosition { get; set; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }

		/// <summary>Presses or releases a key; a press is "down" for the next frame only.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key))
				down.Add(key);
			else if (!pressed)
				held.Remove(key);
		}

		public static void SetMouseButton(int button, bool pressed)
		{
			buttonsDown[button] = pressed && !buttons[button];
			buttons[button] = pressed;
		}

		internal static void EndFrame()
		{
			down.Clear();
			Array.Clear(buttonsDown, 0, buttonsDown.Length);
		}

		internal static void Clear()
		{
			held.Clear();
			EndFrame();
			Array.Clear(buttons, 0, buttons.Length);
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed defaults of 1280 by 720 that anyone can set. Unity's Screen.width and
		/// Screen.height are read-only and give the actual window or display size in pixels.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	public abstract class PropertyAttribute : Attribute { }
	public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>AddComponent adds the required component first when the object lacks it.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame; a scene with no builder is reported and nothing unloads.</summary>
		public static void LoadScene(string sceneName) { Host.RequestLoad(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Host.RequestLoadAsync(sceneName); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.Advertisements
{
	/// <summary>Name only: the game imports the namespace and uses nothing from it.</summary>
	public static class Advertisement { }
}
