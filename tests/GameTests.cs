/*
 * These tests drive the game only through Example's command strings ("click", "wait", "set",
 * "hit", "key"). They then check the text from Host.Show, component fields, PlayerPrefs, the
 * captured console output and the Social lists. Every test gets its own instance, so each gets a
 * fresh log writer and a fresh prefs path before Start builds the scene. Start can be called again
 * inside a test to act as a relaunch: statics are cleared but the prefs file stays. That is how
 * the saved high score, death count and mute state are checked. Dispose removes the prefs file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Each test starts the game as a player does: the example's scene, a temporary PlayerPrefs file,
// and the scripts' statics as a new start finds them. It is then driven by the player's commands.
public class GameTests : IDisposable {
	/// <summary>
	/// Collects everything the game writes to the console. Tests search it for sound, music,
	/// ExternalEval and board messages, and can look at only the text written after a given length,
	/// as the music test does.
	/// </summary>
	StringWriter log = new StringWriter ();
	/// <summary>
	/// GetTempFileName creates the file. The constructor deletes it at once, so the first start
	/// finds no saved values while the path stays unique to this test.
	/// </summary>
	string prefs = Path.GetTempFileName ();

	public GameTests () {
		// This is set before Start, so messages from the very first frame reach log; the posting
		// test expects an ExternalEval line before any command.
		Console.SetOut (log);
		File.Delete (prefs);
		PlayerPrefs.path = prefs;
		Start ();
	}

	public void Dispose () {
		File.Delete (prefs);
	}

	/// <summary>
	/// Clears every static field of the game's assembly to its default: zero or false for value
	/// types, null for references. The type initializer runs only once, so a field given a value in
	/// its declaration also ends at the default, not at that value.
	/// </summary>
	static void Start (bool spin = false) {
		foreach (Type type in typeof (PlayerBehaviour).Assembly.GetTypes ()) {
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				// Const fields are skipped because they cannot be set, and readonly fields keep
				// what their initializer gave them.
				if (!field.IsLiteral && !field.IsInitOnly) {
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
				}
			}
		}
		// spin picks the car scene used only by the arrow test; every other test starts in the
		// game scene.
		if (spin) {
			Example.SpinScene ();
		} else {
			Example.GameScene ();
		}
		// Runs one frame so the scene's first update has happened; the title test reads labels
		// without any wait.
		Host.Frame ();
	}

	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Example.Command (command);
		}
	}

	/// <summary>
	/// Looks the object up by name on every call, so it finds whatever carries that name at that
	/// moment.
	/// </summary>
	static T Get<T> (string name) where T : Component {
		return Host.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Re-rendered on each read, so an assertion always sees the text after the last command.
	/// </summary>
	static string Shown { get { return Host.Show (); } }

	/// <summary>
	/// The single wait after setting kill is what lets the game-over handling run before the caller
	/// checks its results.
	/// </summary>
	static void GameOver () {
		Do ("set Player.kill true", "wait 1");
	}

	[Fact]
	public void TitleScreenShowsBeforeARunAndGoesInIt () {
		foreach (string label in new[] { "Title: ", "Tutorial: click to play", "DeathCount: you failed 0 times", "Login: login" }) {
			Assert.Contains (label, Shown);
		}
		Do ("click Tutorial", "wait 10");
		// Ten waits after the click, the title must have a y between 0.95 and 2; the labels are
		// only required to be gone after 110 more.
		Assert.InRange (Host.Find ("Title").transform.position.y, 0.95f, 2);
		Do ("wait 110");
		Assert.DoesNotContain ("Title: ", Shown);
		Assert.DoesNotContain ("Tutorial: ", Shown);
		Assert.DoesNotContain ("DeathCount: ", Shown);
	}

	[Fact]
	public void PromptSaysTouchOnAndroid () {
		Application.platform = RuntimePlatform.Android;
		Do ("wait 1");
		Assert.Contains ("Tutorial: touch here to play", Shown);
	}

	[Fact]
	public void ClickOnThePromptStartsARun () {
		// The mute button sits at y 3 on the title screen and must move to 4.2 once a run starts.
		Assert.Equal (3, Host.Find ("MuteButton").transform.position.y);
		Assert.DoesNotContain ("RunOnly", Shown);
		Do ("click Tutorial");
		Assert.True (Host.Find ("RockSpawner").activeSelf);
		Assert.True (Host.Find ("LifeSpawner").activeSelf);
		Assert.False (Host.Find ("Leaderboard").activeSelf);
		Assert.Equal (4.2f, Host.Find ("MuteButton").transform.position.y);
		Assert.Contains ("Score: Score: 0", Shown);
		Assert.Contains ("RunOnly: at", Shown);
	}

	[Fact]
	public void ClickInARunJumpsFromTheGroundOnly () {
		Rigidbody2D body = Get<Rigidbody2D> ("Player");
		Do ("click Tutorial");
		// The first click only starts the run, so y velocity stays 0. The second jumps to 10. With
		// velocity set to 5, the body counts as airborne, so the third click leaves it at 5.
		Assert.Equal (0, body.velocity.y);
		Do ("click Tutorial");
		Assert.Equal (10, body.velocity.y);
		body.velocity = new Vector2 (0, 5);
		Do ("click Tutorial");
		Assert.Equal (5, body.velocity.y);
	}

	[Fact]
	public void RocksSpawnMoveAndScoreWhenTheyPass () {
		Do ("click Tutorial", "wait 1");
		Assert.Equal (5, Get<ObstacleSpawner> ("RockSpawner").rock.Count);
		GameObject rock = Host.Find ("Rock(Clone)");
		Vector3 at = rock.transform.position;
		Assert.Equal (-2, at.y);
		Assert.InRange (at.x, 11.8f, 12);
		Do ("wait 60");
		// Over 60 waits the rock must move 8 units left, compared to two decimal places.
		Assert.Equal (at.x - 8, rock.transform.position.x, 2);
		Do ("wait 120");
		Assert.True (ScoreController.Score > 0);
		Assert.Contains ("Score: Score: " + ScoreController.Score, Shown);
	}

	[Theory]
	[InlineData (0, 5, 0.9f)]
	[InlineData (1, 2, 0.4f)]
	[InlineData (2, 3, 0.3f)]
	[InlineData (6, 4, 0.2f)]
	[InlineData (10, 5, 0.2f)]
	public void RockPoolAndRateFollowTheScore (int score, int rocks, float rate) {
		// The score is set after the click, and the single wait is what the assertions rely on to
		// see the new pool size and rate.
		Do ("click Tutorial");
		ScoreController.Score = score;
		Do ("wait 1");
		ObstacleSpawner spawner = Get<ObstacleSpawner> ("RockSpawner");
		Assert.Equal (rocks, spawner.maxRocks);
		Assert.Equal (rate, spawner.rateSpawn);
	}

	[Fact]
	public void SpeedRisesEveryDiftimeUpToTheMaxAndResetsAtGameOver () {
		Do ("click Tutorial", "wait 601");
		// After 601 waits the rate is 1.25. It is capped at 2 however long the run goes, and game
		// over puts it back to 1.
		Assert.Equal (1.25f, PlayerBehaviour.SpeedRate);
		Do ("wait 3000");
		Assert.Equal (2f, PlayerBehaviour.SpeedRate);
		GameOver ();
		Assert.Equal (1f, PlayerBehaviour.SpeedRate);
	}

	[Fact]
	public void LifeItemWaitsForThePushedPlayerAndLiftsItWithPoints () {
		Do ("click Tutorial", "wait 60");
		GameObject life = Host.Find ("Life(Clone)");
		Assert.Equal (12, life.transform.position.x);
		Transform player = Host.Find ("Player").transform;
		// The player is placed at (-3, -2). The life item stays at x 12 before that and must have
		// moved left after it.
		player.position = new Vector3 (-3, -2, 0);
		Do ("wait 60");
		Assert.True (life.transform.position.x < 12);
		int score = ScoreController.Score;
		Do ("hit Life(Clone)");
		// Touching the item sets the player to (-2, 1), the rate to 1.25, hides the item and adds
		// exactly 10 points.
		Assert.Equal (new Vector3 (-2, 1, 0), player.position);
		Assert.Equal (1.25f, PlayerBehaviour.SpeedRate);
		Assert.False (life.activeSelf);
		Assert.Equal (score + 10, ScoreController.Score);
	}

	[Fact]
	public void GameOverStopsTheRunAndShowsItsScreen () {
		Do ("click Tutorial", "wait 30");
		GameOver ();
		Assert.False (Host.Find ("RockSpawner").activeSelf);
		Assert.False (Host.Find ("LifeSpawner").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("deathcount"));
		Assert.Equal (new Vector3 (-13, -2, 0), Host.Find ("Player").transform.position);
		foreach (string label in new[] { "GameOverScore: Score: 0 // High Score: 0", "HighScore: High Score: 0", "GameOver: Really?",
				"Credits: Credits:", "PlayAgain: play again", "Leaderboard: leaderboard", "Achievements: achievements", "Login: login" }) {
			Assert.Contains (label, Shown);
		}
	}

	[Fact]
	public void GameOverSoundPlaysOnce () {
		Do ("click Tutorial", "set Player.kill true", "wait 60");
		// Splitting on the phrase gives one more piece than there are matches, so 2 means it was
		// logged exactly once, although kill stays set for 60 waits.
		Assert.Equal (2, log.ToString ().Split ("SoundController plays sound_over once").Length);
	}

	[Fact]
	public void BetterScoreIsSavedShownAsNewAndKept () {
		Do ("click Tutorial", "wait 200");
		GameOver ();
		int score = ScoreController.Score;
		Assert.Contains ("HighScore: New High Score: " + score, Shown);
		Assert.Equal (Color.yellow, Get<GUIText> ("HighScore").font.material.color);
		Assert.Contains ("GameOver: New record!", Shown);
		// Relaunching keeps the prefs file. The second run scores no better, so the old score
		// appears without the "New" wording.
		Start ();
		Do ("click Tutorial");
		GameOver ();
		Assert.Contains ("HighScore: High Score: " + score, Shown);
	}

	[Fact]
	public void OrdinaryScoreGetsAPhraseAtRandom () {
		// Presetting 100 means this run is expected to fall short of the record, so one of the
		// ordinary phrases must show.
		PlayerPrefs.SetInt ("HighScore", 100);
		Do ("click Tutorial", "wait 200");
		GameOver ();
		Assert.Contains (Get<GUIText> ("GameOver").text, new[] { "Ouch!", "So close!", "Watch out for the rocks!", "Almost there!", "Keep running!" });
	}

	[Fact]
	public void FailureCountIsKeptAndWorded () {
		Do ("click Tutorial");
		GameOver ();
		Start ();
		// The trailing newline makes sure the singular "time" is shown, not the start of "times".
		Assert.Contains ("DeathCount: you failed 1 time\n", Shown);
		Do ("click Tutorial");
		GameOver ();
		Start ();
		Assert.Contains ("DeathCount: you failed 2 times", Shown);
	}

	[Fact]
	public void PlayAgainClearsTheRunAndChangesTheScenery () {
		Do ("click Tutorial", "wait 100");
		GameOver ();
		ObstacleSpawner rocks = Get<ObstacleSpawner> ("RockSpawner");
		Assert.Contains (rocks.rock, r => r.activeSelf && r.transform.position.x < 11);
		Do ("click PlayAgain");
		Assert.DoesNotContain (rocks.rock, r => r.activeSelf && r.transform.position.x < 11);
		Assert.Equal (0, ScoreController.Score);
		Assert.Equal (new Vector3 (-2, -2, 0), Host.Find ("Player").transform.position);
		Assert.DoesNotContain ("GameOver:", Shown);
		PlayerBehaviour player = Get<PlayerBehaviour> ("Player");
		float light = Get<Light> ("Sun").intensity;
		// The light intensity and camera colour must match one of the three scenery pairs
		// together. The lens flare is active for every pair except the 0.13 one.
		Assert.Contains ((light, Get<Camera> ("Main Camera").backgroundColor),
			new[] { (0.16f, player.cameradia), (0.13f, player.cameranoite), (0.15f, player.camerapordosol) });
		Assert.Equal (light != 0.13f, Host.Find ("LensFlare").activeSelf);
	}

	[Fact]
	public void SkinIsNeverTheSameTwiceRunning () {
		Animator mesh = Get<Animator> ("Mesh");
		Do ("click Tutorial");
		// Over 20 runs, each game over must leave a skin different from the one just used.
		for (int run = 0; run < 20; run++) {
			RuntimeAnimatorController skin = mesh.runtimeAnimatorController;
			Assert.NotNull (skin);
			GameOver ();
			Assert.NotEqual (skin, mesh.runtimeAnimatorController);
			Do ("click PlayAgain");
		}
	}

	[Fact]
	public void MuteTogglesAndIsRestoredAtTheNextStart () {
		Do ("click MuteButton");
		Assert.True (AudioListener.pause);
		Assert.Equal (0, PlayerPrefs.GetInt ("muted"));
		Assert.Contains ("MuteButton: animator mutebool", Shown);
		// After the relaunch, the pause state is restored from prefs even though the statics were
		// cleared.
		Start ();
		Assert.True (AudioListener.pause);
		Do ("click MuteButton");
		Assert.False (AudioListener.pause);
		Assert.DoesNotContain ("mutebool", Shown);
	}

	[Fact]
	public void RunMusicPlaysInARunWithoutRepeatingAndMenuMusicOutside () {
		AudioSource music = Get<AudioSource> ("Music");
		AudioSource menu = Get<AudioSource> ("MenuMusic");
		Assert.False (music.isPlaying);
		Assert.True (menu.isPlaying);
		Do ("click Tutorial", "wait 120");
		Assert.True (music.isPlaying);
		Assert.Equal (1, music.pitch);
		Assert.False (menu.isPlaying);
		for (int run = 0; run < 8; run++) {
			AudioClip last = music.clip;
			// heard marks the log length, so the Substring below counts only menu-music starts
			// from this game over, which must be exactly one.
			int heard = log.ToString ().Length;
			Do ("set Player.kill true", "wait 120");
			Assert.False (music.isPlaying);
			Assert.True (menu.isPlaying);
			Assert.Equal (2, log.ToString ().Substring (heard).Split ("MenuMusic plays menu").Length);
			Do ("click PlayAgain", "wait 30");
			Assert.True (music.isPlaying);
			// Eight restarts in a row each pick a clip different from the one before.
			Assert.NotEqual (last, music.clip);
		}
		Do ("click MuteButton");
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void LoginSignsInAndOut () {
		Do ("click Login");
		Assert.Contains ("Login: logout", Shown);
		Do ("click Login");
		Assert.Contains ("Login: login", Shown);
	}

	[Fact]
	public void GameOverPostsScoresAndAchievementsOncePerRun () {
		// Already logged by the first frame, before any login.
		Assert.Contains ("ExternalEval ", log.ToString ());
		Do ("click Login", "click Tutorial", "set Player.kill true", "wait 60");
		Assert.Equal (new[] { "YOUR_RLY_ACHIEVEMENT_ID 100" }, Social.achievements);
		Assert.Equal (new[] { "board.highscore 0", "board.deaths 1" }, Social.scores);
		Assert.Contains ("(1 - Score, 0)", log.ToString ());
		Assert.Contains ("(2 - Deaths, 1)", log.ToString ());
	}

	[Theory]
	[InlineData (9, "")]
	[InlineData (10, "GETTING_STARTED")]
	[InlineData (50, "GETTING_STARTED PRO")]
	[InlineData (100, "GETTING_STARTED PRO WOW")]
	[InlineData (500, "GETTING_STARTED PRO WOW HILLS")]
	public void AchievementsFollowTheScore (int score, string reached) {
		Do ("click Login", "click Tutorial");
		ScoreController.Score = score;
		GameOver ();
		// Each achievement id is trimmed to its middle word and the words are joined. The rows put
		// the thresholds at 10, 50, 100 and 500, and 9 posts none.
		Assert.Equal (reached, string.Join (" ", Social.achievements.Select (a => a.Replace ("YOUR_", "").Replace ("_ACHIEVEMENT_ID 100", ""))));
	}

	[Fact]
	public void BoardButtonsAskForLoginThenShowTheBoards () {
		Do ("click Tutorial");
		GameOver ();
		Do ("click Leaderboard");
		Assert.Contains ("Leaderboard: leaderboards (need login)", Shown);
		Assert.Contains ("Achievements: achievements (need login)", Shown);
		Do ("click Login", "click Leaderboard", "click Achievements");
		Assert.Contains ("Leaderboards: ", log.ToString ());
		Assert.Contains ("Achievements: ", log.ToString ());
		Do ("click PlayAgain");
		GameOver ();
		// The newline rules out "leaderboards (need login)", so once logged in, the button must
		// read just "leaderboard".
		Assert.Contains ("Leaderboard: leaderboard\n", Shown);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting () {
		Do ("key escape");
		Assert.Contains ("Are you sure you want to exit the game?", Shown);
		// While the exit question shows, the game is frozen; answering No restores time scale 1.
		Assert.Equal (0, Time.timeScale);
		Do ("click No");
		Assert.DoesNotContain ("Are you sure", Shown);
		Assert.Equal (1, Time.timeScale);
		Do ("key escape", "click Yes");
		// Yes sets Host.quit rather than ending the test process.
		Assert.True (Host.quit);
	}

	[Fact]
	public void StoreButtonOpensTheStorePage () {
		Do ("click PlayStore");
		Assert.Contains ("ExternalEval window.open(", log.ToString ());
	}

	[Fact]
	public void CloudsSpawnDriftAndGo () {
		Do ("wait 200");
		GameObject cloud = Host.Find ("Cloud(Clone)");
		Assert.True (cloud.activeSelf);
		Vector3 at = cloud.transform.position;
		Assert.InRange (at.y, 2, 4);
		float speed = cloud.GetComponent<CloudBehaviour> ().speed;
		Assert.InRange (speed, -2, -1);
		Do ("wait 60");
		Assert.Equal (at.x + speed, cloud.transform.position.x, 2);
		// Placed just right of x -12, the cloud is inactive after one wait.
		cloud.transform.position = new Vector3 (-11.99f, 3, 5);
		Do ("wait 1");
		Assert.False (cloud.activeSelf);
	}

	[Fact]
	public void BackgroundScrollsUnlessPaused () {
		Material material = Get<Renderer> ("Background").material;
		float offset = material.mainTextureOffset.x;
		Do ("wait 10");
		Assert.True (material.mainTextureOffset.x > offset);
		Do ("set Player.pause true");
		offset = material.mainTextureOffset.x;
		Do ("wait 10");
		Assert.Equal (offset, material.mainTextureOffset.x);
	}

	[Fact]
	public void VignetteCoversTheScreen () {
		Assert.Contains ("GUI texture \"vignette\" (0, 0, 1280, 720)", Shown);
	}

	[Fact]
	public void EditorSwitchesWorkInTheEditorOnly () {
		Do ("click Tutorial");
		// Outside the editor the kill switch leaves lifeLoss false; inside it sets it true. The
		// pause switch toggles time scale 0 and 1, and resetHighScore zeroes the saved value.
		Application.isEditor = false;
		GameOver ();
		Assert.False (PlayerBehaviour.lifeLoss);
		Application.isEditor = true;
		GameOver ();
		Assert.True (PlayerBehaviour.lifeLoss);
		Do ("set Player.pause true");
		Assert.Equal (0, Time.timeScale);
		Do ("set Player.pause true");
		Assert.Equal (1, Time.timeScale);
		PlayerPrefs.SetInt ("HighScore", 7);
		Do ("set Player.resetHighScore true");
		Assert.Equal (0, PlayerPrefs.GetInt ("HighScore"));
	}

	[Fact]
	public void ArrowsSpinTheCarOnlyWhileTheControllerIsEnabled () {
		Start (spin: true);
		Rigidbody car = Get<Rigidbody> ("Car");
		Do ("click LeftArrow");
		// The left arrow sets y angular velocity to 300 and the right arrow brings it back to 0.
		// Once the Controller object is inactive, the left arrow no longer changes it.
		Assert.Equal (300, car.angularVelocity.y);
		Do ("click RightArrow");
		Assert.Equal (0, car.angularVelocity.y);
		Host.Find ("Controller").SetActive (false);
		Do ("click LeftArrow");
		Assert.Equal (0, car.angularVelocity.y);
	}
}
