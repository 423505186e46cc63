// Each test starts from the levels as the example builds them and plays as a player does, through the
// host's commands: seconds to run, keys and button clicks. One class, so that they run one at a time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// One frame: 0.0167 × 60 = 1.002, which Command rounds to a single frame of 1/60 s.
	/// </summary>
	private const string Frame = "0.0167";

	/// <summary>
	/// xUnit builds a new instance for each test, so each starts from a freshly loaded Menu with
	/// the previous objects and coroutines cleared.
	/// </summary>
	public GameTests()
	{
		Program.Start();
	}

	/// <summary>
	/// Looked up anew on each use, as a level load replaces every object; null outside the Test
	/// level.
	/// </summary>
	private static GameObject Manager => GameObject.FindGameObjectWithTag("Manager");

	/// <summary>
	/// A line the host doesn't take as a command fails the test, with that line as the message.
	/// </summary>
	private static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Assert.True(Program.Command(line), line);
		}
	}

	/// <summary>
	/// Instantiate appends "(Clone)" to the prefab's name, so copies are found as "Symbol(Clone)"
	/// and the like.
	/// </summary>
	private static GameObject[] Named(string name) => Application.objects.Where(o => o.name == name).ToArray();

	private static Color ColourOf(GameObject shown) => shown.GetComponent<SpriteRenderer>().color;

	// Plays until a symbol turns green in the goal of that colour.
	private static GameObject InGoal(Color colour)
	{
		// 6000 frames of 1/60 s give up after 100 s of play.
		for (int frame = 0; frame < 6000; frame++)
		{
			Run(Frame);
			// Single throws unless exactly one goal has that colour; the goal is looked up again
			// each frame as the colours move.
			GameObject goal = Manager.GetComponent<Goals>().goals.Single(g => ColourOf(g).Equals(colour));
			// A green symbol within 1 unit of that goal's centre counts as in the goal.
			GameObject symbol = Named("Symbol(Clone)").FirstOrDefault(s => ColourOf(s).Equals(Color.green) && Vector2.Distance(s.transform.position, goal.transform.position) < 1);
			if (symbol != null)
			{
				return symbol;
			}
		}
		throw new Exception("no symbol reached the goal");
	}

	[Fact]
	public void TheMenuIsLaidOutAndItsSpawnersFireFakeSymbolsThatGoAfterTheirLifetime()
	{
		Run("4");
		// Each printed line holds a name, the world position and then the parts; the play box's
		// size and position come from the menu's sizer for the 800 × 600 screen that Start sets.
		Assert.Contains("play (0, 0) box (133.33, 60) at (0, 30)", Program.ScreenText());
		GameObject fake = Named("Fake Symbol(Clone)").First();
		Vector3 was = fake.transform.position;
		Run("1");
		Assert.NotEqual(was, fake.transform.position);
		Run("5");
		// Destroyed objects leave Application.objects at the end of their frame, so this copy is
		// gone within 6 s of being found.
		Assert.DoesNotContain(fake, Application.objects);
	}

	[Fact]
	public void TheMenuButtonsPlayShowTheCreditsAndExit()
	{
		// unPause is not a public method declared on the menu's sizer, so Command returns false.
		Assert.False(Program.Command("unPause"));
		Run("play");
		Assert.Equal("Test", Application.loadedLevelName);
		// Reloads the Menu, as play had loaded Test.
		Program.Start();
		Run("credits");
		Assert.Equal("Credits", Application.loadedLevelName);
		Program.Start();
		Run("exit");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TheCreditsAreLaidOutAndGoBackToTheMenuOrPlay()
	{
		Run("credits", "1");
		Assert.Contains("play (0, 0) box (133.33, 60) at (25, 30)", Program.ScreenText());
		Run("backToMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("credits", "play");
		Assert.Equal("Test", Application.loadedLevelName);
	}

	[Fact]
	public void TheBeatClockEmitsParticlesSendsSymbolsAtGoalsThenDoublesAndStartsTheSpawners()
	{
		// 7.75 s is 465 frames; the next half second holds one more measure.
		Run("play", "7.75");
		Beats beats = Manager.GetComponent<Beats>();
		ParticleSystem particles = Manager.transform.GetComponentInChildren<ParticleSystem>();
		(int measures, int emitted) = (beats.measures, particles.particleCount);
		Assert.Empty(Named("Symbol(Clone)"));
		Run("0.5");
		Assert.Equal(measures + 1, beats.measures);
		// One measure emits between 25 and 149 particles into the Particles child.
		Assert.InRange(particles.particleCount, emitted + 25, emitted + 149);
		Run("0.75");
		GameObject first = Named("Symbol(Clone)").First();
		// 0.75 s later, the first symbol is within 0.2 of some goal.
		Assert.Contains(beats.goals, g => Vector2.Distance(g.transform.position, first.transform.position) < 0.2f);
		Run("22.75");
		// No fake symbols at 31.75 s of play, some by 35.75 s.
		Assert.Empty(Named("Fake Symbol(Clone)"));
		Run("4");
		Assert.NotEmpty(Named("Fake Symbol(Clone)"));
		Run("78.25");
		GameObject[] symbols = Named("Symbol(Clone)");
		Func<GameObject, float> outwards = s => Vector2.Distance(s.transform.position, new Vector2());
		// Two symbols at the same distance from the centre, within 0.01, but with different
		// velocities.
		Assert.Contains(symbols, a => symbols.Any(b => b != a && Math.Abs(outwards(a) - outwards(b)) < 0.01f && !a.GetComponent<Rigidbody2D>().velocity.Equals(b.GetComponent<Rigidbody2D>().velocity)));
	}

	[Fact]
	public void TheGoalsColoursMoveEveryEightMeasuresFrom48WithTrailsThatGo()
	{
		Run("play", "23.75");
		Goals goals = Manager.GetComponent<Goals>();
		// The tuples compare the Color structs field by field, exactly.
		Assert.Equal((goals.blue, goals.orange), (ColourOf(goals.goals[0]), ColourOf(goals.goals[4])));
		Run("0.5");
		GameObject[] trails = Named("Particle Trail(Clone)");
		Assert.Equal(2, trails.Length);
		for (int i = 0; i < 2; i++)
		{
			Color colour = i == 0 ? goals.blue : goals.orange;
			// The blue trail comes first and the orange second.
			Assert.Equal(colour, trails[i].GetComponent<ParticleSystem>().startColor);
			// Each trail sits on the single goal of its own colour.
			Assert.Equal(colour, ColourOf(goals.goals.Single(g => Vector2.Distance(g.transform.position, trails[i].transform.position) < 0.01f)));
		}
		// The other six goals are white.
		Assert.Equal(6, goals.goals.Count(g => ColourOf(g).Equals(Color.white)));
		Run("2");
		// The trails are gone within 2 s, and two new ones appear 2 s after that.
		Assert.Empty(Named("Particle Trail(Clone)"));
		Run("2");
		Assert.Equal(2, Named("Particle Trail(Clone)").Length);
	}

	[Fact]
	public void HittingASymbolInTheBlueOrOrangeGoalWithItsKeyAloneScoresByTiming()
	{
		Run("play");
		Goals goals = Manager.GetComponent<Goals>();
		AudioSource song = Manager.transform.GetComponentInChildren<AudioSource>();
		foreach (var (colour, key) in new[] { (goals.blue, "F"), (goals.orange, "J") })
		{
			int before = Scoring.score;
			GameObject symbol = InGoal(colour);
			// The key is down only in the frame that follows, as the keys are cleared at the end
			// of each frame.
			Run(key, Frame);
			// Points fall as the song moves past each half second: at song.time 10.125 s, 2 ×
			// 10.125 = 20.25, whose fraction 0.25 gives 100 × 0.75 = 75.
			int points = (int)(100 * (1 - (2 * song.time - Mathf.Floor(2 * song.time))));
			TextMesh text = Named("Flavour Text(Clone)").Last().GetComponent<TextMesh>();
			Assert.Equal((before + points, "+" + points, Color.green, Color.red), (Scoring.score, text.text, text.color, ColourOf(symbol)));
		}
		Run(Frame);
		// The next frame brings the score text up to date.
		Assert.Equal("Score: " + Scoring.score, Named("Score")[0].GetComponent<Text>().text);
	}

	[Fact]
	public void TheWrongKeyOrBothKeysGiveARedXAndNoPointsAndASymbolLeavingAGoalTurnsWhite()
	{
		Run("play");
		Color blue = Manager.GetComponent<Goals>().blue;
		foreach (string[] keys in new[] { new[] { "J" }, new[] { "F", "J" } })
		{
			GameObject symbol = InGoal(blue);
			// Both keys are pressed before the frame runs, so they are down together in it.
			Run(keys);
			Run(Frame);
			TextMesh text = Named("Flavour Text(Clone)").Last().GetComponent<TextMesh>();
			Assert.Equal(("X", Color.red, Color.red, 0), (text.text, text.color, ColourOf(symbol), Scoring.score));
		}
		GameObject left = InGoal(blue);
		// Half a second later the symbol has left the goal and turned white.
		Run("0.5");
		Assert.Equal(Color.white, ColourOf(left));
	}

	[Fact]
	public void TheStagesSpinWithCounterSpinPulseZoomAndWobbleAndASecondGameStartsWithoutThem()
	{
		Run("play", "59.75");
		Transform camera = Camera.main.transform;
		Transform background = Named("Background")[0].transform;
		Transform goal = Named("Goal 1")[0].transform;
		// At 59.75 s of play the camera is not yet rotated.
		Assert.Equal(Quaternion.identity, camera.localRotation);
		Run("0.5");
		Assert.NotEqual(Quaternion.identity, camera.localRotation);
		// The background turns opposite to the camera.
		Assert.Equal(-camera.localRotation.z, background.localRotation.z);
		Assert.Equal(1, goal.localScale.x);
		Run("16");
		Assert.InRange(goal.localScale.x, 4, 5);
		Assert.Equal(5, Camera.main.orthographicSize);
		Run("16");
		Assert.InRange(Camera.main.orthographicSize, 6.5f, 8.5f);
		// With both flags turned on by hand, spinIncrement moves off 1 within a second.
		Confusion.spin = Confusion.wobble = true;
		Run("1");
		Assert.NotEqual(1, camera.GetComponent<Confusion>().spinIncrement);
		Run("backToMenu", "play", "1");
		// LoadLevel clears no static fields, yet the new game starts with these flags off and the
		// camera's rotation and size reset.
		Assert.False(Confusion.spin || Confusion.zoom || Confusion.wobble || Active.pulse);
		Assert.Equal((Quaternion.identity, 5f), (Camera.main.transform.localRotation, Camera.main.orthographicSize));
	}

	[Fact]
	public void PauseStopsTheGameUnPauseGoesOnAndBackToMenuLeavesIt()
	{
		Run("play", "10", "pause");
		AudioSource song = Manager.transform.GetComponentInChildren<AudioSource>();
		GameObject symbol = Named("Symbol(Clone)")[0];
		(float time, Vector3 position) was = (song.time, symbol.transform.position);
		Run("2");
		// While paused, neither the song's time nor a symbol's position changes over 2 s.
		Assert.Equal(was, (song.time, symbol.transform.position));
		// The unPause box is printed only while the pause screen is active.
		Assert.Contains("unPause", Program.ScreenText());
		Run("unPause", "1");
		Assert.True(song.time > was.time && !symbol.transform.position.Equals(was.position));
		Assert.DoesNotContain("unPause", Program.ScreenText());
		Run("backToMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheSongStoppingEndsTheGameWithTheFinalScore()
	{
		// The end text appears between 123.5 and 124.5 s, after the 120 s song.
		Run("play", "123.5");
		Assert.DoesNotContain("Final Score", Program.ScreenText());
		Run("1");
		Assert.Contains("End Text (0, 0) text \"<b>Final Score: </b>" + Scoring.score + "\"", Program.ScreenText());

		// A song that stops a little after 120 s ends the game as well.
		Run("backToMenu", "play");
		// The new level has a single Song; at 120.5 s long it must still end the game by 125 s.
		Named("Song").Single().GetComponent<AudioSource>().length = 120.5f;
		Run("125");
		Assert.Contains("End Text (0, 0) text \"<b>Final Score: </b>" + Scoring.score + "\"", Program.ScreenText());
	}
}
