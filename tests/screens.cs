/*
 * Walks the screens before and after play: each test opens one scene with PlayerPrefs cleared by
 * play, sets prefs or starts the time server, then checks the scene name, prefs and captured
 * console lines. Without serve, no day is stored and the daily wheel stays hidden; with serve, the
 * given day text is stored. Waits are split just before each timeout, so each timing is checked
 * from both sides.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens around the play modes: splash, daily wheel, menu, lottery, mode select and the
/// end-of-run buttons.
/// </summary>
public class screens : play {
	[Fact]
	public void splash_signs_in_then_loads_the_daily_reward_after_two_seconds () {
		open<splash> ("splash", "wait 1.9");
		Assert.Equal ("splash", scene);
		run ("wait 0.1");
		Assert.Equal ("dailyreward", scene);
		// sees searches all captured output, so this only shows the line was printed at some
		// point.
		sees ("gagal");
	}

	[Fact]
	public void daily_with_no_day_goes_to_the_menu_after_three_seconds_without_a_reward () {
		daily wheel = open<daily> ("dailyreward", "wait 2.9");
		Assert.Equal ("dailyreward", scene);
		run ("wait 0.1");
		Assert.Equal ("Menu", scene);
		Assert.False (wheel.dailynya.activeSelf);
		// Neither day pref holds a day when no server answered.
		Assert.Equal ("", PlayerPrefs.GetString ("dailyreward"));
		Assert.Equal ("", PlayerPrefs.GetString ("date"));
	}

	[Fact]
	public void daily_wheel_pays_by_its_final_angle_then_goes_to_the_menu () {
		// The time server answers with this fixed day, so the prefs can be compared as exact text.
		serve ("13 December 2026");
		daily wheel = open<daily> ("dailyreward", "wait 3");
		Assert.True (wheel.dailynya.activeSelf);
		Assert.True (wheel.tombol.interactable);
		Assert.Equal ("13 December 2026", PlayerPrefs.GetString ("date"));
		Assert.Equal ("13 December 2026", PlayerPrefs.GetString ("dailyreward"));
		run ("tap push");
		Assert.False (wheel.tombol.interactable);
		// The spin lasts an unknown number of frames, so the test steps 0.01 seconds until coins
		// arrive.
		while (coins == 0) {
			run ("wait 0.01");
		}
		float z = wheel.puteran.transform.eulerAngles.z;
		// Maps the resting angle to a prize by quarter turn: below 90 pays 10, below 180 pays 50,
		// below 270 pays 20, and anything else pays 30. For example, z 200 pays 20.
		int prize = z < 90 ? 10 : z < 180 ? 50 : z < 270 ? 20 : 30;
		Assert.Equal (prize, coins);
		Assert.Equal ("Kamu Dapat " + prize + " Coin", wheel.textnya.GetComponent<Text> ().text);
		sees ("Analytics DailyReward coin=" + prize);
		// The message is filled in at payout but is only shown two seconds later, when the wheel
		// panel hides.
		Assert.False (wheel.textnya.activeSelf);
		run ("wait 2");
		Assert.True (wheel.textnya.activeSelf);
		Assert.False (wheel.dailynya.activeSelf);
		run ("wait 3");
		Assert.Equal ("Menu", scene);
		// After the scene change the wheel's angle is still the one it stopped at.
		Assert.Equal (z, wheel.puteran.transform.eulerAngles.z);
	}

	[Fact]
	public void daily_on_the_same_day_again_goes_straight_to_the_menu () {
		serve ("13 December 2026");
		// A stored reward day equal to the server's day loads the menu with no coins paid.
		PlayerPrefs.SetString ("dailyreward", "13 December 2026");
		daily wheel = open<daily> ("dailyreward", "wait 3");
		Assert.Equal ("Menu", scene);
		Assert.False (wheel.dailynya.activeSelf);
		Assert.Equal (0, coins);
	}

	[Fact]
	public void menu_shows_coins_gives_the_gift_and_shares_the_valentine_bus () {
		PlayerPrefs.SetString ("date", "14 February 2027");
		PlayerPrefs.SetInt ("teloletCoin", 5);
		menuScript menu = open<menuScript> ("Menu", "wait 0.01");
		Assert.True (menu.dapetcoin.activeSelf);
		// The first menu frame adds a 100-coin gift to the 5 stored coins, giving 105.
		Assert.Equal (105, coins);
		// 105 reads 5, 0, 1, so the menu display also fills from the last digit.
		Assert.Equal (new[] { "angka[5]", "angka[0]", "angka[1]" }, menu.coinUI.scoreImg.Take (3).Select (i => i.sprite.name));
		Assert.True (menu.fbshare.activeSelf);
		run ("tap facebookbutton");
		Assert.False (menu.fbshare.activeSelf);
		sees ("OpenURL http://www.facebook.com/dialog/feed?app_id=", "Analytics Event Bus Valentine=1");
		// The share tap unlocks bus29, selects it and marks the event claimed.
		Assert.Equal (1, PlayerPrefs.GetInt ("bus29"));
		Assert.Equal (29, PlayerPrefs.GetInt ("selectBus"));
		Assert.Equal (1, PlayerPrefs.GetInt ("eventValentine"));
		// Leaderboard and achievements only print, so all three taps fit in one opening; the last
		// tap loads gacha.
		run ("tap leaderButton", "tap achievButton", "tap gachaButton");
		sees ("ShowLeaderboardUI", "ShowAchievementsUI");
		Assert.Equal ("gacha", scene);
		open<menuScript> ("Menu", "tap shopButton");
		Assert.Equal ("Shop", scene);
		// Escape on the menu sets the engine's quit flag instead of loading a scene.
		open<menuScript> ("Menu", "key Escape");
		Assert.True (engine.quit);
	}

	[Fact]
	public void menu_gift_is_given_once_and_the_valentine_offer_needs_february_unclaimed () {
		PlayerPrefs.SetString ("date", "14 March 2027");
		// A March date hides the offer; February with eventValentine already set to 1 hides it
		// too.
		Assert.False (open<menuScript> ("Menu", "wait 0.01").fbshare.activeSelf);
		PlayerPrefs.SetString ("date", "14 February 2027");
		PlayerPrefs.SetInt ("eventValentine", 1);
		menuScript menu = open<menuScript> ("Menu", "wait 0.01");
		Assert.False (menu.fbshare.activeSelf);
		Assert.False (menu.dapetcoin.activeSelf);
		// Coins stay at 100 across both openings and the gift panel stays off, so the gift is paid
		// only once.
		Assert.Equal (100, coins);
	}

	[Fact]
	public void lottery_draws_a_bus_and_shows_it_spinning () {
		PlayerPrefs.SetInt ("teloletCoin", 150);
		gachaScript gacha = open<gachaScript> ("gacha", "tap buyButton");
		// One draw takes 100 of the 150 coins, selects a bus from 0 to 19 and marks that bus
		// owned.
		Assert.Equal (50, coins);
		int bus = PlayerPrefs.GetInt ("selectBus");
		Assert.InRange (bus, 0, 19);
		Assert.Equal (1, PlayerPrefs.GetInt ("bus" + bus));
		Assert.False (gacha.akhiran.activeSelf);
		run ("wait 1");
		// The result panel shows only after a second; for a new bus, play is shown and the
		// already-owned text is hidden.
		Assert.True (gacha.akhiran.activeSelf);
		Assert.True (gacha.playbt.gameObject.activeSelf);
		Assert.False (gacha.txtalreadyhave.activeSelf);
		Transform skin = GameObject.Find ("bus").transform;
		float angle = skin.eulerAngles.z;
		run ("wait 0.5");
		// Half a second turns the shown bus 310 degrees around z, compared modulo 360: from 40 it
		// would read 350.
		Assert.Equal ((angle + 310) % 360, skin.eulerAngles.z, 2);
		run ("tap playButton", "tap menuButton");
		// playButton and then menuButton lead to upgrade.
		Assert.Equal ("upgrade", scene);
	}

	[Fact]
	public void lottery_is_off_below_100_coins_and_refunds_50_for_an_owned_bus () {
		PlayerPrefs.SetInt ("teloletCoin", 99);
		PlayerPrefs.SetInt ("selectBus", 3);
		// With 99 coins the buy button is off from the first frame, so the tap changes neither
		// coins nor the selected bus.
		gachaScript gacha = open<gachaScript> ("gacha", "wait 0.01", "tap buyButton", "wait 1");
		Assert.False (gacha.btnBuy.interactable);
		Assert.False (gacha.jari.activeSelf);
		Assert.Equal (99, coins);
		Assert.Equal (3, PlayerPrefs.GetInt ("selectBus"));
		sees ("btnBuy is off");
		for (int i = 0; i < 20; i++) {
			PlayerPrefs.SetInt ("bus" + i, 1);
		}
		PlayerPrefs.SetInt ("teloletCoin", 100);
		gacha = open<gachaScript> ("gacha", "tap buyButton", "wait 1");
		Assert.True (gacha.jari.activeSelf);
		// A repeat draw takes 100 and refunds 50, so 100 coins become 50.
		Assert.Equal (50, coins);
		Assert.True (gacha.txtalreadyhave.activeSelf);
		run ("key Escape");
		Assert.Equal ("Menu", scene);
	}

	[Fact]
	public void mode_select_loads_only_the_first_pick () {
		gameMode mode = open<gameMode> ("upgrade");
		mode.playButton2 ();
		// Both picks are made in the same frame.
		mode.playButton1 ();
		run ("wait 0.01");
		Assert.Equal ("PlayScene2", scene);
		sees ("Analytics GameMode Speed=1");
		// Only PlayScene2 loads and only Speed is logged, so the first pick wins and the second is
		// ignored.
		Assert.DoesNotContain ("Telolet=1", printed.ToString ());
		// A fresh opening shows that playButton1 alone loads PlayScene and logs Telolet.
		open<gameMode> ("upgrade", "tap playButton1");
		Assert.Equal ("PlayScene", scene);
		sees ("Analytics GameMode Telolet=1");
	}

	[Fact]
	public void end_of_run_share_pays_20_through_the_players_bus_in_each_mode () {
		PlayerPrefs.SetInt ("teloletCoin", 10);
		uiscript ui = open<uiscript> ("PlayScene", "wait 0.01", "tap facebookbutton", "tap leaderButton");
		// Sharing at game over adds 20 to the 10 stored coins; the share URL carries score 0.
		Assert.Equal (30, coins);
		Assert.False (ui.fbshare.activeSelf);
		sees ("Score+%3A0&", "ShowLeaderboardUI YOUR_TELOLET_LEADERBOARD_ID");
		open<uiscript> ("PlayScene2", "wait 2", "tap facebookbutton", "tap leaderButton", "tap playButton");
		// A second share, after two seconds in PlayScene2, reaches 50 coins, carries score 2 and
		// uses the speed leaderboard.
		Assert.Equal (50, coins);
		sees ("Score+%3A2&", "ShowLeaderboardUI YOUR_SPEED_LEADERBOARD_ID");
		// playButton reloads PlayScene2, so times counts its scene line twice in the captured
		// output.
		Assert.Equal (2, times ("scene PlayScene2"));
		open<uiscript> ("PlayScene", "tap gachaButton");
		Assert.Equal ("gacha", scene);
	}
}
