/*
 * Checks the menu's GUI helper scripts on the main menu: alignment, inset scaling, hover colour
 * and size, and the three senders for press, hold and release. A button that fires its method is
 * spotted by the OpenURL lines it leaves in Engine.Output, or by the level it loads. The platform
 * set with "platform" decides whether the mouse or fingers count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GuiKitTests
{
	static GameObject Button(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Application.OpenURL in the stub prints "OpenURL: " and the link, so this counts the button
	/// sends since the last clear.
	/// </summary>
	static int Urls() { return Engine.Output.Count(l => l.StartsWith("OpenURL")); }

	static void Menu(string platform)
	{
		Play.Start();
		// The 1.3-second wait lets the menu settle, and clearing the output afterwards makes every
		// count start at zero.
		Play.Do("platform " + platform, "wait 1.3");
		Engine.Output.Clear();
	}

	[Fact]
	public void AlignmentPlacesByAlignmentAndOffsetsLateInPlayAtOnceInTheEditor()
	{
		Play.Start();
		Transform play = Button("Play").transform;
		// In play, the layout is applied late: the button is still at x 0 after 0.26 seconds but
		// in place by 0.32. With isPlaying false, each frame reapplies it at once. The top and
		// bottom results, 0.8875 and 0.1125, add to 1.
		Play.Do("wait 0.26");
		Assert.Equal(0f, play.position.x);
		Play.Do("wait 0.06");
		Assert.Equal((0.7828f, 0.6f), (play.position.x, play.position.y), new PairComparer(1e-4f));
		GUIAlignment align = Button("Play").GetComponent<GUIAlignment>();
		align.horizontalAlignment = GUIAlignment.GUIHorizontalAlignment.Left;
		align.verticalAlignment = GUIAlignment.GUIVerticalAlignment.Top;
		align.xOffsset = align.yOffsset = 5;
		Application.isPlaying = false;
		Engine.Frame();
		Assert.Equal((0.1672f, 0.8875f), (play.position.x, play.position.y), new PairComparer(1e-4f));
		align.horizontalAlignment = GUIAlignment.GUIHorizontalAlignment.Middle;
		align.verticalAlignment = GUIAlignment.GUIVerticalAlignment.Bottom;
		Engine.Frame();
		Assert.Equal((0.55f, 0.1125f), (play.position.x, play.position.y), new PairComparer(1e-4f));
	}

	[Fact]
	public void ScalingSizesTheInsetFromTheReferenceScreenAndCentresIt()
	{
		Play.Start();
		GUITexture play = Button("Play").GetComponent<GUITexture>();
		// A 300 by 100 inset is centred on its position, hence the -150, -50 corner. At 640 by 400
		// it halves to 150 by 50. At 800 by 1280 it is back to 300 by 100, the same as at 1280 by
		// 800.
		Assert.Equal(new Rect(-150, -50, 300, 100), play.pixelInset);
		Application.isPlaying = false;
		Screen.width = 640;
		Screen.height = 400;
		Engine.Frame();
		Assert.Equal(new Rect(-75, -25, 150, 50), play.pixelInset);
		Screen.width = 800;
		Screen.height = 1280;
		Engine.Frame();
		Assert.Equal(new Rect(-150, -50, 300, 100), play.pixelInset);
	}

	[Fact]
	public void HoverColourFollowsTheMouseInTheEditorsAndFingersElsewhere()
	{
		Menu("WindowsEditor");
		GUITexture play = Button("Rate").GetComponent<GUITexture>();
		Color original = play.color;
		// 90/255 is about 0.35 and 128/255 about 0.5, as the drawn colour shows. On Android the
		// mouse press leaves the colour alone and a finger sets it.
		Play.Do("press 1000 440");
		Assert.Equal((90 / 255f, 128 / 255f), (play.color.r, play.color.a), new PairComparer(1e-4f));
		Assert.Contains("texture=Rate color=(0.35, 0.35, 0.35, 0.5)", Program.Show());
		Play.Do("release");
		Assert.Equal(original, play.color);
		Play.Do("platform Android", "press 1000 440");
		Assert.Equal(original, play.color);
		Play.Do("release", "touch 1000 440");
		Assert.Equal((90 / 255f, 128 / 255f), (play.color.g, play.color.a), new PairComparer(1e-4f));
		Play.Do("lift");
		Assert.Equal(original, play.color);
	}

	[Fact]
	public void HoverScaleGrowsWhilePressedOnlyAfterItsStart()
	{
		Play.Start();
		GUITexture play = Button("Rate").GetComponent<GUITexture>();
		// Half a second after the start is too early for the hover to act. Once it acts, the inset
		// grows by 10%, to 330 by 110, and stays centred at -165, -55.
		Play.Do("platform OSXEditor", "wait 0.5", "press 1000 440");
		Assert.Equal(new Rect(-150, -50, 300, 100), play.pixelInset);
		Play.Do("release", "wait 1", "press 1000 440");
		Assert.Equal(new Rect(-165, -55, 330, 110), play.pixelInset);
		Play.Do("release");
		Assert.Equal(new Rect(-150, -50, 300, 100), play.pixelInset);
		Play.Do("platform IPhonePlayer", "touch 1000 440");
		Assert.Equal(new Rect(-165, -55, 330, 110), play.pixelInset);
	}

	[Fact]
	public void TouchDownSendsOnceOnPressByMouseOrFingerByPlatform()
	{
		Menu("LinuxPlayer");
		// A press held for 0.1 seconds sends only once. On Android a mouse click sends nothing,
		// while a finger sends once.
		Play.Do("press 1000 440", "wait 0.1");
		Assert.Equal(1, Urls());
		Play.Do("release", "platform Android", "click 1000 440");
		Assert.Equal(1, Urls());
		Play.Do("touch 1000 440", "wait 0.1");
		Assert.Equal(2, Urls());
	}

	[Fact]
	public void TouchEventSendsEveryFrameWhileHeld()
	{
		Menu("LinuxPlayer");
		// Holding for 0.1 seconds gives 5 sends, one per frame. On Android 0.06 seconds under a
		// finger adds 3 more.
		Play.Do("press 1000 560", "wait 0.1", "release", "wait 0.1");
		Assert.Equal(5, Urls());
		Play.Do("platform Android", "touch 1000 560", "wait 0.06", "lift", "wait 0.1");
		Assert.Equal(8, Urls());
	}

	[Fact]
	public void TouchUpSendsOnReleaseInsideOnly()
	{
		Menu("LinuxPlayer");
		// A press that leaves the button before release, or that starts outside it and ends
		// inside, sends nothing. Only a press that begins and ends on the button, here by finger,
		// loads SelectLevel.
		Play.Do("press 1000 320", "press 100 100", "release", "press 100 100", "press 1000 320", "release");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Play.Do("platform Android", "touch 1000 320", "touch 100 100", "lift", "touch 100 100", "touch 1000 320", "lift");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Play.Do("touch 1000 320");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Play.Do("lift");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void TouchEventsWithoutReferenceOrMethodLogAnErrorAndSendNothing()
	{
		Play.Start();
		GameObject menu = GameObject.Find("Menu");
		// The first sender has a reference but no method name, the second a name but no reference,
		// and the third neither. The test expects exactly three copies of the error over the whole
		// press and nothing sent.
		GameObject button = new GameObject("Broken");
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		button.AddComponent<GUITouchDownEvent>().classReference = menu;
		button.AddComponent<GUITouchEvent>().MethodName = "Rate";
		button.AddComponent<GUITouchUpEvent>();
		Play.Do("press 50 750", "wait 0.1", "release");
		Assert.Equal(3, Engine.Log.Count(l => l == "Error: ClassReference and MethodName can't be null."));
		Assert.Equal(0, Urls());
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Compares both floats to within the given tolerance. GetHashCode returns 0 for every pair, so
	/// any two pairs reach Equals and only the tolerance decides.
	/// </summary>
	class PairComparer : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		readonly float tolerance;
		public PairComparer(float tolerance) { this.tolerance = tolerance; }
		public bool Equals((float, float) a, (float, float) b) { return System.Math.Abs(a.Item1 - b.Item1) < tolerance && System.Math.Abs(a.Item2 - b.Item2) < tolerance; }
		public int GetHashCode((float, float) a) { return 0; }
	}
}
