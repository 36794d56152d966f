/*
 * Builds scene objects in code. Obj creates a named GameObject, parents it if a parent is given,
 * and sets it active or inactive; the component helpers all start from Obj and add one component.
 * Sprite, Clip, Font and Material create named, otherwise empty assets, and the plural helpers map
 * a list of names through the singular ones.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>What the editor holds for a scene: objects, components and placeholder art, made in code.</summary>
public static class Make
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		// The component goes on a fresh object, so each call makes exactly one new GameObject.
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static Text Text(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Add<Text>(name, parent, active);
		t.text = text;
		return t;
	}

	public static Image Image(string name, GameObject parent, string sprite = null, bool active = true)
	{
		Image i = Add<Image>(name, parent, active);
		// A null sprite name leaves the Image with no sprite rather than creating a blank texture.
		i.sprite = sprite == null ? null : Sprite(sprite);
		return i;
	}

	/// <summary>A button with the onClick listener that the scene would hold.</summary>
	public static Button Button(string name, GameObject parent, UnityAction onClick, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		// Each button carries an Image on its own object, which callers can read back with
		// GetComponent<Image>.
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		if (onClick != null)
			b.onClick.AddListener(onClick);
		return b;
	}

	/// <summary>Placeholder art: a blank sprite with a name.</summary>
	public static Sprite Sprite(string name)
	{
		// The rect covers the whole 4 by 4 texture and the pivot (0.5, 0.5) is its centre; the
		// name goes on the texture, not on the sprite.
		return UnityEngine.Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
	}

	public static Sprite[] Sprites(params string[] names)
	{
		return System.Array.ConvertAll(names, Sprite);
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static AudioClip[] Clips(params string[] names) { return System.Array.ConvertAll(names, Clip); }

	public static Font Font(string name) { return new Font { name = name }; }

	public static Material Material(string name) { return new Material { name = name }; }
}
