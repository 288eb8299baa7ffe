// The menu, shop, store, ads and leaderboard jobs (M1 to M13 of JOBS.md) through their stand-ins.
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	const string shop = "click MainMenuManager.Button_Shop";
	/// <summary>
	/// This reads the saved coinsScore, which is 0 when unset.
	/// </summary>
	static int Coins => PlayerPrefs.GetInt("coinsScore");
	/// <summary>
	/// GameObject.Find only matches active objects, so the named button must be shown.
	/// </summary>
	static string Icon(string button) => GameObject.Find(button).GetComponent<Image>().sprite.name;

	[Fact]
	public void M1_MenuShowsTheSavedCoins()
	{
		Start();
		// This is set after Start but before the menu loads, so the menu reads 42.
		PlayerPrefs.SetInt("coinsScore", 42);
		Do(toMenu);
		Assert.Equal("42", Label("Coins"));
	}

	[Fact]
	public void M2_SoundButtonSwitchesMusicTheIconAndEverySound()
	{
		Start();
		string output = Do(toMenu, "click MainMenuManager.Button_SoundOnOff");
		// The first click turns sound off, so the click itself plays nothing and Music is saved as
		// 0.
		Assert.DoesNotContain("sound", output);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		// Only the icon of the current language changes: before ENGLISH is set, the English icon
		// goes off and the Arabic one stays on.
		Assert.Equal(new[] { "soundOffEnglish", "soundOnArabic" }, new[] { Icon("SoundButtonEnglish"), Icon("SoundButtonArabic") });
		PlayerPrefs.SetInt("ENGLISH", 0);
		// With ENGLISH at 0, the click turns sound back on and plays ClickSFX, but only the Arabic
		// icon is refreshed, so the English one stays off.
		Assert.Contains("sound ClickSFX", Do("click MainMenuManager.Button_SoundOnOff"));
		Assert.Equal(new[] { "soundOffEnglish", "soundOnArabic" }, new[] { Icon("SoundButtonEnglish"), Icon("SoundButtonArabic") });
		PlayerPrefs.SetInt("ENGLISH", 1);
		Do("click MainMenuManager.Button_SoundOnOff");
		output = Do(toGame, "wait 1.3") + ShootAt(Bricks[0].transform.position) + PickUpExtraBall() + Do("click MyPauseManager.Button_SetPauseUIState");
		Assert.True(BallManager.scrStatic_ballManager.i_extraBallCount > 0);
		// With sound off, hits, pickups and pausing print no sound line, and the pause screen's
		// button turns sound on again.
		Assert.DoesNotContain("sound", output);
		Assert.Contains("sound ClickSFX", Do("click MyPauseManager.Button_SoundOnOff"));
		Assert.Equal("soundOnEnglish", Icon("SoundButtonEnglish"));
	}

	[Fact]
	public void M3_ClosingTheLanguageMenuRefreshesTheSoundIcon()
	{
		Start();
		PlayerPrefs.SetInt("Music", 0);
		Do(toMenu, "click MainMenuManager.Button_Language");
		Assert.True(Shown("LanguageMenu"));
		PlayerPrefs.SetInt("ENGLISH", 0);
		Do("click MainMenuManager.Button_Language_Close");
		Assert.False(Shown("LanguageMenu"));
		// Closing the menu after switching to Arabic shows the saved Music 0 on the Arabic icon.
		Assert.Equal("soundOffArabic", Icon("SoundButtonArabic"));
	}

	[Fact]
	public void M4_OpeningTheShopReappliesTheSavedBall()
	{
		Start();
		PlayerPrefs.SetInt("Ball3", 1);
		PlayerPrefs.SetInt("SelectedBall", 3);
		Do(toMenu, shop);
		ShopManager manager = Find<ShopManager>();
		// Ball numbers start at 1 and the lists at 0, so ball 3 is index 2.
		Assert.True(manager.ballButtons[2].GetComponent<Outline>().enabled);
		Assert.False(manager.ballButtons[2].transform.Find("Lock").gameObject.activeSelf);
		Assert.Equal(manager.ballColors[2], manager.ballPrefab.GetComponent<SpriteRenderer>().color);
		Do("click MainMenuManager.Button_Shop_Close");
		Assert.False(Shown("ShopMenu"));
	}

	[Fact]
	public void M5_BallsAreBoughtAtTheirPriceAndColourTheGamesBalls()
	{
		Start();
		PlayerPrefs.SetInt("coinsScore", 60);
		Do(toMenu, shop, "click ShopManager.SelectBall 2");
		ShopManager manager = Find<ShopManager>();
		// Going from 60 coins to 10 means ball 2 costs 50. Ball 3 costs more than 10, so it shows
		// LessCoins and stays unbought.
		Assert.Equal((10, "10", 1), (Coins, Label("Coins"), PlayerPrefs.GetInt("Ball2")));
		Assert.True(manager.ballButtons[1].GetComponent<Outline>().enabled);
		Assert.False(manager.ballButtons[1].transform.Find("Lock").gameObject.activeSelf);
		Do("click ShopManager.SelectBall 3");
		Assert.True(Shown("LessCoins"));
		Assert.Equal((10, 0), (Coins, PlayerPrefs.GetInt("Ball3")));
		// By then LessCoins is hidden, and choosing the owned balls 1 and 2 costs nothing.
		Do("wait 0.4", "click ShopManager.SelectBall 1", "click ShopManager.SelectBall 2");
		Assert.False(Shown("LessCoins"));
		Assert.Equal((10, 2), (Coins, PlayerPrefs.GetInt("SelectedBall")));
		PlayerPrefs.SetInt("coinsScore", 500);
		Do("click ShopManager.SelectBall 6");
		// Ball 6 costs 200 (500 to 300) and ball 7 costs 300 (300 to 0); the game's balls then
		// take ball 7's colour, ballColors[6].
		Assert.Equal(300, Coins);
		Do("click ShopManager.SelectBall 7", toGame, "wait 0.3");
		Assert.Equal(0, Coins);
		Assert.Equal(manager.ballColors[6], Named("Ball").First().GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void M6_ThumbsOpensTheStorePage()
	{
		const string page = "OpenURL https://play.google.com/store/apps/details?id=com.example.bouncegame";
		Start();
		// Application.OpenURL prints "OpenURL " and the address, and the menu, pause and end
		// screens must each print it.
		Assert.Contains(page, Do(toMenu, "click MainMenuManager.Button_Thumbs"));
		Assert.Contains(page, Do(toGame, "wait 0.3", "click MyPauseManager.Button_Thumbs"));
		Assert.Contains(page, Do("click MyEndManager.Button_Thumbs"));
	}

	[Fact]
	public void M7_EscapeQuitsFromTheMenu()
	{
		Start();
		Do(toMenu, "key Escape");
		Assert.True(World.quit);
	}

	[Fact]
	public void M8_PurchasesAreRefusedUnpaidAndGrantedWhenPaid()
	{
		Start();
		string output = Do(toMenu, shop, "click MainMenuManager.Button_NoAds", "click ShopManager.BuyCoinPack1");
		// Before testMarketPays is set, neither purchase is granted: there is no ADS key and no
		// coins.
		Assert.Contains("OnUnexpectedErrorInStorepurchase of coin_pack_300 not paid", output);
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("ADS"), Coins));
		SoomlaStore.testMarketPays = true;
		Do("click ShopManager.BuyCoinPack1");
		Assert.Equal((300, "300"), (Coins, Label("Coins")));
		Do("click ShopManager.BuyCoinPack2", "click ShopManager.BuyCoinPack3", "click MainMenuManager.Button_NoAds");
		// Pack 1 adds 300 and packs 2 and 3 together add 1500, giving 1800.
		Assert.Equal((1800, 1), (Coins, PlayerPrefs.GetInt("ADS")));
		PlayerPrefs.DeleteKey("ADS");
		Do("click MainMenuManager.Button_Restore");
		// Restore brings back the removed ADS flag but grants no coins again.
		Assert.Equal((1800, 1), (Coins, PlayerPrefs.GetInt("ADS")));
		output = Do(toGame, "wait 1.3", "click MyPauseManager.Button_SetPauseUIState");
		Assert.DoesNotContain("AdMob", output);
		// With ADS at 1, neither the AdMob banner nor an interstitial is printed.
		Assert.DoesNotContain("interstitial", output);
		PlayerPrefs.DeleteKey("ADS");
		Do("click MyPauseManager.Button_NoAds");
		Assert.Equal(1, PlayerPrefs.GetInt("ADS"));
		Do("click MyPauseManager.Button_MainMenu", "wait 0.3", shop, "click ShopManager.BuyCoinPack1");
		// Pack 1 still adds 300 after the trip back to the menu: 1800 + 300 = 2100.
		Assert.Equal(2100, Coins);
	}

	[Fact]
	public void M9_WatchingAVideoAddsTwentyCoinsOnce()
	{
		Start();
		Do(toMenu, shop, "click ShopManager.WatchVideo");
		Assert.Equal((20, "20"), (Coins, Label("Coins")));
		Do(toGame, "wait 0.3", "click MyPauseManager.Button_MainMenu", "wait 0.3", shop, "click ShopManager.WatchVideo");
		// A second video, after a round trip through the game, adds another 20.
		Assert.Equal(40, Coins);
	}

	[Fact]
	public void M10_BannerIsRequestedUnlessAdsAreRemoved()
	{
		Start();
		// The banner line names the id, the size and the bottom placement, and once ADS is 1 the
		// game requests no banner.
		Assert.Contains("AdMob: banner ANDROID_BANNER_ID 320x50 at Bottom", Do(toMenu));
		PlayerPrefs.SetInt("ADS", 1);
		Assert.DoesNotContain("AdMob", Do(toGame, "wait 0.3"));
	}

	[Fact]
	public void M11_UnityAdsShowOnceReadyAndOnTheButton()
	{
		Start();
		// Reaching the menu prints exactly one "ad shown" line, and the button shows another.
		Assert.Single(Do(toMenu).Split('\n'), line => line.StartsWith("Unity Ads: ad shown"));
		Assert.Contains("Unity Ads: ad shown", Do("click UnityAds.BtnShow"));
	}

	[Fact]
	public void M12_EndScreenPostsTheBestAndTheButtonsShowTheBoard()
	{
		Start(debug: true);
		PlayerPrefs.SetInt("bestRoundScore", 6);
		string output = Do(loseQuickly);
		Assert.Contains("Play Games: signed in", output);
		// Signing in happens on the way to the end screen, and with a saved best of 6 nothing is
		// reported.
		Assert.DoesNotContain("reported", output);
		PlayerPrefs.SetInt("bestRoundScore", 1);
		output = Do("click MyEndManager.Button_Replay", "wait 0.3") + Do(loseQuickly.Skip(2).ToArray());
		// With the best set to 1, the end screen posts 1, and both the end and menu buttons print
		// the board with that score.
		Assert.Contains("score 1 reported to LEADERBOARD_TOP_SCORES_ID", output);
		Assert.Contains("LEADERBOARD_TOP_SCORES_ID: 1", Do("click MyEndManager.Button_Leaderboard"));
		Assert.Contains("LEADERBOARD_TOP_SCORES_ID: 1", Do("click MyEndManager.Button_MainMenu", "wait 0.3", "click MainMenuManager.Button_Leaderboard"));
	}

	[Fact]
	public void M13_ResetScoresDeletesBestAndCoins()
	{
		Start();
		PlayerPrefs.SetInt("bestRoundScore", 5);
		PlayerPrefs.SetInt("coinsScore", 9);
		Do(toMenu, "click ResetScores.Function_ResetScores");
		// Resetting removes both keys rather than setting them to 0.
		Assert.False(PlayerPrefs.HasKey("bestRoundScore") || PlayerPrefs.HasKey("coinsScore"));
	}
}
