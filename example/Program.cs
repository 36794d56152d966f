/*
 * Drives the game from the console: registers scene builders with Host, loads "Splash", steps one
 * frame, then reads typed lines until input ends, the game asks to quit, or "quit" is typed. Each
 * non-blank line goes to Command, which dispatches on its first word to helpers. These fake input
 * (button clicks, keys, slider values, joystick, pointer drags) and then advance fixed 1/60-second
 * frames through Host. Show and Describe turn the active objects and their visible state into
 * text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The start: does Unity's part. Registers and builds the game's scenes in code, starts at
/// "Splash", runs frames and reads typed commands (see README.md).</summary>
public static class Program
{
	const float FrameTime = 1f / 60f;

	public static void RegisterScenes()
	{
		Host.RegisterScene("Splash", SplashScene.Build);
		Host.RegisterScene("Main_MenuS", MenuScene.Build);
		// Each foreach iteration has its own variable, so each lambda builds the mission it was
		// registered under.
		foreach (string name in MissionScene.Names)
			Host.RegisterScene(name, () => MissionScene.Build(name));
	}

	public static int Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		RegisterScenes();
		Host.LoadScene("Splash");
		// The loaded scene is stepped once before any command is read.
		Host.Frame(FrameTime);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			// Blank lines never reach Command, because there words[0] would be out of range on an
			// empty split.
			string said = line.Trim().Length > 0 ? Command(line.Trim()) : "";
			if (said.Length > 0)
				Console.WriteLine(said);
		}
		return 0;
	}

	/// <summary>Runs one typed command and returns what it has to say ("" for nothing more).</summary>
	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Everything after the first word, so "tap Play Button" looks up "Play Button". Names with
		// spaces work for tap and key, while the other commands use the split words.
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tap":
				return Tap(rest);
			case "key":
				// Case is ignored, so "key space" finds KeyCode.Space.
				if (!Enum.TryParse(rest, true, out KeyCode key))
					return "unknown key: " + rest;
				// The key is down for exactly one frame and is released before the next command.
				Input.SetKey(key, true);
				Host.Frame(FrameTime);
				Input.SetKey(key, false);
				return "";
			case "slide":
				return Slide(words);
			case "stick":
				return Stick(words);
			case "drag":
				return Drag(words);
			case "wait":
				// Invariant culture makes "0.5" parse the same way in every locale.
				if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
					return "usage: wait SECONDS";
				Host.Run(seconds, FrameTime);
				return "";
			case "show":
				return Show();
			case "prefs":
				return string.Join(Environment.NewLine, PlayerPrefs.All.Select(p => p.Key + " = " + p.Value));
			default:
				return "unknown command: " + words[0];
		}
	}

	/// <summary>The enabled control of that name on an active object, or null.</summary>
	static T Active<T>(string name) where T : Selectable
	{
		// Takes the first match in Host.Objects order and skips disabled components, so an enabled
		// control on a later object with the same name can still be found.
		return Host.Objects.Where(go => go.name == name && go.activeInHierarchy)
			.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null && c.enabled);
	}

	/// <summary>Clicks the active, interactable button of that name, then runs a frame.</summary>
	static string Tap(string name)
	{
		Button button = Active<Button>(name);
		if (button == null)
			return "no active button named " + name;
		if (!button.interactable)
			return name + " is not interactable";
		button.onClick.Invoke();
		Host.Frame(FrameTime);
		return "";
	}

	/// <summary>Sets the active slider of that name, then runs a frame.</summary>
	static string Slide(string[] words)
	{
		if (words.Length != 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
			return "usage: slide NAME VALUE";
		Slider slider = Active<Slider>(words[1]);
		if (slider == null)
			return "no active slider named " + words[1];
		slider.value = value;
		Host.Frame(FrameTime);
		return "";
	}

	static string Stick(string[] words)
	{
		// Takes the first active joystick found, whatever its name.
		EasyJoystick stick = Host.Objects.Where(go => go.activeInHierarchy)
			.Select(go => go.GetComponent<EasyJoystick>()).FirstOrDefault(j => j != null);
		if (stick == null)
			return "no joystick on screen";
		// "stick up" lifts the finger, while "stick 0.5 -1" holds the stick there. EasyJoystick
		// clamps each axis to -1..1 and keeps raising moves every frame until released.
		if (words.Length == 2 && words[1] == "up")
			stick.Release();
		else if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			stick.Touch(new Vector2(x, y));
		else
			return "usage: stick X Y | stick up";
		Host.Frame(FrameTime);
		return "";
	}

	/// <summary>Touch-look: holds the pointer at the screen's centre and moves it by DX, DY.</summary>
	static string Drag(string[] words)
	{
		if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
			|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
			return "usage: drag DX DY";
		// Uses three frames: press at the centre, hold at the moved point, release. On an 800x600
		// screen, "drag 50 0" presses at (400,300) and then moves to (450,300). A drag reader like
		// TouchScreenVal reports zero on the first held frame and (50,0) on the second.
		var start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Input.mousePosition = start;
		Input.SetMouseButton(0, true);
		Host.Frame(FrameTime);
		Input.mousePosition = start + new Vector3(dx, dy, 0f);
		Input.SetMouseButton(0, true);
		Host.Frame(FrameTime);
		Input.SetMouseButton(0, false);
		Host.Frame(FrameTime);
		return "";
	}

	/// <summary>The visible screen: active objects that show something, with their state.</summary>
	public static string Show()
	{
		// The first line is always the scene name and the time scale, even when no object has
		// details.
		var sb = new StringBuilder("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject go in Host.Objects.Where(g => g.activeInHierarchy))
		{
			string details = Describe(go);
			if (details.Length > 0)
				sb.Append(Environment.NewLine).Append(Path(go.transform)).Append(details);
		}
		return sb.ToString();
	}

	static string Describe(GameObject go)
	{
		var sb = new StringBuilder();
		Text text = go.GetComponent<Text>();
		if (text != null && text.enabled)
			sb.Append(" text \"").Append(text.text.Replace("\n", "\\n")).Append('"').Append(text.color == Color.white ? "" : " " + text.color);
		Image image = go.GetComponent<Image>();
		if (image != null && image.enabled)
		{
			if (image.sprite != null)
				sb.Append(" sprite ").Append(image.sprite.name);
			if (image.fillAmount < 1f)
				sb.Append(" fill ").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			if (image.color != Color.white)
				sb.Append(" ").Append(image.color);
			if (image.alpha < 1f)
				sb.Append(" alpha ").Append(image.alpha.ToString("0.00", CultureInfo.InvariantCulture));
		}
		Button button = go.GetComponent<Button>();
		if (button != null && button.enabled)
			sb.Append(" [button").Append(button.interactable ? "]" : ", not interactable]");
		Slider slider = go.GetComponent<Slider>();
		if (slider != null)
			sb.Append(" slider ").Append(slider.value.ToString("0.00", CultureInfo.InvariantCulture));
		// && binds tighter than ||, so the position is printed for tagged root objects and for any
		// object tagged Player or Enemy.
		if (go.tag != "Untagged" && go.transform.parent == null || go.CompareTag("Player") || go.CompareTag("Enemy"))
			sb.Append(" at ").Append(go.transform.position);
		return sb.ToString();
	}

	static string Path(Transform t)
	{
		// Builds the path recursively from the root, e.g. "Canvas/Panel/Play".
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
