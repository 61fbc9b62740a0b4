/*
 * Drives the driving level end to end. Each test resets the host with Play.Start, picks a level by
 * sending SetGameLevel to the GameSettings object and loads GamePlayScene. It then feeds Play.Do
 * commands (clicks, touches, waits, collisions, trigger entries) and asserts on static script
 * fields, the values saved through SettingsGame and ReadWriteFile, and the drawn text from
 * Program.Show. Much of the checked state is static, so each test reloads a level before reading
 * it; the first test shows that the load clears the values set beforehand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// The click at (640, 560) is the one that sets GameStart_Script.startGame in the first test,
	/// so passing start skips the instruction screen.
	/// </summary>
	static void Level(int level, bool start = false)
	{
		Play.Start();
		Play.Do("send GameSettings SetGameLevel " + level);
		Play.Load("GamePlayScene");
		if (start) Play.Do("click 640 560");
	}

	/// <summary>
	/// The name is built as "Car0" plus the digit, so only cars 1 to 9 fit. GameObject.Find skips
	/// inactive and dying objects, so asking for a car the level did not keep gives null and this
	/// throws.
	/// </summary>
	static Transform Car(int number) { return GameObject.Find("Car0" + number).transform; }
	static PlayerCar_Script Driver() { return Play.Find<PlayerCar_Script>(); }

	[Fact]
	public void GameStartResetsTheRunAndShowsInstructionsUntilStarted()
	{
		Play.Start();
		GameObject settings = GameObject.Find("GameSettings");
		// Every setter gets 3, so the zero sum at the assertion below proves that the load cleared
		// all four values, not just some.
		foreach (string setter in new[] { "SetGameOverState", "SetThisLevelPerformance", "SetThisLevelTimeRemaining", "SetThisLevelStars" }) settings.SendMessage(setter, 3);
		PlayerCar_Script.packageBarWidth = 100;
		PlayerCar_Script.countHurdleCollision = 2;
		PlayerCar_Script.disableControls = GameFinish_Script.gameFinished = true;
		Play.Do("send GameSettings SetGameLevel 1");
		Play.Load("GamePlayScene");
		Assert.Equal((500, 25, false, false), (PlayerCar_Script.packageBarWidth, PlayerCar_Script.countHurdleCollision, PlayerCar_Script.disableControls, GameFinish_Script.gameFinished));
		Assert.Equal(0, SettingsGame.GetGameOverState() + SettingsGame.GetThisLevelPerformance() + SettingsGame.GetThisLevelTimeRemaining() + SettingsGame.GetThisLevelStars());
		Assert.Equal("carMusic", GameObject.Find("GameMusic").GetComponent<AudioSource>().clip.name);
		Assert.Contains("You have to deliver 50% package", Program.Show());
		Play.Do("click 640 560");
		Assert.True(GameStart_Script.startGame);
		Assert.DoesNotContain("bgInstructions", Program.Show());
	}

	[Fact]
	public void TimerLimitFollowsTheLevelAndCountsOnlyAfterTheStart()
	{
		// Levels 1 and 31 get 296.5 seconds and level 30 gets 195. The loop ends on level 31, so
		// the waits below run on that level.
		foreach (var (level, limit) in new[] { (1, 296.5f), (30, 195f), (31, 296.5f) })
		{
			Level(level);
			Assert.Equal(limit, Timer_Script.timeLimit);
		}
		// Without the start click a second passes and the clock stays at 296.5. After the click it
		// drops to about 295.5, and the range allows for the frames not adding up to exactly one
		// second.
		Play.Do("wait 1");
		Assert.Equal(296.5f, Timer_Script.timeLimit);
		Play.Do("click 640 560", "wait 1");
		Assert.InRange(Timer_Script.timeLimit, 295.4f, 295.5f);
		// 125.7 seconds is 2 minutes and 5 seconds with the fraction dropped, so the label reads
		// 02:05.
		Timer_Script.timeLimit = 125.7f;
		Engine.Frame();
		Assert.Contains("text=\"02:05\"", Program.Show());
		// 0.01 seconds left runs out within the 0.04-second wait. The game over state 2 is the
		// same value the time-out case in the last test expects.
		Timer_Script.timeLimit = 0.01f;
		Play.Do("wait 0.04");
		Assert.Equal(("GameOverScene", 2), (Application.loadedLevelName, SettingsGame.GetGameOverState()));
	}

	[Fact]
	public void GarageKeepsTheCarOfTheLevel()
	{
		// Each row pairs a level with the car it must keep. The second assertion requires that the
		// selected car is the only object named with "Car0", so the other cars are removed, not
		// merely hidden.
		foreach (var (level, car) in new[] { (9, 1), (10, 2), (24, 3), (25, 4) })
		{
			Level(level);
			Assert.Equal(car, SettingsGame.GetSelectedCarNum());
			Assert.Equal(new[] { "Car0" + car }, Engine.Objects.Select(g => g.name).Where(n => n.StartsWith("Car0")));
			Assert.True(GameObject.Find("Car0" + car).activeSelf);
		}
	}

	[Fact]
	public void CarsGetTheirCentreOfMassAndTheStartSpotOfTheirLevel()
	{
		Level(1);
		Assert.Equal(new Vector3(-0.125f, 0, 0), Car(1).rigidbody.centerOfMass);
		Assert.Equal(new Vector3(500, 2, 100), Car(1).position);
		// Levels 1 and 8 both use car 1 but start it at different spots, and level 8 also turns it
		// to 109 degrees. The last argument of these float checks is a count of decimal places.
		Level(8);
		Assert.Equal(new Vector3(1313.83f, 2, 820.957f), Car(1).position);
		Assert.Equal(109f, Car(1).eulerAngles.y, 3);
		Level(18);
		Assert.Equal(new Vector3(-0.06f, -1.2f, 0), Car(3).rigidbody.centerOfMass);
		Assert.Equal(new Vector3(500, 2, 75), Car(3).position);
		Assert.Equal(180f, Car(3).eulerAngles.y, 3);
		Level(30);
		Assert.Equal(new Vector3(-0.1f, -2, 0), Car(4).rigidbody.centerOfMass);
	}

	[Fact]
	public void EngineShiftsGearsAndDrivesThePedalsTorque()
	{
		Level(1, true);
		PlayerCar_Script car = Driver();
		car.FrontLeftWheel.rpm = 500;
		car.FrontRightWheel.rpm = 700;
		// Wheels at 500 and 700 rpm with the pedal under (1160, 680) held give gear 0, a torque of
		// 150 and an engine pitch of 1.8.
		Play.Do("touch 1160 680", "wait 0.02");
		Assert.Equal((0, 150f, 1.8f), (car.CurrentGear, car.FrontLeftWheel.motorTorque, car.audio.pitch));
		AudioSource music = GameObject.Find("GameMusic").GetComponent<AudioSource>();
		Assert.Equal((1.1f, 1f), (music.volume, music.pitch), new ToleranceComparer());
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 900;
		// The pedal under (300, 680) gives a negative torque (-300), and the one under (120, 680)
		// gives zero torque and a drag of 4. Forcing the gear to 2 before this step shows that the
		// braking pedal drops the gear back to 0.
		Play.Do("lift", "touch 300 680", "wait 0.02");
		Assert.Equal((1, -300f), (car.CurrentGear, car.FrontRightWheel.motorTorque));
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 3500;
		car.CurrentGear = 0;
		Engine.Frame();
		Assert.Equal((0, 2f), (car.CurrentGear, car.audio.pitch));
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 300;
		car.CurrentGear = 2;
		Play.Do("lift", "touch 120 680", "wait 0.02");
		Assert.Equal((0, 0f, 4f), (car.CurrentGear, car.FrontLeftWheel.motorTorque, car.rigidbody.drag));
	}

	/// <summary>
	/// Compares both floats to within 1e-4. GetHashCode returns 0 for every pair, so any two pairs
	/// reach Equals and only the tolerance decides.
	/// </summary>
	class ToleranceComparer : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		public bool Equals((float, float) a, (float, float) b) { return System.Math.Abs(a.Item1 - b.Item1) < 1e-4 && System.Math.Abs(a.Item2 - b.Item2) < 1e-4; }
		public int GetHashCode((float, float) a) { return 0; }
	}

	[Fact]
	public void SteeringFollowsTheAxisOrTheTiltByPlatformAndHurdlesCount()
	{
		Level(3, true);
		// On the stub's default LinuxPlayer platform the Horizontal axis steers: 0.5 gives 5
		// degrees and the tilt is ignored. On Android the tilt of -0.5 steers instead, giving -9
		// degrees on both front wheels.
		Play.Do("axis Horizontal 0.5", "tilt -0.5");
		Assert.Equal(5f, Driver().FrontLeftWheel.steerAngle);
		Play.Do("platform Android");
		Assert.Equal((-9f, -9f), (Driver().FrontLeftWheel.steerAngle, Driver().FrontRightWheel.steerAngle));
		// One hurdle hit takes the count from 25 to 24, and the terrain hit leaves it alone.
		Play.Do("collide Car01 Hurdle3", "collide Car01 Terrain");
		Assert.Equal(24, PlayerCar_Script.countHurdleCollision);
		// The bar drawn for a width of 500 on the 1280 by 800 screen is compared with the one for
		// 417 at a height of 1200. Screen.height is a static field, so it stays at 1200 after this
		// test.
		Assert.Contains("DrawTexture (43.6, 40.5, 757.6, 56) texture=packageBarTexture", Program.Show());
		Screen.height = 1200;
		PlayerCar_Script.packageBarWidth = 417;
		Engine.Frame();
		Assert.Contains("DrawTexture (43.6, 64.8, 674.6, 54) texture=packageBarTexture", Program.Show());
	}

	[Fact]
	public void PedalsShowWhileDrivingAndPressUnderAFinger()
	{
		Level(1);
		// Before the start click, holding the pedal spot draws no pedal at all.
		Play.Do("touch 1160 680");
		Assert.DoesNotContain("GUITexture Race", Program.Show());
		Play.Do("lift", "click 640 560", "touch 1160 680");
		Assert.Contains("GUITexture Race (1080, 600, 160, 160) texture=RacePressed", Program.Show());
		Assert.True(PCRace.raceApplied && !PCBrakes.brakesApplied && !PCReverse.reverseApplied);
		// Three more fingers rest on the other spots, so each pedal follows a finger of its own;
		// one lift then releases them all.
		Engine.FingerDown(1, 300, 120);
		Engine.FingerDown(2, 120, 120);
		Engine.FingerDown(3, 640, 400);
		Engine.Frame();
		Assert.True(PCRace.raceApplied && PCBrakes.brakesApplied && PCReverse.reverseApplied);
		Play.Do("lift");
		Assert.False(PCRace.raceApplied);
		Assert.Contains("texture=RaceReleased", Program.Show());
		// (1180, 220) is the pause button, as the next test shows, and pausing hides every
		// GUITexture.
		Play.Do("click 1180 220");
		Assert.DoesNotContain("GUITexture", Program.Show());
	}

	[Fact]
	public void PauseStopsTimeAndResumesReplaysOrLeaves()
	{
		Level(1, true);
		// Clearing the output first leaves only the lines printed by the pause.
		Engine.Output.Clear();
		Play.Do("click 1180 220");
		Assert.Equal((0f, true), (Time.timeScale, PlayerCar_Script.disableControls));
		Assert.Equal(new[] { "Ads: ShowBanner at top", "Ads: ShowInterstitialAd" }, Engine.Output);
		// (640, 280) resumes the game. (640, 410) reloads GamePlayScene with startGame false
		// again. (640, 520) goes to Mainmenu, and the bar width is reset to 500 on the way.
		Play.Do("click 640 280");
		Assert.Equal((1f, false, "Ads: HideBanner"), (Time.timeScale, PlayerCar_Script.disableControls, Engine.Output.Last()));
		Play.Do("click 1180 220", "click 640 410");
		Assert.Equal(("GamePlayScene", 1f, false), (Application.loadedLevelName, Time.timeScale, GameStart_Script.startGame));
		Play.Do("click 640 560");
		PlayerCar_Script.packageBarWidth = 300;
		Play.Do("click 1180 220", "click 640 520");
		Assert.Equal(("Mainmenu", 1f, false, 500), (Application.loadedLevelName, Time.timeScale, PlayerCar_Script.disableControls, PlayerCar_Script.packageBarWidth));
	}

	[Fact]
	public void PackagesOfTheLevelDropTheBarOncePerBoxAndFinishUnder250()
	{
		Level(8);
		Assert.True(GameObject.Find("PackageGroup1").activeSelf);
		Level(7);
		Assert.Equal(new[] { "PackageGroup7" }, Engine.Objects.Where(g => g.name.StartsWith("PackageGroup") && g.activeSelf).Select(g => g.name));
		// Box1 lands twice and Box2 only touches the car, yet the bar drops just once, from 500 to
		// 417 (83). Two more boxes on the terrain give 417 - 83 - 83 = 251, which is still at
		// least 250. Box4 takes the bar to 168, and after a frame the game is over with state 1.
		Play.Do("collide Box1 Terrain", "collide Box1 Terrain", "collide Box2 Car01");
		Assert.Equal(417, PlayerCar_Script.packageBarWidth);
		Play.Do("collide Box2 Terrain", "collide Box3 Terrain");
		Assert.Equal(("GamePlayScene", 251), (Application.loadedLevelName, PlayerCar_Script.packageBarWidth));
		Play.Do("collide Box4 Terrain", "wait 0.02");
		Assert.Equal(("GameOverScene", 1), (Application.loadedLevelName, SettingsGame.GetGameOverState()));
	}

	[Fact]
	public void HurdlesOfTheLevelStandAndTheRestGo()
	{
		// Each row gives a level, the digits of its active hurdles in order, and how many
		// Hurdle-tagged objects remain. Substring(6) drops "Hurdle", so "Hurdle3" gives "3".
		// Levels 7 and 8 keep a single hurdle, while the others keep all four with some inactive.
		foreach (var (level, standing, left) in new[] { (30, "1234", 4), (29, "123", 4), (28, "234", 4), (27, "14", 4), (26, "23", 4), (1, "", 4), (2, "", 4), (7, "3", 1), (8, "4", 1) })
		{
			Level(level);
			var hurdles = Engine.Objects.Where(g => g.tag == "Hurdle").ToList();
			Assert.Equal(standing, string.Concat(hurdles.Where(g => g.activeSelf).Select(g => g.name.Substring(6))));
			Assert.Equal(left, hurdles.Count);
		}
	}

	[Fact]
	public void FinishSpotOfTheLevelEndsTheGameAfterTheCarStays40Seconds()
	{
		Level(8);
		SettingsGame.SetGameStarsValues("00000000");
		Assert.Equal(new[] { "BackCollider2", "FinishSpot2" }, GameObject.Find("Spots").transform.Children().Select(t => t.name));
		// 39.9 seconds in the spot is not enough. After a second outside, 0.2 seconds back inside
		// ends the game, so leaving does not restart the 40-second count.
		Play.Do("enter FinishSpot2 Car01", "wait 39.9");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Play.Do("exit FinishSpot2 Car01", "wait 1", "enter FinishSpot2 Car01", "wait 0.2");
		Assert.Equal("GameOverScene", Application.loadedLevelName);
	}

	/// <summary>
	/// With no time left, performance is 50 plus the hurdle count, from 75 down to 24. The rows
	/// place the star boundaries at performance 75, 50 and 25. 148 seconds left adds 12 to the 75.
	/// </summary>
	[Theory]
	[InlineData(25, 0f, 3, 75)]
	[InlineData(24, 0f, 2, 74)]
	[InlineData(0, 0f, 2, 50)]
	[InlineData(-1, 0f, 1, 49)]
	[InlineData(-25, 0f, 1, 25)]
	[InlineData(-26, 0f, 0, 24)]
	[InlineData(25, 148f, 3, 87)]
	public void CompletingScoresTheLevelAndOnlyRaisesItsRecord(int hurdles, float timeLeft, int stars, int performance)
	{
		Level(1);
		SettingsGame.SetGameStarsValues("1");
		PlayerCar_Script.countHurdleCollision = hurdles;
		Timer_Script.timeLimit = timeLeft;
		Play.Do("enter Finish Car01");
		Assert.Equal(("GameOverScene", 3, 0f), (Application.loadedLevelName, SettingsGame.GetGameOverState(), Time.timeScale));
		Assert.Equal((performance, stars, (int)timeLeft), (SettingsGame.GetThisLevelPerformance(), SettingsGame.GetThisLevelStars(), SettingsGame.GetThisLevelTimeRemaining()));
		// The record for level 1 starts at 1 and only rises, so a run scoring 0 or 1 star still
		// leaves 1.
		Assert.Equal(System.Math.Max(stars, 1), ReadWriteFile.GetTextOfLineNumber(1));
	}

	[Fact]
	public void FinishingWithTooFewPackagesOrNoTimeLeftFails()
	{
		Level(1);
		// A bar of 249, just under 250, ends with state 1. A negative time ends with state 2, and
		// the stars string reads "0". The object tagged Timer is gone by then, since FindWithTag
		// skips inactive and dying objects.
		PlayerCar_Script.packageBarWidth = 249;
		Play.Do("enter Finish Car01");
		Assert.Equal(1, SettingsGame.GetGameOverState());
		Level(1);
		Timer_Script.timeLimit = -0.5f;
		Play.Do("enter Finish Car01");
		Assert.Equal((2, "0"), (SettingsGame.GetGameOverState(), SettingsGame.GetGameStarsValues()));
		Assert.Null(GameObject.FindWithTag("Timer"));
	}
}

static class TransformExtensions
{
	/// <summary>
	/// Yields the children in the order they were attached, since the stub's parent setter appends
	/// each child to the list.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<Transform> Children(this Transform t)
	{
		for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
	}
}
