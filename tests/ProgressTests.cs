/*
 * Checks that SettingsGame starts with its defaults, that each setter sent as a message to
 * GameSettings is read back by its static getter, and that progress and the star record kept by
 * ReadWriteFile survive a restart when a file is given. The star record holds one digit per
 * unlocked level, and the last test traces how it grows and changes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void SettingsStoreWhatTheGameSendsAndKeepTheirDefaults()
	{
		Play.Start();
		Assert.True(SettingsGame.GetIsSound());
		Assert.Equal(1f, SettingsGame.GetSoundVolume());
		Assert.Equal(1f, SettingsGame.GetMusicVolume());
		Assert.Equal(1f, SettingsGame.GetTicticVolume());
		Assert.Equal(0, SettingsGame.GetGameLevel());
		Assert.Equal(1, SettingsGame.GetGameLevelsUnlocked());
		Assert.Equal(1, SettingsGame.GetSelectedCarNum());
		// One unlocked level by default, so the record is a single digit.
		Assert.Equal("0", SettingsGame.GetGameStarsValues());
		// The sum being zero shows that all four result values start at 0, since none is negative.
		Assert.Equal(0, SettingsGame.GetGameOverState() + SettingsGame.GetThisLevelPerformance() + SettingsGame.GetThisLevelTimeRemaining() + SettingsGame.GetThisLevelStars());

		GameObject settings = GameObject.Find("GameSettings");
		// An int 0 sent as a message turns the boolean sound setting off.
		settings.SendMessage("SetIsSound", 0);
		settings.SendMessage("SetSoundVolume", 0.25f);
		settings.SendMessage("SetMusicVolume", 0.5f);
		settings.SendMessage("SetTicticVolume", 0.75f);
		settings.SendMessage("SetGameLevel", 12);
		settings.SendMessage("SetGameLevelsUnlocked", 13);
		settings.SendMessage("SetSelectedCarNum", 3);
		settings.SendMessage("SetGameOverState", 2);
		settings.SendMessage("SetThisLevelPerformance", 64);
		settings.SendMessage("SetThisLevelTimeRemaining", 81);
		settings.SendMessage("SetThisLevelStars", 2);
		SettingsGame.SetGameStarsValues("3210");
		Assert.False(SettingsGame.GetIsSound());
		Assert.Equal(new object[] { 0.25f, 0.5f, 0.75f, 12, 13, 3, 2, 64, 81, 2, "3210" }, new object[] {
			SettingsGame.GetSoundVolume(), SettingsGame.GetMusicVolume(), SettingsGame.GetTicticVolume(), SettingsGame.GetGameLevel(),
			SettingsGame.GetGameLevelsUnlocked(), SettingsGame.GetSelectedCarNum(), SettingsGame.GetGameOverState(),
			SettingsGame.GetThisLevelPerformance(), SettingsGame.GetThisLevelTimeRemaining(), SettingsGame.GetThisLevelStars(),
			SettingsGame.GetGameStarsValues() });
	}

	[Fact]
	public void ProgressSurvivesARestartOfPlay()
	{
		// A temp file serves as the store; starting Program twice on the same file stands in for a
		// restart, and finally removes the file even when an assert fails.
		string file = Path.GetTempFileName();
		try
		{
			Program.Start(file);
			GameObject.Find("GameSettings").SendMessage("SetGameLevelsUnlocked", 4);
			SettingsGame.SetGameStarsValues("3120");
			Program.Start(file);
			Assert.Equal(4, SettingsGame.GetGameLevelsUnlocked());
			// ReadWriteFile's text is the same record that SetGameStarsValues wrote.
			Assert.Equal("3120", ReadWriteFile.GetTextOfFile());
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void StarRecordKeepsOneDigitPerUnlockedLevel()
	{
		Play.Start();
		ReadWriteFile.AddOneToLineNumber(1);
		// Line numbers start at 1; two increments raise the first digit from 0 to 2.
		ReadWriteFile.AddOneToLineNumber(1);
		Assert.Equal("2", ReadWriteFile.GetTextOfFile());
		ReadWriteFile.AddOneToLineNumber(2);
		Assert.Equal("21", ReadWriteFile.GetTextOfFile());
		ReadWriteFile.NewlyUnlockedLineNumber(3);
		ReadWriteFile.NewlyUnlockedLineNumber(2);
		Assert.Equal("210", ReadWriteFile.GetTextOfFile());
		ReadWriteFile.AddOneToLineNumber(3);
		Assert.Equal(new[] { 2, 1, 1 }, new[] { ReadWriteFile.GetTextOfLineNumber(1), ReadWriteFile.GetTextOfLineNumber(2), ReadWriteFile.GetTextOfLineNumber(3) });
		Assert.Equal(3, ReadWriteFile.GetLineCount());
		Assert.Equal(1, ReadWriteFile.GetTextLengthOfLineNumber(3));
	}
}
