/*
 * Buttons on the in-game result screen. Scene buttons play a click and load a scene, with
 * udahpencet letting only the first press through; play reloads the current scene. Leaderboard and
 * share choose their target from the loaded scene name. PlayScene uses busScript and PlayScene2
 * uses bisEndlesrun on the par object, so par must carry the matching component. The rate button
 * stores a flag and opens the store page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GooglePlayGames;
using UnityEngine.Analytics;
using DG.Tweening;

public class uiscript : MonoBehaviour {
	public AudioClip a;
	/// <summary>
	/// Stays 0 until a scene load starts, then stays 1 for the life of this object.
	/// </summary>
	private int udahpencet;
	public GameObject fbshare;
	public GameObject par;


	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL    = "http://www.facebook.com/dialog/feed";

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	public void playButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel (Application.loadedLevelName).FadeOut (1f);
			udahpencet=1;
				}
	}

	public void gachaButton(){
		GetComponent<AudioSource> ().PlayOneShot (a);
		if (udahpencet == 0) {
			Fader.Instance.FadeIn(1f).LoadLevel ("gacha").FadeOut(1f);
			udahpencet = 1;
		}
	}

	public void menuButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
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
		// In any other scene this button opens no leaderboard.
		if(Application.loadedLevelName=="PlayScene"){

			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_TELOLET_LEADERBOARD_ID");
		}
		if (Application.loadedLevelName == "PlayScene2") {
			
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_SPEED_LEADERBOARD_ID");
		}
	}

	public void facebookbutton(){
		// The button is hidden first, so one result screen gives the 20-coin share bonus only
		// once.
		fbshare.SetActive (false);
		if(Application.loadedLevelName=="PlayScene"){
			par.GetComponent<busScript>().dapatcoin2(20);

			GetComponent<AudioSource>().PlayOneShot(a);
			ShareToFacebook ("https://play.google.com/store/apps/details?id=com.brinotix.busmania.omteloletom",	"Om Telolet Om - Score :"+par.GetComponent<busScript>().score,	"Beat Me!", "I Got "+par.GetComponent<busScript>().score+" HighScore in Bus Mania - Om Telolet Om", "http://www.game-studio.example/busmania/promo2.png", "http://www.game-studio.example/content/back.php");
		}else if(Application.loadedLevelName=="PlayScene2"){
			par.GetComponent<bisEndlesrun>().dapatcoin2(20);

			GetComponent<AudioSource>().PlayOneShot(a);
			// The endless-mode score is cast to int, so the shared text shows a whole number.
			ShareToFacebook ("https://play.google.com/store/apps/details?id=com.brinotix.busmania.omteloletom",	"Speed - Score :"+(int)(par.GetComponent<bisEndlesrun>().score),	"Beat Me!", "I Got "+(int)(par.GetComponent<bisEndlesrun>().score)+" HighScore in Bus Mania - Speed", "http://www.game-studio.example/busmania/promo2.png", "http://www.game-studio.example/content/back.php");
		}
	}

	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter) {
		// Builds the same feed dialog URL as menuScript, with each value URL-escaped.
		Application.OpenURL(FACEBOOK_URL + 
		                    "?app_id="     + FACEBOOK_APP_ID +
		                    "&link="       + WWW.EscapeURL(linkParameter) +
		                    "&name="       + WWW.EscapeURL(nameParameter) +
		                    "&caption="    + WWW.EscapeURL(captionParameter)    +
		                    "&description="+ WWW.EscapeURL(descriptionParameter) +
		                    "&picture="    + WWW.EscapeURL(pictureParameter) +
		                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter));

	}

	public void ratebutton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		// Sets the ratebusmania flag to 1 before the store page opens.
		PlayerPrefs.SetInt ("ratebusmania", 1);
		Application.OpenURL ("market://details?id=com.brinotix.busmania.omteloletom");
	}
}
