/*
 * Opens the jet store with a chosen saved jet and cash and checks paging, unlocking, buying, the
 * cash offer and leaving. Jet checks that all eleven jets show together with their panels and
 * returns the single index shown.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	public StoreTests() : base(null) { }

	static void Open(int jet, int cash)
	{
		PlayerPrefs.SetInt("helinum", jet);
		PlayerPrefs.SetInt("cash", cash);
		Do("load Scene_Store");
	}

	/// <summary>The only jet and panel shown.</summary>
	static int Jet()
	{
		// Indices 0 to 10; a jet whose panel is hidden, or the reverse, fails the second assert.
		int[] shown = Enumerable.Range(0, 11).Where(i => Shown("Jet" + i) && Shown("Panel" + i)).ToArray();
		Assert.Equal(11, Enumerable.Range(0, 11).Count(i => Shown("Jet" + i) == Shown("Panel" + i)));
		return Assert.Single(shown);
	}

	[Fact]
	public void OpensOnTheSavedJetWithCashAndMusic()
	{
		PlayerPrefs.SetFloat("music", 0.25f);
		Open(3, 777);
		Assert.Equal(3, Jet());
		Assert.Equal("777", Text("Cash"));
		Assert.Equal(0.25f, Camera.main.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ButtonPagingStopsAtBothEnds()
	{
		Open(0, 0);
		Do("click btnBack");
		Assert.Equal(0, Jet());
		// Twelve presses from 0 stop at the last jet, 10.
		for (int i = 0; i < 12; i++)
			Do("click btnNext");
		Assert.Equal(10, Jet());
		Do("click btnBack");
		Assert.Equal(9, Jet());
	}

	[Fact]
	public void DelayedPagingWrapsAndIgnoresASecondPress()
	{
		Open(0, 0);
		// Previous waits about 0.2 s before paging and wraps from 0 to 10; a second Next during
		// the delay is dropped.
		Do("click previous");
		Assert.Equal(0, Jet());
		Do("wait 0.2");
		Assert.Equal(10, Jet());
		Do("click next", "click next", "wait 0.2");
		Assert.Equal(0, Jet());
		Do("click next", "wait 0.2");
		Assert.Equal(1, Jet());
		Do("click btnBack", "click previous", "wait 0.2");
		Assert.Equal(10, Jet());
		Assert.DoesNotContain("Exception", Printed());
	}

	[Fact]
	public void EachJetShowsPlayOnlyOnceUnlocked()
	{
		Open(0, 0);
		Assert.True(Shown("Play") && !Shown("Buy"));
		Do("click btnNext", "click btnNext");
		Assert.True(Shown("Buy") && !Shown("Play"));
		// The unlock flag shows once the jet is shown again, after paging away and back.
		PlayerPrefs.SetInt("rafale", 1);
		Do("click btnNext", "click btnBack");
		Assert.True(Shown("Play") && !Shown("Buy"));
	}

	[Fact]
	public void BuyingTakesThePriceAndARestartKeepsIt()
	{
		string file = Path.GetTempFileName();
		File.Delete(file);
		Host.Start(file);
		Open(8, 100000);
		// Jet 8 costs 88000: 100000 - 88000 leaves 12000, and the jet stays unlocked across the
		// restart.
		Do("click Buy");
		Assert.Equal(12000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(4, PlayerPrefs.GetInt("boosts"));
		Assert.True(Shown("Play") && !Shown("Buy"));
		Do("quit");
		Host.Start(file);
		File.Delete(file);
		Assert.Equal(1, PlayerPrefs.GetInt("mig25"));
		Assert.Equal(12000, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void TooLittleCashOpensTheOfferUntilClosed()
	{
		// Jet 10 costs more than 124999, so the cash stays untouched and the offer hides the
		// paging and action buttons while time is nearly stopped.
		Open(10, 124999);
		Do("click Buy");
		Assert.Equal(124999, PlayerPrefs.GetInt("cash"));
		Assert.True(Shown("CashOffer") && MyStoreController.isCash);
		Assert.False(Shown("Next") || Shown("Previous") || Shown("Play") || Shown("Buy"));
		Assert.True(Time.timeScale < 0.001f);
		Do("click ClosePurchaseBundle");
		Assert.True(Shown("Next") && Shown("Previous") && Shown("Buy") && !Shown("Play") && !Shown("CashOffer"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheRewardedVideoPaysAndClosesTheOffer63FramesLater()
	{
		Open(1, 0);
		Do("click Buy", "click show_rewarded");
		Assert.Contains("ad: rewarded video", Printed());
		Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
		// The loop runs 61 frames at 1/30 s with the offer still open; the next frame closes it.
		for (int frame = 2; frame < 63; frame++)
			Engine.Frame(1f / 30);
		Assert.True(Shown("CashOffer"));
		Engine.Frame(1f / 30);
		Assert.False(Shown("CashOffer"));
		Assert.Equal("5000", Text("Cash"));
	}

	[Fact]
	public void PlaySavesTheJetAndTheBackKeyReturnsToTheMenu()
	{
		Open(0, 0);
		Do("click btnNext", "click Play");
		Assert.Equal(1, PlayerPrefs.GetInt("helinum"));
		Assert.Equal("Scene_Levels", Application.loadedLevelName);
		// In storeScene2 the back key returns to the menu.
		Do("load storeScene2", "key escape");
		Assert.Equal("Scene_3Menu", Application.loadedLevelName);
	}
}
