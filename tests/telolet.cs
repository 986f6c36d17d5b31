/*
 * Drives the telolet round of busScript. The tutorial helper plays the intro and a fixed
 * right-then-up tutorial. Later tests start a round with a teloletcol hit and answer it from
 * bus.petunjuk, which right and wrong turn into swipe commands. Arrow state is read from alpha and
 * sprite names. Setting the score by hand before a round selects its kind: tests use 60, 100 and
 * 170.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The telolet round of busScript, and its rewarded videos.
/// </summary>
public class telolet : play {
	// petunjuk holds 1 up, 2 down, 3 left, 4 right.
	static readonly string[] ways = { "", "swipe up", "swipe down", "swipe left", "swipe right" };
	busScript bus;

	/// <summary>
	/// The intro, then the tutorial through: right, up, then the horn. The crowd starts 6 ahead and
	/// the bus has not yet passed z 1, so the horn pays 6 on the 2 swipes.
	/// </summary>
	void tutorial () {
		bus = open<busScript> ("PlayScene", "wait 2.1", "hit Player tutorial", "swipe right", "swipe up", "tap pencetKlakson");
		Assert.Equal (8, bus.score);
	}

	string right (int arrow) {
		return ways [bus.petunjuk [arrow]];
	}

	string wrong (int arrow) {
		// Takes the next code round the cycle 1 to 4, wrapping 4 to 1, so it is never the right
		// swipe: code 4 gives swipe up.
		return ways [bus.petunjuk [arrow] % 4 + 1];
	}

	int shown () {
		// Arrows at full alpha are the ones the current round shows.
		return bus.arrowUI.Count (a => a.color.a == 1);
	}

	string sprite (int arrow) {
		return bus.arrowUI [arrow].sprite.name;
	}

	/// <summary>
	/// Swipes every shown arrow right; gives how many there were.
	/// </summary>
	int answer () {
		int count = shown ();
		for (int i = 0; i < count; i++) {
			run (right (i));
		}
		return count;
	}

	[Fact]
	public void intro_then_tutorial_takes_right_then_up_and_the_horn () {
		PlayerPrefs.SetInt ("teloletCoin", 7);
		bus = open<busScript> ("PlayScene", "wait 1.9");
		Assert.Equal ("visual", GameObject.Find ("bus").transform.parent.gameObject.name);
		// During the intro the bus model sits under visual and the camera is unparented; the
		// tutorial trigger parents the camera to the bus.
		Assert.Null (bus.cam.transform.parent);
		run ("wait 0.2", "hit Player tutorial");
		Assert.Equal (bus.transform, bus.cam.transform.parent);
		// A pending arrow's sprite index equals its direction code: 4 is right, 1 is up.
		Assert.Equal ("imageHolder[4]", sprite (0));
		Assert.Equal ("imageHolder[1]", sprite (1));
		run ("swipe up");
		// A wrong first swipe scores nothing; the two right swipes then score 1 each.
		Assert.Equal (0, bus.score);
		run ("swipe right", "swipe up");
		Assert.Equal (2, bus.score);
		Assert.Equal ("imageHolder[10]", bus.klakson.sprite.name);
		run ("tap pencetKlakson");
		Assert.Equal (8, bus.score);
		// Coins go from 7 to 8, one per horn, while scoreCounterBus takes the score of 8.
		Assert.Equal (8, coins);
		Assert.Equal (8, PlayerPrefs.GetInt ("scoreCounterBus"));
		Assert.Equal (0, shown ());
		run ("hit Player tutorial");
		// The tutorial trigger does nothing the second time; teloletcol starts a real round of 3
		// or 4 arrows at score 8.
		Assert.Equal (0, shown ());
		run ("hit Player teloletcol");
		Assert.InRange (shown (), 3, 4);
	}

	[Fact]
	public void round_scores_right_swipes_and_resets_on_a_wrong_one_or_an_early_horn () {
		// The counter starts at 99 so that this test's second horn makes it 100 and reports the
		// achievement.
		PlayerPrefs.SetInt ("honkCounterBus", 99);
		tutorial ();
		run ("hit Player teloletcol");
		run (right (0));
		int count = shown ();
		Assert.Equal (9, bus.score);
		// A right swipe adds 1 and switches the arrow to its answered sprite, its code plus 4.
		Assert.Equal ("imageHolder[" + (bus.petunjuk [0] + 4) + "]", sprite (0));
		run (wrong (1));
		Assert.Equal (9, bus.score);
		// A wrong swipe keeps the score but resets the sequence, so arrow 0 shows its pending
		// sprite again.
		Assert.Equal ("imageHolder[" + bus.petunjuk [0] + "]", sprite (0));
		for (int i = 0; i < count - 1; i++) {
			run (right (i));
		}
		run ("tap pencetKlakson");
		// A horn before the last arrow also resets the sequence, and no arrows are hidden.
		Assert.Equal ("imageHolder[" + bus.petunjuk [0] + "]", sprite (0));
		Assert.Equal (count, shown ());
		answer ();
		Assert.Equal ("imageHolder[10]", bus.klakson.sprite.name);
		run ("tap pencetKlakson");
		Assert.Equal (0, shown ());
		// Only a full answer readies the horn; that horn hides the arrows and adds the second
		// coin.
		Assert.Equal (2, coins);
		Assert.Equal (100, PlayerPrefs.GetInt ("honkCounterBus"));
		sees ("ReportProgress ACHIEVEMENT_HONK_PLACEHOLDER 100");
	}

	[Fact]
	public void a_swipe_after_the_last_arrow_is_a_miss_even_where_a_longer_sequence_was () {
		tutorial ();
		bus.score = 60;
		run ("hit Player teloletcol");
		answer ();
		run ("tap pencetKlakson");
		// After a longer round at score 60, a score of 0 starts a shorter round.
		bus.score = 0;
		run ("hit Player teloletcol");
		int count = answer ();
		// Swipes the code stored one past the last shown arrow.
		run (right (count));
		Assert.Equal (count, bus.score);
		Assert.Equal ("imageHolder[9]", bus.klakson.sprite.name);
		// The extra swipe adds nothing, the horn reads 9 instead of the 10 seen after a full
		// answer, and arrow 0 is pending again.
		Assert.Equal ("imageHolder[" + bus.petunjuk [0] + "]", sprite (0));
	}

	[Fact]
	public void memory_mode_hides_the_arrows_after_the_first () {
		tutorial ();
		bus.score = 100;
		run ("hit Player teloletcol");
		run (right (0));
		int count = shown ();
		Assert.InRange (count, 4, 6);
		// At score 100 the round shows 4 to 6 arrows, and after the first right swipe every later
		// one wears imageHolder[11].
		Assert.All (bus.arrowUI.Skip (1).Take (count - 1), a => Assert.Equal ("imageHolder[11]", a.sprite.name));
	}

	[Fact]
	public void reroll_mode_draws_the_rest_again_after_each_swipe () {
		tutorial ();
		bus.score = 170;
		run ("hit Player teloletcol");
		var drawn = new HashSet<string> ();
		for (int i = 0; i < 5; i++) {
			run (wrong (0));
			drawn.Add (string.Join (",", bus.petunjuk.Take (3)));
			Assert.All (Enumerable.Range (0, 3), k => Assert.Equal ("imageHolder[" + bus.petunjuk [k] + "]", sprite (k)));
		}
		// At score 170, each wrong swipe redraws the first three codes and their sprites match
		// them; five redraws must give more than one distinct triple.
		Assert.True (drawn.Count > 1);
	}

	[Fact]
	public void road_pieces_and_crowds_move_ahead_on_their_triggers () {
		bus = open<busScript> ("PlayScene", "wait 0.01");
		bus.transform.position = new Vector3 (0, 0, 10);
		run ("hit Player e0", "hit Player e1", "hit Player e2");
		Assert.Equal (6.63f, bus.e0.transform.position.z, 3);
		Assert.Equal (13.26f, bus.e1.transform.position.z, 3);
		// The three road pieces land at one, two and three steps of 6.63; the bus's z of 10 does
		// not enter these values.
		Assert.Equal (19.89f, bus.e2.transform.position.z, 3);
		run ("hit Player Telolet1");
		// The crowd trigger moves the other crowd 6 past the bus, 10 + 6 = 16, and flips
		// curTelolet; at bus z 20 it becomes 26.
		Assert.Equal (16, bus.telolet2.transform.position.z);
		Assert.Equal (1, bus.curTelolet);
		bus.transform.position = new Vector3 (0, 0, 20);
		run ("hit Player Telolet2");
		Assert.Equal (26, bus.telolet1.transform.position.z);
		Assert.Equal (0, bus.curTelolet);
	}

	[Fact]
	public void crash_shows_game_over_after_two_seconds_and_the_best_score_only_rises () {
		PlayerPrefs.SetInt ("teloletscore", 5);
		tutorial ();
		run ("hit Player obs1", "wait 1.9");
		Assert.False (bus.goUI.activeSelf);
		run ("wait 0.1");
		Assert.True (bus.goUI.activeSelf);
		Assert.Equal ("8", bus.scoretxt.text);
		Assert.Equal ("8", bus.toptxt.text);
		// Game over shows two seconds after the crash, and the best score rises from 5 to 8.
		Assert.Equal (8, PlayerPrefs.GetInt ("teloletscore"));
		sees ("ReportScore 8", "Interstitial shown");
		run ("key Escape");
		Assert.Equal ("Menu", scene);
		PlayerPrefs.SetInt ("teloletscore", 50);
		tutorial ();
		run ("hit Player obs2", "wait 2");
		// With a best of 50, a score of 8 leaves both the top text and the pref at 50.
		Assert.Equal ("50", bus.toptxt.text);
		Assert.Equal (50, PlayerPrefs.GetInt ("teloletscore"));
	}

	[Fact]
	public void first_game_over_video_revives_and_the_second_pays_20_coins () {
		tutorial ();
		run ("hit Player obs1", "wait 2");
		Assert.True (bus.earnlive.activeSelf);
		Assert.False (bus.earncoin.activeSelf);
		Advertisement.result = ShowResult.Skipped;
		run ("tap videoads");
		// A skipped video leaves the game-over panel up.
		Assert.True (bus.goUI.activeSelf);
		Advertisement.result = ShowResult.Finished;
		run ("tap videoads");
		Assert.False (bus.goUI.activeSelf);
		float z = bus.transform.position.z;
		run ("tap videoads", "wait 1");
		// The tap after the revive shows no second video, and the run resumes at 1 unit per
		// second.
		Assert.Equal (1, times ("Advertisement rewardedVideo Finished"));
		Assert.Equal (z + 1, bus.transform.position.z, 3);
		run ("hit Player obs1", "wait 2");
		Assert.True (bus.earncoin.activeSelf);
		Assert.False (bus.earnlive.activeSelf);
		Advertisement.result = ShowResult.Failed;
		run ("tap videoads");
		// The second game over offers coins instead; a failed video pays nothing, leaving the
		// tutorial's 1 coin.
		Assert.Equal (1, coins);
		Advertisement.result = ShowResult.Finished;
		run ("tap videoads");
		Assert.Equal (21, coins);
		Assert.False (bus.earncoin.activeSelf);
		// A finished video pays 20 coins and hides the video buttons.
		Assert.False (bus.vidads.activeSelf);
	}
}
