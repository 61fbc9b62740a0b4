// The start: a console host that does Unity's part. It builds the scenes, runs frames and takes
// a player's typed commands, one a line (see Usage).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public const string Usage = "usage: click X Y | press X Y | release | touch X Y | lift | axis NAME VALUE | tilt X | platform NAME"
		+ " | wait SECONDS | collide A B | enter A B | exit A B | send OBJECT METHOD [ARG] | show | quit  (points in pixels from the top left)";

	public static void Main()
	{
		// Player prefs are kept in PlayerPrefs.txt, a path relative to the working directory.
		Start("PlayerPrefs.txt");
		string line;
		// Input stops at end of stream or at a line that is just quit, spaces aside; quit with
		// more words goes to Run and gets the usage line.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string output = Run(line);
			if (output.Length > 0) Console.WriteLine(output);
		}
	}

	/// <summary>Resets the engine, registers the scenes, opens the prefs file (if any), loads Mainmenu and runs a frame.</summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset();
		Scenes.RegisterAll();
		if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
		Application.LoadLevel("Mainmenu");
		Engine.Frame();
	}

	/// <summary>Runs one command; returns what it prints (the screen for show, else nothing or the usage line).</summary>
	public static string Run(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return Usage;
		string scene = Application.loadedLevelName;
		float x = 0, y = 0;
		// point holds only for exactly three words whose last two parse as invariant-culture
		// floats, so click 1,5 2 is rejected.
		bool point = w.Length == 3 && Number(w[1], out x) && Number(w[2], out y);
		GameObject a = w.Length >= 2 ? GameObject.Find(w[1]) : null, b = w.Length == 3 ? GameObject.Find(w[2]) : null;
		switch (w[0])
		{
			// The press and the release land in separate frames, and the shared frame below makes
			// a third.
			case "click" when point:
				// Commands give pixels from the top left and Engine takes them from the bottom
				// left: with the 800-pixel screen height that Engine.Reset sets, click 100 50
				// presses at (100, 750).
				Engine.MousePress(x, Screen.height - y);
				Engine.Frame();
				Engine.MouseRelease();
				Engine.Frame();
				break;
			case "press" when point: Engine.MousePress(x, Screen.height - y); break;
			case "release" when w.Length == 1: Engine.MouseRelease(); break;
			case "touch" when point: Engine.FingerDown(0, x, Screen.height - y); break;
			case "lift" when w.Length == 1:
				Engine.FingerUp(0);
				Engine.Frame();
				break;
			case "axis" when w.Length == 3 && Number(w[2], out x): Engine.SetAxis(w[1], x); break;
			case "tilt" when w.Length == 2 && Number(w[1], out x): Engine.Tilt(x); break;
			case "platform" when w.Length == 2 && Enum.TryParse(w[1], out RuntimePlatform p): Application.platform = p; break;
			// One frame is taken off because every command ends with the frame below: wait 1 runs
			// Wait(0.98), which is 49 frames, then one more, for 50 frames of 0.02 s.
			case "wait" when w.Length == 2 && Number(w[1], out x) && x > 0: Engine.Wait(x - Engine.FrameLength); break;
			case "collide" when a && b: Engine.Collide(a, b); break;
			case "enter" when a && b: Engine.Enter(a, b); break;
			case "exit" when a && b: Engine.Exit(a, b); break;
			case "send" when a && w.Length == 3: a.SendMessage(w[2]); break;
			// The argument is an int if it parses as one, else a float, else the word itself: 3
			// gives int 3, 2.5 gives 2.5f, and on gives the string.
			case "send" when a && w.Length == 4: a.SendMessage(w[2], int.TryParse(w[3], out int n) ? n : Number(w[3], out x) ? x : (object)w[3]); break;
			case "show" when w.Length == 1: return Show();
			default: return Usage;
		}
		Engine.Frame();
		// A level load requested during that frame is built at its end, so a second frame gives
		// the new scene's scripts their Awake, Start and first OnGUI before show reads them.
		if (Application.loadedLevelName != scene) Engine.Frame();
		return "";
	}

	static bool Number(string s, out float value) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }

	public static string Show()
	{
		StringBuilder screen = new StringBuilder("Scene: " + Application.loadedLevelName);
		foreach (Engine.DrawItem item in Engine.DrawList) screen.Append("\n" + item);
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			GUITexture t = g.GetComponent<GUITexture>();
			if (t) screen.Append("\nGUITexture " + g.name + " " + t.GuiRect() + " texture=" + (t.texture ? t.texture.name : "none") + " color=" + t.color);
		}
		return screen.ToString();
	}
}
