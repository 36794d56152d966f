// Engine stand-in (not Unity): UI, rendering, audio, animation and camera types, plain, no drawing or playback.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Font : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture != null ? texture.name : "", texture = texture, rect = rect, pivot = pivot };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		/// <summary>The points set so far; setting index i grows the list to i+1 points.</summary>
		public List<Vector3> positions = new List<Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index) positions.Add(Vector3.zero);
			positions[index] = position;
		}
	}

	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		/// <summary>Name of the state last played (null if played by a hash never made by StringToHash).</summary>
		public string currentState;
		/// <summary>Every trigger set, in order.</summary>
		public List<string> triggers = new List<string>();

		/// <summary>FNV-1a over the string's chars: the same name always gives the same hash.</summary>
		public static int StringToHash(string name)
		{
			unchecked
			{
				uint h = 2166136261;
				foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
				int hash = (int)h;
				lock (names) names[hash] = name;
				return hash;
			}
		}

		public void Play(string stateName)
		{
			currentState = stateName;
		}

		public void Play(int stateNameHash)
		{
			string n;
			lock (names) names.TryGetValue(stateNameHash, out n);
			currentState = n;
		}

		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip last started by Play or CrossFade.</summary>
		public string clipPlaying;

		public bool Play(string animation) { clipPlaying = animation; return true; }
		public void CrossFade(string animation) { clipPlaying = animation; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>Names of every clip played (Play and PlayOneShot), in order.</summary>
		public List<string> played = new List<string>();

		// As in Unity, a disabled source or one on an inactive object plays nothing.
		bool CanPlay(AudioClip c) { return c != null && enabled && gameObject.activeInHierarchy; }

		void Record(AudioClip c)
		{
			played.Add(c.name);
			Host.Print("clip: " + c.name);
		}

		public void Play()
		{
			if (!CanPlay(clip)) return;
			isPlaying = true;
			Record(clip);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			if (!CanPlay(clip)) return;
			Record(clip);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera on an active object tagged MainCamera, or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Objects)
				{
					if (!go || !go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam && cam.enabled) return cam;
				}
				return null;
			}
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * t * aspect, (position.y - 0.5f) * 2f * t, 1f);
			return new Ray(transform.position, transform.rotation * local.normalized);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		/// <summary>Fills bottom-left, top-left, top-right, bottom-right of the rectangle of size
		/// sizeDelta placed so the pivot is at the origin (z = 0).</summary>
		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			if (fourCornersArray == null || fourCornersArray.Length < 4)
			{
				Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements.");
				return;
			}
			float x0 = -pivot.x * sizeDelta.x, y0 = -pivot.y * sizeDelta.y;
			float x1 = x0 + sizeDelta.x, y1 = y0 + sizeDelta.y;
			fourCornersArray[0] = new Vector3(x0, y0, 0f);
			fourCornersArray[1] = new Vector3(x0, y1, 0f);
			fourCornersArray[2] = new Vector3(x1, y1, 0f);
			fourCornersArray[3] = new Vector3(x1, y0, 0f);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[System.Serializable]
	public class UnityEvent
	{
		// Not private, so a copy made by Instantiate gets its own list (private base fields are not copied).
		internal List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { if (call != null) listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}

	public class UnityEvent<T0>
	{
		internal List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { if (call != null) listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		/// <summary>The canvas alpha that CrossFadeAlpha fades (starts at 1).</summary>
		public float alpha = 1f;

		bool fading, fadeUnscaled;
		float fadeFrom, fadeTo, fadeDuration, fadeElapsed;

		/// <summary>Fades alpha linearly from its current value to the target over duration seconds.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			if (duration <= 0f)
			{
				this.alpha = alpha;
				fading = false;
				return;
			}
			fadeFrom = this.alpha;
			fadeTo = alpha;
			fadeDuration = duration;
			fadeElapsed = 0f;
			fadeUnscaled = ignoreTimeScale;
			fading = true;
		}

		protected internal override void EngineUpdate()
		{
			if (!fading) return;
			fadeElapsed += fadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
			float t = Mathf.Clamp01(fadeElapsed / fadeDuration);
			alpha = fadeFrom + (fadeTo - fadeFrom) * t;
			if (t >= 1f) fading = false;
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float _fillAmount = 1f;
		public float fillAmount
		{
			get { return _fillAmount; }
			set { _fillAmount = Mathf.Clamp01(value); }
		}
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		float _value;
		public class SliderEvent : UnityEvent<float> { }
		/// <summary>Raised when the value changes.</summary>
		public SliderEvent onValueChanged = new SliderEvent();
		public float value
		{
			get { return _value; }
			set
			{
				float changed = Mathf.Clamp(value, minValue, maxValue);
				if (changed == _value)
					return;
				_value = changed;
				onValueChanged.Invoke(changed);
			}
		}
	}

	public class Dropdown : Selectable
	{
	}
}
