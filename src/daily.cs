/*
 * Runs the once-a-day coin wheel scene. Start clears the stored "date" and starts getTime. getTime
 * fetches a time string from a server and keeps it both in datenya and in the "date" pref that
 * menuScript reads later. Update is a state machine: 0 waits three seconds, then either returns to
 * the menu or opens the wheel; 1 waits for the button; 2 spins and pays out; 3 shows the result
 * and leaves. The value -99 matches no case, so nothing more happens once a scene load has
 * started.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using System;
using UnityEngine.Analytics;
using DG.Tweening;

public class daily : MonoBehaviour {
	private float ct;
	private int state;
	public GameObject puteran;
	private float speed;
	public Button tombol;
	public GameObject dailynya;
	public GameObject textnya;
	private int hadiahnya;
	private int coin;
	public GameObject pushnya;
	public GameObject item;
	/// <summary>
	/// Stays empty until the server reply arrives, and an empty reply keeps it empty; case 0 then
	/// skips the wheel.
	/// </summary>
	private string datenya = string.Empty;
	private string datekmrn = string.Empty;

	// Use this for initialization
	void Start () {
		coin = PlayerPrefs.GetInt ("teloletCoin");
		PlayerPrefs.SetString ("date", string.Empty);
		StartCoroutine ("getTime");

		tombol.interactable=false;
	}

	IEnumerator getTime() {
		WWW www = new WWW ("http://game-studio.example/busmania/gettime.php");
		yield return www;
		datenya = www.text;
		PlayerPrefs.SetString ("date", datenya);
		Debug.Log ("Time on the server is now: " + www.text);
	}
	
	// Update is called once per frame
	void Update () {
		switch (state) {
		case 0:
			if(datenya==string.Empty){
				ct += Time.deltaTime * 1;
				if(ct>=3){
					Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
					state=-99;
				}
			}else{
				ct += Time.deltaTime * 1;
				if(ct>=3){
					// The reward is given whenever the saved server string differs from the new
					// one. The new string is saved at once, so leaving mid-spin still uses up the
					// day.
					datekmrn=PlayerPrefs.GetString("dailyreward");
					if(datekmrn!=datenya){
						state=1;
						textnya.SetActive(false);
						item.SetActive(false);
						dailynya.SetActive(true);
						tombol.interactable=true;
						PlayerPrefs.SetString("dailyreward",datenya);
					}else{
						Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
						state=-99;
					}
				}
			}
			break;
		case 1:
			break;
		case 2:
			puteran.transform.eulerAngles+=new Vector3(0,0,Time.deltaTime*speed);
			Debug.Log (puteran.transform.eulerAngles.z);
			// Reset on every spin frame so that case 3's two- and five-second timers count from
			// the moment the wheel stops.
			ct=0;
			if(speed>0){
				speed-= Time.deltaTime*100;
			}else{
				speed=0;
				state=3;
				// Each 90-degree quarter of the final z angle (0 to 360) maps to a prize. For
				// example, z = 200 is below 270 and pays 20 coins.
				if(puteran.transform.eulerAngles.z<90){
					//10 coin cuma
					hadiahnya=10;
				}else if(puteran.transform.eulerAngles.z<180){
					//50 coin cuma
					hadiahnya=50;
				}else if(puteran.transform.eulerAngles.z<270){
					//20 coin cuma
					hadiahnya=20;
				}else{
					//30 coin cuma
					hadiahnya=30;
				}

				Analytics.CustomEvent("DailyReward", new Dictionary<string, object>
				                      {
					{ "coin", hadiahnya }
				});

				textnya.GetComponent<Text>().text="Kamu Dapat "+hadiahnya+" Coin";

				coin+=hadiahnya;
				PlayerPrefs.SetInt("teloletCoin",coin);
				GetComponent<AudioSource>().Play();
			}
			break;
		case 3:
			ct+=Time.deltaTime*1;
			if(ct>=2){
				textnya.SetActive(true);
				item.SetActive(true);
				dailynya.SetActive(false);
			}if(ct>=5){
				Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
				state=-99;
			}
			break;
		}
	}

	public void push(){
		// The integer overload gives 700 to 1199 degrees per second. Losing 100 per second, a
		// start of 900 spins for about nine seconds.
		speed=UnityEngine.Random.Range(700,1200);
		state=2;
		pushnya.SetActive(false);
		tombol.interactable=false;
	}
}
