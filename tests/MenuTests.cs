/*
 * Drives the menu, level-select and loading scenes with scripted clicks, messages and waits, then
 * checks the loaded level name, component state and the lines the engine prints. Each test calls
 * Play.Start first. Sound playback, ad calls and opened links are seen only as output lines
 * prefixed "Sound:", "Ads:" and "OpenURL:", so several tests clear Engine.Output before the step
 * they measure.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Looks the music object up again on each call, so every read sees the instance present after
	/// any scene load.
	/// </summary>
	static AudioSource Music() { return GameObject.Find("GameMusic").GetComponent<AudioSource>(); }

	[Fact]
	public void ManagersSurviveSceneLoadsOnceEach()
	{
		Play.Start();
		// The first click opens level select and the second returns to Mainmenu, so the managers
		// have been through two scene loads before they are counted.
		Play.Do("click 400 400", "click 60 720");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		// Assert.Single fails if reloading the menu created a second manager with the same tag.
		foreach (string tag in new[] { "GameSettings", "GameReadWrite", "GameSound", "GameMusic" })
			Assert.Single(GameObject.FindGameObjectsWithTag(tag));
		// Send commands address the sound manager by this object name.
		Assert.Equal("__GameSound", GameObject.FindWithTag("GameSound").name);
	}

	[Fact]
	public void SoundsPlayOnlyWhileSoundIsOn()
	{
		Play.Start();
		// Sound is on by default, so both button sounds print.
		Play.Do("send __GameSound BtnGameStartSoundPlay", "send __GameSound BtnClickSoundPlay");
		Assert.True(Play.Printed("Sound: btnGameStart") && Play.Printed("Sound: btnClick"));
		// Clearing here means the empty check below sees only what happens after sound is turned
		// off.
		Engine.Output.Clear();
		Play.Do("send GameSettings SetIsSound 0", "send __GameSound BtnClickSoundPlay", "send GameMusic PlaySkidSound", "send GameMusic ChangeBgMusic 2");
		Assert.Empty(Engine.Output);
		// ChangeBgMusic 2 is ignored entirely while sound is off, because the clip is still the
		// menu track.
		Assert.Equal("backgroundMusic", Music().clip.name);
	}

	[Fact]
	public void MusicSwitchesBetweenMenuAndCar()
	{
		Play.Start();
		Play.Do("send GameSettings SetMusicVolume 0.5", "send GameMusic ChangeBgMusic 2");
		// Car music starts at pitch 0.65 and volume 0, whatever the music volume setting is.
		Assert.Equal(("carMusic", 0.65f, 0f), (Music().clip.name, Music().pitch, Music().volume));
		Play.Do("send GameMusic ChangeBgMusicVolume 1.5");
		// An input of 1.5 gives volume 0.8 and pitch 0.7; the last argument is the number of
		// decimal places compared.
		Assert.Equal(0.8f, Music().volume, 4);
		Assert.Equal(0.7f, Music().pitch, 4);
		Play.Do("send GameMusic ChangeBgMusic 1");
		// Going back to menu music restores pitch 1 and the stored music volume of 0.5.
		Assert.Equal(("backgroundMusic", 1f, 0.5f), (Music().clip.name, Music().pitch, Music().volume));
		Play.Do("send GameMusic StopBgMusic");
		Assert.False(Play.Find<ManagerMusic>().IsPlayingMusic());
		Play.Do("send GameMusic PlayBgMusic", "send GameMusic PlaySkidSound");
		Assert.True(Play.Find<ManagerMusic>().IsPlayingMusic());
		Assert.True(Play.Printed("Sound: skidMusic"));
	}

	[Fact]
	public void AdsStartSilentlyThenShowOnEveryLaterMenuAndHideOnLevelSelect()
	{
		// Sets the private static showads to false through reflection before start, so the first
		// menu shows no banner.
		typeof(AdsInit).GetField("showads", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		Play.Start();
		Assert.True(AdsManager.SharedObject().initialized);
		Assert.Equal("YOUR_ADMOB_BANNER_ID", AdsManager.SharedObject().AdmobBannerID);
		Assert.DoesNotContain("Ads: ShowBanner at top", Engine.Output);
		Play.Do("click 400 400");
		// On level select, the latest line beginning "Ads" is HideBanner.
		Assert.Equal("Ads: HideBanner", Engine.Output.Last(l => l.StartsWith("Ads")));
		Play.Do("click 60 720");
		Assert.True(Play.Printed("Ads: ShowBanner at top") && Play.Printed("Ads: ShowInterstitialAd"));
	}

	[Fact]
	public void MemoryWarningLogsAndFreesMemory()
	{
		Play.Start();
		Play.Do("send MemoryManager ReceivedMemoryWarning low");
		Assert.Contains("Memory Manager RECEIVED LOW MEMORY WARNING!", Engine.Log);
		// One low-memory warning triggers exactly one unload.
		Assert.Equal(1, Engine.UnloadCount);
	}

	[Fact]
	public void OnGuiMenuPlaysRatesAndShowsMoreGames()
	{
		Play.Start();
		// One frame lets the delayed music start happen before output is cleared, so it does not
		// appear among the button lines.
		Engine.Frame();
		Engine.Output.Clear();
		// Each button prints a click sound and then its OpenURL line, in that order.
		Play.Do("click 400 530", "click 400 660");
		Assert.Equal(new[] { "Sound: btnClick", "OpenURL: https://play.google.com/store/apps/details?id=com.fenlevex.transporter.cargo.truck",
			"Sound: btnClick", "OpenURL: https://play.google.com/store/apps/developer?id=Sample+Studio" }, Engine.Output);
		Play.Do("click 400 400");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuStartsMusicAFrameLateAndAnswersItsButtons()
	{
		Play.Start();
		// Music is absent right after Start and appears after one frame.
		Assert.False(Play.Printed("Sound: backgroundMusic"));
		Engine.Frame();
		Assert.True(Play.Printed("Sound: backgroundMusic"));
		Play.Do("wait 1.3");
		Engine.Output.Clear();
		// The click and the press-wait-release sequence make three button activations, each
		// expected to print the click sound and then an OpenURL line.
		Play.Do("click 1000 440", "press 1000 560", "wait 0.04", "release");
		Assert.Equal(Enumerable.Repeat(new[] { "Sound: btnClick", "OpenURL: " }, 3).SelectMany(l => l), Engine.Output);
		Play.Do("click 1000 320");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectPagesStarsLocksAndChoices()
	{
		Play.Start();
		// 17 levels unlocked; the star string holds one digit per level, so levels 1 to 4 hold 0,
		// 1, 2 and 3 and level 17 holds 2.
		Play.Do("send GameSettings SetGameLevelsUnlocked 17");
		SettingsGame.SetGameStarsValues("01230000000000002");
		Play.Do("click 400 400");
		string page = Program.Show();
		Assert.Contains("text=\"1\" style=star0", page);
		Assert.Contains("text=\"4\" style=star3", page);
		// Level 16 is not on the first page.
		Assert.DoesNotContain("text=\"16\"", page);
		Play.Do("click 1180 470");
		page = Program.Show();
		Assert.Contains("text=\"17\" style=star2", page);
		// If page two shows levels 16 to 30, the 13 locked cells are levels 18 to 30.
		Assert.Equal(13, page.Split('\n').Count(l => l.Contains("style=LevelLock")));
		Play.Do("click 450 470");
		// Picking level 22 on page two only logs that it is locked.
		Assert.Contains("Load Level Number: 22  ---- Locked", Engine.Log);
		// Goes back to page one, then picks level 2, which opens LoadingScene with level 2 stored.
		Play.Do("click 100 470", "click 450 320");
		Assert.Equal(("LoadingScene", 2), (Application.loadedLevelName, SettingsGame.GetGameLevel()));
		Play.Load("SelectLevel");
		Screen.width = 640;
		Engine.Frame();
		// At a width of 640 the skin's font sizes are scaled to 32 and 26.
		Assert.Equal(32, Play.Find<SelectLevel>().mainSkin.GetStyle("star1").fontSize);
		Assert.Equal(26, Play.Find<SelectLevel>().mainSkin.GetStyle("LevelLock").fontSize);
		Play.Do("click 10 780");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingStartsTheLevelAfterOneSecond()
	{
		Play.Start();
		Play.Load("LoadingScene");
		Engine.Wait(0.9f);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		// The switch happens once a total of 1.0 second has passed, not at 0.9.
		Engine.Wait(0.1f);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingSpriteShowsTheCellOfTheTimeWrappedEverySixteen()
	{
		Play.Start();
		Play.Load("LoadingScene");
		// Removing LoadingScript stops the scene change after one second, so the sprite can be
		// checked at 2.3 seconds.
		Object.Destroy(GameObject.Find("LoadingScript"));
		Engine.Wait(2.3f);
		Material sheet = GameObject.Find("LoadingSprite").GetComponent<Renderer>().material;
		Assert.Equal((0.75f, 0.5f), (sheet.GetTextureOffset("_MainTex").x, sheet.GetTextureOffset("_MainTex").y));
		// A texture scale of 0.25 on both axes divides the sheet into a 4 by 4 grid of 16 cells;
		// an offset of (0.75, 0.5) selects column 3 and row 2, counting from 0.
		Assert.Equal((0.25f, 0.25f), (sheet.GetTextureScale("_MainTex").x, sheet.GetTextureScale("_MainTex").y));
	}
}
