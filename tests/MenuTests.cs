/*
 * Drives the main menu through the command host and checks what each button and the back key show,
 * save, print and load. Each test starts from a fresh host with empty preferences, so settings
 * steps are measured from the defaults that a first start saves.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// A null scene skips the extra load, so each test acts on whatever the host opens first.
	/// </summary>
	public MenuTests() : base(null) { }

	static float Volume(string name) { return Obj(name).GetComponent<AudioSource>().volume; }

	[Fact]
	public void SettingsBarsStepSaveAndStayWithinRange()
	{
		// From the defaults 0.6 and 0.9, one step of 0.071 gives 0.671 for sound and 0.829 for
		// music; music is saved and played at a third of its bar, about 0.276.
		Do("click settings", "click soundIncrease", "click MusicDecrease");
		Assert.True(Shown("Settings"));
		Assert.Equal(0.671f, Fill("SoundBar"), 3);
		Assert.Equal(0.671f, PlayerPrefs.GetFloat("sound"), 3);
		Assert.Equal(0.671f, Volume("Effects"), 3);
		Assert.Equal(0.829f, Fill("MusicBar"), 3);
		Assert.Equal(0.829f / 3, PlayerPrefs.GetFloat("music"), 3);
		Assert.Equal(0.829f / 3, Volume("Music"), 3);
		Assert.Contains("sound click 0.671", Printed());
		// Twenty more steps push both past their ends, so the bars stop at 1 and 0.
		for (int i = 0; i < 20; i++)
			Do("click soundIncrease", "click MusicDecrease");
		Assert.Equal(1, Fill("SoundBar"));
		Assert.Equal(0, Fill("MusicBar"));
		Assert.Equal(0, PlayerPrefs.GetFloat("music"));
		Do("click Setting_close");
		Assert.False(Shown("Settings"));
		Do("click settings", "click back");
		Assert.False(Shown("Settings"));
	}

	[Fact]
	public void BackKeyClosesPanelsFirstThenTogglesTheQuitDialog()
	{
		Do("click help");
		Assert.True(Shown("Help"));
		// Escape with the settings panel open closes it without opening the quit dialog.
		Do("click exitHelp", "click settings", "key escape");
		Assert.False(Shown("Help") || Shown("Settings") || Shown("QuitDialog"));
		Do("key escape");
		Assert.True(Shown("QuitDialog"));
		Assert.Contains("ad: AppLovin", Printed());
		Do("key escape");
		Assert.False(Shown("QuitDialog"));
		// Dismissing the dialog by its button leaves the next escape free to open it again.
		Do("key escape", "click Dissmissquit", "key escape");
		Assert.True(Shown("QuitDialog"));
		Do("click QuitApp");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ButtonsOpenScenesAddressesAndTheShareSheet()
	{
		Assert.Contains("ad: banner at top", Printed());
		Do("click more", "click Rate", "click share");
		string printed = Printed();
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Developer", printed);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.real.fighter.simulator", printed);
		Assert.Contains("share \"Awesome Game!! Check This Out :Jet Fighter Air Attack\"", printed);
		Do("click play");
		Assert.Equal("Scene_Store", Application.loadedLevelName);
		Do("load Scene_3Menu", "click SceneToLoad Scene_Levels");
		Assert.Equal("Scene_Levels", Application.loadedLevelName);
	}

	[Fact]
	public void FirstStartSavesDefaultsAndARestartKeepsTheChangedBars()
	{
		string file = Path.GetTempFileName();
		File.Delete(file);
		Host.Start(file);
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("sound"));
		Assert.Equal(0.9f, Fill("MusicBar"), 3);
		Do("click soundDecrease", "click MusicDecrease", "quit");
		Host.Start(file);
		File.Delete(file);
		Assert.Equal(0.529f, Fill("SoundBar"), 3);
		Assert.Equal(0.829f, Fill("MusicBar"), 3);
	}
}
