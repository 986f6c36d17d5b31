/*
 * Mode select screen: one button returns to the upgrade scene and two start the game scenes,
 * logging the chosen mode to analytics. The shared udahpencet flag lets only the first press of
 * any of them start a scene load.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using DG.Tweening;
using UnityEngine.UI;

public class gameMode : MonoBehaviour {
	public AudioClip a;
	private int udahpencet;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void menuButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("upgrade").FadeOut (1f);
			udahpencet=1;
		}
	}

	public void playButton1(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("PlayScene").FadeOut (1f);
			udahpencet=1;
			Analytics.CustomEvent("GameMode", new Dictionary<string, object>
			{
				{ "Telolet", 1 }
			});
		}
	}

	public void playButton2(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("PlayScene2").FadeOut (1f);
			udahpencet=1;
			Analytics.CustomEvent("GameMode", new Dictionary<string, object>
			{
				{ "Speed", 1 }
			});
		}
	}
}
