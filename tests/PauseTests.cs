/*
 * Checks the in-game pause menu and the game over and mission complete screens through the host,
 * including the cash breakdown that mission complete saves. Tips shown on those screens must come
 * from the menu's Pause.Tips list.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
	public PauseTests() : base(null) { }

	static bool RadarOn() { return Obj("Player").GetComponent<RadarSystem>().enabled; }

	[Fact]
	public void PauseShowsATipAndStopsTimeUntilResumed()
	{
		// Resume pressed at once leaves the menu up; time keeps running until the pause takes
		// hold, somewhere before 0.4 s.
		Do("load GamePlay1", "click pause", "click Resume");
		Assert.True(Shown("PauseMenu") && !Shown("TopBar") && !RadarOn() && AudioListener.pause);
		Assert.Contains(Text("PauseTip"), Obj("GameMenu").GetComponent<Pause>().Tips);
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.4");
		Assert.Equal(0, Time.timeScale);
		string printed = Printed();
		Assert.Contains("ad: banner at top", printed);
		Assert.Contains("ad: Heyzap interstitial", printed);
		Do("key escape");
		Assert.True(!Shown("PauseMenu") && Shown("TopBar") && RadarOn() && !AudioListener.pause);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AfterGameOverPauseIsIgnored()
	{
		// Once the game is over, pause opens nothing and time is not stopped.
		Do("load scene2", "click GameOver", "click pause", "wait 0.5");
		Assert.True(Shown("GameOverDialog") && !Shown("PauseMenu"));
		Assert.Contains(Text("GameOverTip"), Obj("GameMenu").GetComponent<Pause>().Tips);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissionCompletePaysTheRewardLessTheAmmoAndNeverSavesBelowZero()
	{
		PlayerPrefs.SetInt("cash", 1000);
		Do("load scene3");
		PlayerPrefs.SetInt("cash", 1500);
		// Previous cash is the 1000 held at load, destruction is the 500 earned since, and two
		// shots cost 200, so the total is 1000 + 500 - 200 + reward.
		Do("click Shoot", "click Shoot", "click Missioncomplete");
		Pause menu = Obj("GameMenu").GetComponent<Pause>();
		Assert.InRange(menu.MissionRewardCash, 6000, 7999);
		Assert.Equal(new[] { "1000 $", "500 $", "200 $", menu.MissionRewardCash + " $", 1300 + menu.MissionRewardCash + " $" },
			new[] { Text("PreviousCash"), Text("DestructionCash"), Text("AmmoUsed"), Text("MissionReward"), Text("TotalCash") });
		Assert.Equal(1300 + menu.MissionRewardCash, PlayerPrefs.GetInt("cash"));
		Do("key escape", "wait 0.5");
		Assert.True(Shown("MissionCompleteDialog") && !Shown("PauseMenu"));

		PlayerPrefs.SetInt("cash", 0);
		Do("load scene3");
		// One 10000 shot against no cash would go negative; the saved cash stays 0.
		Obj("Player").GetComponent<AmmoUsedCost>().pricePerShot = 10000;
		Do("click Shoot", "click Missioncomplete");
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void MenuRestartAndNextOpenTheirScenes()
	{
		Do("load GamePlay1", "click next");
		Assert.Equal("scene2", Application.loadedLevelName);
		Do("click next", "click next");
		Assert.Equal("GamePlay3", Application.loadedLevelName);
		// Restart reloads GamePlay3 with the launcher's ammo back at 30 despite the shot.
		Do("click next", "click Shoot", "click Restart");
		Assert.Equal("GamePlay3", Application.loadedLevelName);
		Assert.Equal(30, Obj("Launcher").GetComponent<WeaponLauncher>().Ammo);
		Do("click pause", "wait 0.4", "click Menu");
		Assert.Equal("storeScene2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}
}
