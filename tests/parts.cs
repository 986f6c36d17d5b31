/*
 * Checks the speed round, the digit displays and the scene props: each test opens a scene through
 * play.open, moves objects by hand, then advances frames with run commands such as wait, tap and
 * hit. Values are read back from the components that find returns, the first of each type in the
 * loaded scene. Positions are set before a wait so that the next frames act on them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The speed round, the digit displays and the scene props.
/// </summary>
public class parts : play {
	[Fact]
	public void speed_round_drives_on_until_a_car_crashes_into_it () {
		// One second in, score and z both read 1 to three decimal places; the later checks measure
		// from this.
		bisEndlesrun player = open<bisEndlesrun> ("PlayScene2", "wait 1");
		Assert.Equal (1, player.score, 3);
		Assert.Equal (1, player.transform.position.z, 3);
		mobilmusuhx car = find<mobilmusuhx> ();
		// At x 0 the car keeps facing forward; the next test uses x 3 for the car that turns
		// round.
		car.transform.position = new Vector3 (0, 0, 10);
		run ("tap prepare", "wait 1");
		// From z 10, one second later the car is between 11 and 14.2, so it moved away from the
		// player with yaw 0.
		Assert.InRange (car.transform.position.z, 11, 14.2f);
		Assert.Equal (0, car.transform.eulerAngles.y);
		// Exactly one of the parents of m1 and m2 is active, whichever the scene picked.
		Assert.NotEqual (car.m1.transform.parent.gameObject.activeSelf, car.m2.transform.parent.gameObject.activeSelf);
		float z = car.transform.position.z;
		// Hitting the destroyer moves the car 24 to 30 units ahead instead of removing it.
		run ("hit car destroyer");
		Assert.InRange (car.transform.position.z - z, 24, 30);
		run ("hit car Player");
		Assert.True (player.goUI.activeSelf);
		z = player.transform.position.z;
		// Another second of waiting leaves the player's z unchanged, so the run has stopped.
		run ("wait 1");
		Assert.Equal (z, player.transform.position.z);
	}

	[Fact]
	public void car_right_of_the_middle_turns_round_toward_the_player () {
		mobilmusuhx car = open<mobilmusuhx> ("PlayScene2");
		car.transform.position = new Vector3 (3, 0, 10);
		run ("tap prepare", "wait 1");
		Assert.Equal (180, car.transform.eulerAngles.y);
		// Facing 180, the car moves back from z 10 to between 5.8 and 9 in one second.
		Assert.InRange (car.transform.position.z, 5.8f, 9);
	}

	static string[] digits (Image[] slots) {
		// Skips disabled slots, so each array lists only the digits on screen, in slot order.
		return slots.Where (i => i.enabled).Select (i => i.sprite.name).ToArray ();
	}

	[Fact]
	public void digit_displays () {
		coinControl coin = open<menuScript> ("Menu").coinUI;
		for (int i = 0; i < coin.scoreImg.Length; i++) {
			coin.scoreImg [i].transform.position = new Vector3 (i, 0, 0);
		}
		// Slots sit at x 0, 1, 2 and so on, with the end marker at x 9, so the coin icon's x shows
		// where the digits stop.
		coin.batasAkhir.transform.position = new Vector3 (9, 0, 0);
		coin.changeCoin (42);
		Assert.Equal (new[] { "angka[4]", "angka[2]" }, digits (coin.scoreImg));
		// 42 fills two slots, so the icon moves to x 2, the third slot.
		Assert.Equal (2, coin.coinImg.transform.position.x);
		coin.changeCoin (123456);
		Assert.Equal (new[] { "angka[1]", "angka[2]", "angka[3]", "angka[4]", "angka[5]" }, digits (coin.scoreImg));
		// 123456 shows only five digits, and the icon moves to the end marker at x 9.
		Assert.Equal (9, coin.coinImg.transform.position.x);
		coin.changeCoin2 (123);
		// changeCoin2 and changeScore fill from the last digit: 123 reads 3, 2, 1 and 70 reads 0,
		// 7.
		Assert.Equal (new[] { "angka[3]", "angka[2]", "angka[1]" }, digits (coin.scoreImg));
		scoreControl score = open<busScript> ("PlayScene").scoreUI;
		score.changeScore (70);
		Assert.Equal (new[] { "angka[0]", "angka[7]" }, digits (score.scoreImg));
	}

	[Fact]
	public void scene_props_turn_face_the_player_and_follow_the_button () {
		Transform wheels = open<muterban> ("Shop").transform;
		shopScript shop = find<shopScript> ();
		shop.button [0].transform.position = new Vector3 (1, 2, 3);
		run ("wait 1");
		// Every child of the muterban object reads z 100 after one second.
		Assert.Equal (new[] { 100f, 100f }, wheels.Cast<Transform> ().Select (ban => ban.eulerAngles.z));
		// The bus's screen y and z equal the button's position projected through the main camera;
		// x is not checked.
		Vector3 screen = Camera.main.WorldToScreenPoint (shop.button [0].transform.position);
		Assert.Equal (screen.y, shop.bus [0].transform.position.y);
		Assert.Equal (screen.z, shop.bus [0].transform.position.z);
		Transform orang = open<oranglook> ("PlayScene").transform;
		GameObject.Find ("Player").transform.position = new Vector3 (3, 1, 3);
		run ("wait 0.01");
		// With the Player at (3, 1, 3), the oranglook object turns to yaw 45. The angles are
		// compared as text.
		Assert.Equal (new Vector3 (0, 45, 0).ToString (), orang.eulerAngles.ToString ());
	}
}
