/*
 * Main menu. Start gives a one-time 100-coin welcome gift. It also shows a Valentine share button
 * when the date string stored by the daily scene mentions February and the event has not been
 * claimed. Buttons play a click and either change scene, guarded by udahpencet so only the first
 * press loads, or open the social leaderboard and achievement screens. The share button opens a
 * Facebook feed dialog in the browser and then unlocks bus 29.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using System;

public class menuScript : MonoBehaviour {
	public AudioClip a;
	private int coin;
	private int udahpencet;
	public coinControl coinUI;
	public GameObject dapetcoin;
	private int hadiah;

	public GameObject fbshare;
	/// <summary>
	/// Set to 1 once the Valentine bus is granted; this keeps the share button hidden on later
	/// visits.
	/// </summary>
	private int eventValentine;
	private BannerView bannerView;
	public Text fbNama;
	public Image fbImg;
	private int ad;

	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL    = "http://www.facebook.com/dialog/feed";

	/// <summary>
	/// Builds a bottom-right banner with an empty request and loads it.
	/// </summary>
	void RequestBanner()
	{
		string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.BottomRight);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	// Use this for initialization
	void Start () {
		eventValentine = PlayerPrefs.GetInt ("eventValentine");
		string date = PlayerPrefs.GetString ("date");
		if (eventValentine != 1) {
			// The daily scene empties the "date" pref at its start and fills it only from the
			// server reply, so with no reply the button stays hidden.
			if (date.Contains("February")) {
				fbshare.SetActive (true);
			}
		}
		coin = PlayerPrefs.GetInt ("teloletCoin");
		coinUI.changeCoin2 (coin);
		hadiah = PlayerPrefs.GetInt ("hadiah1");
		// "hadiah1" marks the welcome gift as given. The new coin total is saved first, then the
		// flag.
		if(hadiah!=1){
			dapetcoin.SetActive(true);
			coin+=100;
			coinUI.changeCoin2 (coin);
			PlayerPrefs.SetInt ("teloletCoin", coin);
			PlayerPrefs.SetInt ("hadiah1",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GetComponent<AudioSource>().PlayOneShot(a);
			Application.Quit();
		}
	}

	public void playButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("Shop").FadeOut (1f);
			udahpencet=1;
		}
	}

	public void shopButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("Shop").FadeOut (1f);
			udahpencet=1;
		}
	}

	public void leaderButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		Social.ShowLeaderboardUI ();
	}

	public void achievButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		Social.ShowAchievementsUI ();
	}

	public void gachaButton(){
		GetComponent<AudioSource> ().PlayOneShot (a);
		if (udahpencet == 0) {
			Fader.Instance.FadeIn(1f).LoadLevel ("gacha").FadeOut(1f);
			udahpencet = 1;
		}
	}

	public void facebookbutton(){
		fbshare.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(a);
		ShareToFacebook ("https://play.google.com/store/apps/details?id=com.brinotix.busmania.omteloletom",	"Bus Mania Valentine's Event - Sharing is Caring",	"Happy Valentine's Day", "Play Bus Mania - Om Telolet Om and collect all the buses :-D", "http://www.game-studio.example/busmania/promo-val.png", "http://www.game-studio.example/content/back.php");
	}

	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter) {
		// Each parameter is URL-escaped so that spaces and symbols survive as query values.
		Application.OpenURL(FACEBOOK_URL + 
		                    "?app_id="     + FACEBOOK_APP_ID +
		                    "&link="       + WWW.EscapeURL(linkParameter) +
		                    "&name="       + WWW.EscapeURL(nameParameter) +
		                    "&caption="    + WWW.EscapeURL(captionParameter)    +
		                    "&description="+ WWW.EscapeURL(descriptionParameter) +
		                    "&picture="    + WWW.EscapeURL(pictureParameter) +
		                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter));

		Analytics.CustomEvent("Event", new Dictionary<string, object>
		                      {
			{ "Bus Valentine", 1 }
		});


		// Marks bus 29 as owned, makes it the selected bus and sets the flag that hides the share
		// button on later menu loads.
		PlayerPrefs.SetInt ("bus29", 1);
		PlayerPrefs.SetInt ("selectBus", 29);
		PlayerPrefs.SetInt ("eventValentine", 1);
	}
}
