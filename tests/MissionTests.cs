/*
 * Loads mission scenes with a chosen guided missile count and drives them by clicks, tilts, waits,
 * hits and destroys, checking the HUD, missiles, end dialogs, saved progress and the scripts that
 * move objects. Count tallies live objects by name, so clones and explosions are checked by how
 * many exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play
{
	public MissionTests() : base(null) { }

	static void Open(string scene, int guided = 0)
	{
		PlayerPrefs.SetInt("guidedmissile", guided);
		Do("load " + scene);
	}

	static int Count(string name) { return Engine.objects.Count(g => g.name == name); }

	static float Speed(string name) { return Obj(name).transform.position.z; }

	[Fact]
	public void TheHudShowsTheSavedJetCashMissilesSpeedAndAltitude()
	{
		PlayerPrefs.SetInt("helinum", 4);
		PlayerPrefs.SetInt("cash", 1234);
		// The HUD shows two more guided missiles than are saved, so 3 saved reads "5".
		Open("Scene_1", 3);
		Do("wait 0.1");
		Assert.True(Shown("Jet4") && !Shown("Jet0"));
		Assert.Equal("1234", Text("Cash"));
		Assert.Equal("5", Text("GuidedMissiles"));
		Assert.Equal("300KN", Text("Speed"));
		Assert.Equal(" 1000ft", Text("Altitude"));
		Do("tilt 0 1 0", "wait 1");
		Assert.True(int.Parse(Text("Altitude").Trim().Replace("ft", "")) > 1000);
		Do("click Switch");
		Assert.False(Shown("Speedmeter") || Shown("Altmeter"));
	}

	[Fact]
	public void GuidedMissilesFireWithACooldownAndTheOfferRefillsThem()
	{
		Open("Scene_2", 1);
		// With one saved the HUD starts at 3; firing takes it to 2 and the saved count to 0.
		Do("wait 1.6", "click FireGMissile");
		Assert.Equal(1, Count("missile(Clone)"));
		Assert.Equal("2", Text("GuidedMissiles"));
		Assert.Equal(0, PlayerPrefs.GetInt("guidedmissile"));
		Assert.Equal(Color.red, Obj("LeftMissile").GetComponent<Image>().color);
		// A second press without the 1.6 s wait is ignored, so the count stays at 2.
		Do("click FireGMissile");
		Assert.Equal("2", Text("GuidedMissiles"));
		Do("wait 1.6", "click FireGMissile", "wait 1.6", "click FireGMissile");
		Assert.Equal(0.5f, Obj("FireGuided").GetComponent<Image>().color.a);
		// Firing with none left opens the offer and stops time; the rewarded ad refills to the
		// reward count within 2.1 s and restores the button and time.
		Do("wait 1.6", "click FireGMissile");
		Assert.True(Shown("GuidedMissileOffer") && Time.timeScale < 0.001f);
		Do("click Watch_Rewarded", "wait 2.1");
		Assert.False(Shown("GuidedMissileOffer"));
		Assert.Equal(AdsManager.GuidedMissileReward.ToString(), Text("GuidedMissiles"));
		Assert.Equal(1f, Obj("FireGuided").GetComponent<Image>().color.a);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissilesDestroyTheTargetTheyHitOrThoseNearbyAndGoAfterThreeSeconds()
	{
		Open("Scene_1", 5);
		// A direct hit removes both the target and the missile and leaves one explosion.
		Do("wait 1.6", "click FireGMissile", "hit missile(Clone) Target3");
		Assert.Equal(0, Count("Target3") + Count("missile(Clone)"));
		Assert.Equal(1, Count("Explosion(Clone)"));
		// Hitting the turret takes out Target1 within 0.5 s, while Target2 stays.
		Do("wait 1.6", "click FireGMissile", "hit missile(Clone) Turret", "wait 0.5");
		Assert.Equal(0, Count("Target1"));
		Assert.Equal(1, Count("Target2"));
		// A missile that hits nothing still exists at 2.9 s and is gone, with an explosion, by 3.1
		// s.
		Do("wait 1.6", "click FireGMissile", "wait 2.9");
		Assert.Equal(1, Count("missile(Clone)"));
		Do("wait 0.2");
		Assert.Equal(0, Count("missile(Clone)"));
		Assert.Equal(1, Count("Explosion(Clone)"));
	}

	[Fact]
	public void DestroyingTheEnemyJetsCompletesTheMissionOnce()
	{
		Open("Scene_1");
		// Within 5 s of the last enemy jet going down the dialog opens, time stops and level 3 is
		// saved; the sound and the ad line are each printed exactly once.
		Do("destroy EnemyJet1", "destroy EnemyJet2", "wait 5");
		Assert.True(Shown("MissionCompleteDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, PlayerPrefs.GetInt("SavedLevel"));
		string printed = Printed();
		Assert.Single(printed.Split('\n'), l => l.StartsWith("sound mission complete"));
		Assert.Single(printed.Split('\n'), l => l == "ad: interstitial");
	}

	[Fact]
	public void InTheLastLevelOneJetLeftIsAnnouncedOnce()
	{
		Open("Scene_5");
		// With one of the two jets down the announcement plays once; the second kill in the last
		// level loads the menu.
		Do("destroy EnemyJet2", "wait 5");
		Assert.Single(Printed().Split('\n'), l => l.StartsWith("sound one target remaining"));
		Do("destroy EnemyJet1", "wait 0.1");
		Assert.Equal("Scene_3Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LosingThePlayerOrRunningOutOfTimeFailsTheMission()
	{
		Open("Scene_3");
		// The failed dialog opens within 1.1 s of losing the player.
		Do("destroy Player", "wait 1.1");
		Assert.True(Shown("MissionFailedDialog"));
		Assert.Equal(0, Time.timeScale);
		Do("click reloadScene");
		Assert.True(Shown("Player") && !Shown("MissionFailedDialog"));
		// Waiting 302 s runs the mission's clock out.
		Do("wait 302");
		Assert.True(Shown("MissionFailedDialog"));
		Do("click replay");
		Assert.Equal("Scene_3", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Do("destroy Player", "wait 1.1", "click Menu");
		Assert.Equal("Scene_3Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LandingSlowlyWithTheBaseGoneCompletesScene4d()
	{
		Open("Scene4d");
		// Landing with the enemy base still standing completes nothing, even after 8 s.
		Do("hit Player Runway", "wait 8");
		Assert.False(Shown("MissionCompleteDialog"));
		Do("load Scene4d", "destroy EnemyBase", "hit Player Runway", "wait 7.1");
		// The unlock is saved between 7.1 s and 8.4 s after touchdown, with level 5 and a star
		// score near 0.97.
		Assert.Equal(0, PlayerPrefs.GetInt("UnLockedLevel"));
		Do("wait 0.3", "wait 1");
		Assert.Equal(5, PlayerPrefs.GetInt("UnLockedLevel"));
		Assert.InRange(PlayerPrefs.GetFloat("star4"), 0.96f, 0.98f);
		Assert.True(Shown("MissionCompleteDialog"));
	}

	[Fact]
	public void PauseStopsTimeAndTheRadarAndTheBackKeyResumes()
	{
		Open("Scene_2");
		Do("click pause", "wait 0.4");
		Assert.True(Shown("PauseMenu") && !Shown("TopBar"));
		Assert.False(Obj("Player").GetComponent<RadarSystem>().enabled);
		Assert.Equal(0, Time.timeScale);
		// The tilt held when resuming becomes the new level, so x reads 0.5.
		Do("tilt 0.5 0 0", "key escape");
		Assert.True(Shown("TopBar") && !Shown("PauseMenu"));
		Assert.True(Obj("Player").GetComponent<RadarSystem>().enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.5f, AccelerometerCalibrator.level.x);
		// The second press falls in the cooldown, so the third empties the missiles; escape then
		// leaves the offer closed.
		Do("wait 1.6", "click FireGMissile", "click FireGMissile", "wait 1.6", "click FireGMissile", "key escape");
		Assert.False(Shown("GuidedMissileOffer"));
	}

	[Fact]
	public void ExitMenuFillsTheLoadingBarShowsAnAdThenOpensTheMenu()
	{
		Open("Scene_1");
		// The ad appears between 2.9 s and 3.1 s after Exit, with the bar about a third full; the
		// menu loads between 8.9 s and 9.1 s.
		Do("click pause", "wait 0.4", "click ExitMenu", "wait 2.9");
		Assert.DoesNotContain("Heyzap interstitial", Printed());
		Do("wait 0.2");
		Assert.Contains("Heyzap interstitial", Printed());
		Assert.InRange(Fill("LoadingBar"), 0.33f, 0.36f);
		Do("wait 5.8");
		Assert.Equal("Scene_1", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("Scene_3Menu", Application.loadedLevelName);
	}

	[Fact]
	public void NextOpensTheFollowingLevelAndAfterTheLastTheMenu()
	{
		Open("Scene_3");
		Do("click next");
		Assert.Equal("Scene_4", Application.loadedLevelName);
		Do("load Scene_5", "click next");
		Assert.Equal("Scene_3Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RollButtonsSetAndClearThePlayersAnimator()
	{
		Open("Scene_1");
		Animator roll = Obj("Player").GetComponent<Animator>();
		Do("click leftRole", "click RightRole");
		Assert.True(roll.bools["MultirolingN"] && roll.bools["Multiroling"]);
		Do("click RoleStop");
		Assert.False(roll.bools["MultirolingN"] || roll.bools["Multiroling"]);
	}

	[Fact]
	public void TheSmallScriptsMoveTurnAndRollTheirObjects()
	{
		Open("Scene_1");
		Do("wait 1");
		Assert.Equal(4015, Speed("Wingman"), 0);
		Assert.Equal(3050, Speed("EnemyJet1"), 0);
		Assert.False(Obj("EnemyJet1").GetComponent<Animator>().bools.ContainsKey("Multiroling"));
		Do("wait 1.1");
		Assert.True(Obj("EnemyJet1").GetComponent<Animator>().bools["Multiroling"]);
		Vector3 toPlayer = Obj("Player").transform.position - Obj("Turret").transform.position;
		// The turret's forward axis differs from the unit vector to the player by under 0.01, so
		// it aims at the player.
		Assert.InRange((Obj("Turret").transform.rotation * Vector3.forward - toPlayer * (1 / toPlayer.magnitude)).magnitude, 0, 0.01f);
		Do("tilt 1 0 0", "click Switch", "wait 0.5");
		float chase = Obj("ChaseCam").transform.eulerAngles.y, player = Obj("Player").transform.eulerAngles.y;
		// After a right tilt the chase camera's yaw trails the player's, staying between zero and
		// it.
		Assert.True(chase > 0 && chase < player);
	}
}
