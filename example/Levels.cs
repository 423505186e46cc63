// The three levels that the scripts load, built in code with the objects their scripts need and the
// values the Inspector would hold, in place of Unity's scene files. Art is a blank placeholder.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	// The open screen's sizer: its public methods are the screen's buttons.
	public static MonoBehaviour sizer;

	/// <summary>
	/// The three Targets at (-3, 0), (3, 0) and (0, 3) have no drawn component, so ScreenText
	/// leaves them out; they only give the spawners points to aim at.
	/// </summary>
	public static void Menu()
	{
		MainCamera();
		GameObject canvas = Make("Canvas");
		MenuSizer menu = canvas.AddComponent<MenuSizer>();
		menu.boxes = Boxes(canvas.transform, "Exit Panel", "Credits Panel", "Play Panel", "Logo", "credits", "exit", "play");
		sizer = menu;
		Make("Menu Spawners").AddComponent<MenuSpawners>();
		Spawners(new[] { Make("Target", -3, 0), Make("Target", 3, 0), Make("Target", 0, 3) });
	}

	public static void Credits()
	{
		MainCamera();
		GameObject canvas = Make("Canvas");
		CreditsSizer credits = canvas.AddComponent<CreditsSizer>();
		credits.boxes = Boxes(canvas.transform, "Logo", "backToMenu", "play", "Picture", "Credits Text", "Thanks Text");
		sizer = credits;
	}

	public static void Test()
	{
		GameObject camera = MainCamera();
		camera.AddComponent<Confusion>();
		// As a child of the camera, the background is active in the hierarchy only while the
		// camera is; its position stays the world one, since parenting never moves it here.
		GameObject background = Make("Background", parent: camera.transform);
		background.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0);
		background.AddComponent<CounterConfuse>();

		GameObject manager = Make("Manager");
		// The tests find this object by its tag, and only while it is active.
		manager.tag = "Manager";
		Beats beats = manager.AddComponent<Beats>();
		Goals goals = manager.AddComponent<Goals>();
		FancyAnimation animation = manager.AddComponent<FancyAnimation>();
		Make("Particles", parent: manager.transform).AddComponent<ParticleSystem>();
		// A 120 s song: the tests expect the end screen shortly after this length.
		Make("Song", parent: manager.transform).AddComponent<AudioSource>().length = 120;
		goals.goals = Enumerable.Range(0, 8).Select(i =>
		{
			// Goal i sits 4 units from the origin at i × 45°: Goal 0 at (4, 0), Goal 1 near (2.83,
			// 2.83), Goal 2 at (0, 4), Goal 4 at (-4, 0).
			GameObject goal = Make("Goal " + i, 4 * (float)Math.Cos(i * Math.PI / 4), 4 * (float)Math.Sin(i * Math.PI / 4));
			goal.layer = 9;
			goal.AddComponent<SpriteRenderer>();
			// Goals have no Rigidbody2D, so they get trigger messages only from overlapping bodies
			// such as the symbols, never from each other.
			goal.AddComponent<Collider2D>();
			goal.AddComponent<Active>();
			return goal;
		}).ToArray();
		// The same goals in the same order, so beats.goals[i] is the Active of goals.goals[i].
		beats.goals = goals.goals.Select(g => g.GetComponent<Active>()).ToArray();
		goals.blue = new Color(0, 0.4f, 1);
		goals.orange = new Color(1, 0.5f, 0);

		beats.symbol = Prefab("Symbol");
		// Values set on the prefab's components reach every copy, because Instantiate clones each
		// component but the Transform, so each Symbol copy keeps F and J.
		Symbol symbol = beats.symbol.AddComponent<Symbol>();
		symbol.blueButton = KeyCode.F;
		symbol.orangeButton = KeyCode.J;
		Body(beats.symbol);
		animation.flavorText = Prefab("Flavour Text");
		animation.flavorText.AddComponent<TextMesh>();
		animation.particleTrail = Prefab("Particle Trail");
		animation.particleTrail.AddComponent<ParticleSystem>();
		// Each trail copy gets this lifetime through the same cloning.
		animation.particleTrail.AddComponent<Deleter>().lifetime = 0.5f;
		Spawners(goals.goals);

		GameObject canvas = Make("Canvas");
		GameSizer game = canvas.AddComponent<GameSizer>();
		game.pauseScreen = Make("Pause Screen", parent: canvas.transform);
		game.endScreen = Make("End Screen", parent: canvas.transform);
		game.boxes = Boxes(canvas.transform, "Top Bar", "pause", "Score", "unPause", "Fade", "backToMenu", "backToMenu");
		// Boxes 3 (unPause) and 5 (backToMenu) move under the pause screen, and box 6 (the second
		// backToMenu) under the end screen, so each is shown only while its screen is active;
		// these indexes depend on the order of the names above.
		game.boxes[3].transform.parent = game.boxes[5].transform.parent = game.pauseScreen.transform;
		game.boxes[6].transform.parent = game.endScreen.transform;
		game.endText = Boxes(game.endScreen.transform, "End Text")[0].gameObject.AddComponent<Text>();
		// The score display is the Text on box 2, the Score box.
		canvas.AddComponent<Scoring>().display = game.boxes[2].gameObject.AddComponent<Text>();
		sizer = game;
	}

	private static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		// The parent is set after the position and doesn't move it, as positions are kept as world
		// ones.
		made.transform.parent = parent;
		return made;
	}

	// A prefab is not part of the level: only its copies are.
	private static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// Out of Application.objects, the prefab never gets Start, Update or trigger messages and
		// is never printed, yet Instantiate can still copy it.
		Application.objects.Remove(prefab);
		return prefab;
	}

	/// <summary>
	/// Gives a moving object a body, a sprite and a circle collider of radius 0.5, which the
	/// physics needs to move it and to send trigger messages.
	/// </summary>
	private static void Body(GameObject moving)
	{
		moving.AddComponent<Rigidbody2D>();
		moving.AddComponent<SpriteRenderer>();
		moving.AddComponent<Collider2D>();
	}

	private static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		// Camera.main looks up this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	private static RectTransform[] Boxes(Transform parent, params string[] names)
	{
		// One child per name, in the names' order; a repeated name gives a separate object.
		return names.Select(name => Make(name, parent: parent).AddComponent<RectTransform>()).ToArray();
	}

	// Spawners below the view, firing fake symbols at the targets.
	private static void Spawners(GameObject[] targets)
	{
		// One fake prefab per call, shared by the three spawners.
		GameObject fake = Prefab("Fake Symbol");
		fake.AddComponent<FakeSymbol>();
		Body(fake);
		// The spawners stand at (-8, -6), (0, -6) and (8, -6), share the prefab and the targets
		// array, and each gets a delay of 2.
		foreach (float x in new[] { -8f, 0f, 8f })
		{
			Spawner spawner = Make("Spawner", x, -6).AddComponent<Spawner>();
			spawner.symbol = fake;
			spawner.targets = targets;
			spawner.delay = 2;
		}
	}
}
