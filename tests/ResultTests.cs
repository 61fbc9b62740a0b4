/*
 * Sets up a finished level through GameSettings messages, loads the result screen, and checks its
 * text, star toggles, unlocking and buttons. Game-over state 3 means completed, 1 means packages
 * dropped and 2 means time over. The last two tests load GamePlayScene to check how the camera
 * follows the car and what forces the anti-roll applies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
	/// <summary>
	/// Always uses performance 87 and 148 seconds remaining; output is cleared just before the
	/// load, so only what the result scene emits is recorded.
	/// </summary>
	static void GameOver(int state, int level, int unlocked, string record, int stars = 2)
	{
		Play.Start();
		GameObject settings = GameObject.Find("GameSettings");
		settings.SendMessage("SetGameOverState", state);
		settings.SendMessage("SetGameLevel", level);
		settings.SendMessage("SetGameLevelsUnlocked", unlocked);
		settings.SendMessage("SetThisLevelPerformance", 87);
		settings.SendMessage("SetThisLevelTimeRemaining", 148);
		settings.SendMessage("SetThisLevelStars", stars);
		SettingsGame.SetGameStarsValues(record);
		Engine.Output.Clear();
		Play.Load("GameOverScene");
	}

	[Fact]
	public void CompletedLevelShowsItsScoreAndUnlocksTheNext()
	{
		GameOver(3, 5, 5, "31200");
		string screen = Program.Show();
		// 148 seconds is shown as 02:28:00, that is, 2 minutes and 28 seconds.
		foreach (string text in new[] { "\"Completed\"", "\"87 / 100\"", "\"02:28:00\"", "style=btnNext" }) Assert.Contains(text, screen);
		// Two stars turn on the first two of the three toggles.
		Assert.Equal("True True False", string.Join(" ", Engine.DrawList.Where(d => d.kind == "Toggle").Select(d => d.value)));
		// Completing level 5 with 5 unlocked unlocks level 6 and appends a 0 digit to the record.
		Assert.Equal((6, "312000"), (SettingsGame.GetGameLevelsUnlocked(), SettingsGame.GetGameStarsValues()));
		Assert.Equal(new[] { "Ads: ShowBanner at top", "Ads: ShowInterstitialAd", "Sound: backgroundMusic" }, Engine.Output);
		Play.Do("click 1100 680");
		// Next loads level 6 and resets the game-over state to 0.
		Assert.Equal(("GamePlayScene", 6, 0), (Application.loadedLevelName, SettingsGame.GetGameLevel(), SettingsGame.GetGameOverState()));
	}

	[Fact]
	public void NoUnlockPastLevel30OrForAnUnlockedLevel()
	{
		// Level 30 is the top, so completing it unlocks nothing more.
		GameOver(3, 30, 30, new string('1', 30));
		Assert.Equal((30, 30), (SettingsGame.GetGameLevelsUnlocked(), SettingsGame.GetGameStarsValues().Length));
		// Completing level 5 while 9 are unlocked changes neither the count nor the record.
		GameOver(3, 5, 9, "000000000");
		Assert.Equal((9, 9), (SettingsGame.GetGameLevelsUnlocked(), SettingsGame.GetGameStarsValues().Length));
	}

	[Fact]
	public void FailedLevelOffersMenuAndReplayOnly()
	{
		GameOver(1, 5, 5, "00000", 0);
		Assert.Contains("\"Packages Dropped\"", Program.Show());
		Assert.DoesNotContain("btnNext", Program.Show());
		Assert.Equal(5, SettingsGame.GetGameLevelsUnlocked());
		Assert.Equal("False False False", string.Join(" ", Engine.DrawList.Where(d => d.kind == "Toggle").Select(d => d.value)));
		// Replay reloads the same level with the state reset.
		Play.Do("click 640 680");
		Assert.Equal(("GamePlayScene", 5, 0), (Application.loadedLevelName, SettingsGame.GetGameLevel(), SettingsGame.GetGameOverState()));
		GameOver(2, 5, 5, "00000");
		Assert.Contains("\"Time Over\"", Program.Show());
		Play.Do("click 100 690");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraFollowsTheCarInPlayFromBehindWithDampedHeight()
	{
		Play.Start();
		Play.Do("send GameSettings SetGameLevel 1");
		Play.Load("GamePlayScene");
		Transform camera = GameObject.Find("Main Camera").transform;
		// Starts the camera 20 units high to measure one frame of height damping.
		camera.position = new Vector3(500, 20, 90);
		Engine.Frame();
		Assert.Equal(new Vector3(500, 19.48f, 90), camera.position, new VectorComparer());
		Vector3 toCar = GameObject.Find("Car01").transform.position - camera.position;
		// The camera's forward vector must be the unit vector pointing at the car.
		Assert.Equal(toCar * (1 / toCar.magnitude), camera.rotation * Vector3.forward, new VectorComparer());

		Play.Do("send GameSettings SetGameLevel 26");
		Play.Load("GamePlayScene");
		Transform car = GameObject.Find("Car04").transform;
		camera = GameObject.Find("Main Camera").transform;
		// On level 26 the camera starts 10 units behind Car04's spawn point, along a heading of
		// 109 degrees.
		Assert.Equal(new Vector3(1313.83f, 0, 820.957f) - Quaternion.Euler(0, 109, 0) * Vector3.forward * 10, new Vector3(camera.position.x, 0, camera.position.z), new VectorComparer());
		float height = camera.position.y;
		Engine.Frame();
		// Each frame the height moves 4% of the way toward the car's height plus 11; for example,
		// from 20 toward a target 13 lower, 20 - 13 * 0.04 = 19.48, the value the first check
		// expects.
		Assert.Equal(height + (car.position.y + 11 - height) * 0.04f, camera.position.y, 3);
	}

	[Fact]
	public void AntiRollPushesTheWheelsApartByTheirTravel()
	{
		Play.Start();
		Play.Do("send GameSettings SetGameLevel 1");
		Play.Load("GamePlayScene");
		AntirollCar_Script antiroll = Play.Find<AntirollCar_Script>();
		Vector3 left = antiroll.WheelL.transform.position, right = antiroll.WheelR.transform.position;
		antiroll.WheelL.groundHit = new WheelHit { point = left - new Vector3(0, 0.55f, 0) };
		// The two wheels sit at different depths, 0.55 and 0.58 above their contact points, so the
		// anti-roll has a difference in travel to act on.
		antiroll.WheelR.groundHit = new WheelHit { point = right - new Vector3(0, 0.58f, 0) };
		antiroll.rigidbody.forces.Clear();
		Engine.Frame();
		Assert.Equal(new[] { (new Vector3(0, 1500, 0), left), (new Vector3(0, -1500, 0), right) }, antiroll.rigidbody.forces.Select(f => (f.Key, f.Value)), new ForceComparer());
		// With the right wheel off the ground, only the left wheel gets a force, of 2500 upward.
		antiroll.WheelR.groundHit = null;
		antiroll.rigidbody.forces.Clear();
		Engine.Frame();
		Assert.Equal(new[] { (new Vector3(0, 2500, 0), left) }, antiroll.rigidbody.forces.Select(f => (f.Key, f.Value)), new ForceComparer());
	}

	class VectorComparer : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		/// <summary>
		/// The constant hash makes every comparison fall through to Equals, which allows a distance
		/// of 0.05.
		/// </summary>
		public bool Equals(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.05f; }
		public int GetHashCode(Vector3 v) { return 0; }
	}

	class ForceComparer : System.Collections.Generic.IEqualityComparer<(Vector3, Vector3)>
	{
		/// <summary>
		/// Forces may differ by up to 0.5 and points of application by up to 0.001.
		/// </summary>
		public bool Equals((Vector3, Vector3) a, (Vector3, Vector3) b) { return (a.Item1 - b.Item1).magnitude < 0.5f && (a.Item2 - b.Item2).magnitude < 0.001f; }
		public int GetHashCode((Vector3, Vector3) f) { return 0; }
	}
}
