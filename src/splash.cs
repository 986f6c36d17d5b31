using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using DG.Tweening;

public class splash : MonoBehaviour {
	private int udahload;
	private float ct;
	// Use this for initialization
	void Start () {
		// Play Games must be activated before Social calls reach it; the result is only logged.
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			if(success){
				Debug.Log("sukses");
			}else{
				Debug.Log("gagal");
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
		if(udahload==0){
			ct+=Time.deltaTime*1;
			// After 2 seconds the daily reward scene loads; udahload stops repeated loads.
			if(ct>=2){
				Fader.Instance.FadeIn(1f).LoadLevel ("dailyreward").FadeOut (1f);
				udahload=1;
			}
		}
	}
}
