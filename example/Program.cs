// The game's start: a console host doing the Unity player's part. It loads the "Menu" level, then
// reads a line at a time: seconds to run, a key to press, or a button of the open screen to click,
// and prints the screen as text after each line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		// Ends when the game quits or the input runs out.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			if (!Command(line))
			{
				Console.WriteLine("\"" + line + "\" is not a command here");
			}
			// The screen is printed even after a line that is not a command.
			Console.Write(ScreenText());
		}
	}

	public static void Start()
	{
		Screen.width = 800;
		Screen.height = 600;
		// LoadLevel takes only these names. Any other throws KeyNotFoundException.
		Application.levels["Menu"] = Levels.Menu;
		Application.levels["Credits"] = Levels.Credits;
		Application.levels["Test"] = Levels.Test;
		Application.LoadLevel("Menu");
	}

	// Runs seconds in frames of 1/60 s, presses a key for the next frame, or clicks a button.
	public static bool Command(string line)
	{
		// Parsed with the invariant culture, so "0.5" reads the same everywhere. "1" runs 60
		// frames, "0.0167" runs round(1.002) = 1, and a negative value runs none.
		if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
			{
				Application.RunFrame(1 / 60f);
			}
			return true;
		}
		// Matches key names case-sensitively, so "F" presses a key and "f" does not. Numbers never
		// get here, as they parse as seconds.
		if (Enum.IsDefined(typeof(KeyCode), line))
		{
			Input.Press(Enum.Parse<KeyCode>(line));
			return true;
		}
		// DeclaredOnly keeps inherited public methods, such as StartCoroutine, from counting as
		// buttons. A method with parameters would throw on Invoke.
		MethodInfo button = Levels.sizer.GetType().GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		button?.Invoke(Levels.sizer, null);
		return button != null;
	}

	// The level's name, then a line for each active object that is drawn.
	public static string ScreenText()
	{
		StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
		foreach (GameObject shown in Application.objects.Where(o => o.activeInHierarchy))
		{
			string line = "";
			Camera camera = shown.GetComponent<Camera>();
			SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
			TextMesh mesh = shown.GetComponent<TextMesh>();
			Text text = shown.GetComponent<Text>();
			RectTransform box = shown.GetComponent<RectTransform>();
			ParticleSystem particles = shown.GetComponent<ParticleSystem>();
			// Object's bool conversion is false for null or destroyed, so a missing component adds
			// nothing.
			line += camera ? " size " + Number(camera.orthographicSize) : "";
			line += sprite ? " colour " + Colour(sprite.color) : "";
			line += mesh ? " text \"" + mesh.text + "\" colour " + Colour(mesh.color) : "";
			line += text ? " text \"" + text.text + "\"" : "";
			line += box ? " box " + Pair(box.sizeDelta.x, box.sizeDelta.y) + " at " + Pair(box.anchoredPosition.x, box.anchoredPosition.y) : "";
			line += particles ? " particles " + particles.particleCount + " colour " + Colour(particles.startColor) : "";
			// Objects with none of these components are not drawn.
			if (line == "")
			{
				continue;
			}
			Transform t = shown.transform;
			// Takes the turn about z only: 90° about z has z = w = 0.707, and 2·atan2 gives 90.
			double angle = 2 * Math.Atan2(t.localRotation.z, t.localRotation.w) * 180 / Math.PI;
			string rotation = Math.Abs(angle) > 0.01 ? " rotation " + Number((float)angle) : "";
			string scale = t.localScale.x != 1 || t.localScale.y != 1 ? " scale " + Pair(t.localScale.x, t.localScale.y) : "";
			screen.Append(shown.name + " " + Pair(t.position.x, t.position.y) + rotation + scale + line + "\n");
		}
		return screen.ToString();
	}

	/// <summary>
	/// At most two decimals: 133.333 gives "133.33" and 5 gives "5".
	/// </summary>
	private static string Number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

	private static string Pair(float x, float y) => "(" + Number(x) + ", " + Number(y) + ")";

	private static string Colour(Color c) => "(" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ")";
}
