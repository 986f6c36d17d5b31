/*
 * Spends 100 coins on a random bus. buyButton takes the coins, rolls a tier and a bus id, marks
 * the bus owned and selects it, then tweens the gate and calls selesai when the tween ends.
 * selesai shows the bus model and refunds 50 coins if the bus was already owned. The state value
 * blocks the escape key while the gate moves (1) and spins the shown bus afterwards (2).
 * udahpencet lets only the first scene change through.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using DG.Tweening;
using UnityEngine.Analytics;

public class gachaScript : MonoBehaviour {
	public Button btnBuy;
	public AudioClip a;
	private int coin;
	private int udahpencet;
	public coinControl coinUI;
	public Image playbt;
	private float ran;
	private int dapet;
	/// <summary>
	/// Bus ids per tier. buyButton's roll picks tingkat1 55 percent of the time, tingkat2 35
	/// percent and tingkat3 10 percent.
	/// </summary>
	private int[] tingkat1 = {5,6,7,8,9,10,11,15};
	private int[] tingkat2 = {0,1,2,3,4,12};
	private int[] tingkat3 = {13,14,16,17,18,19};
	/// <summary>
	/// The ownership flag as read before this purchase; selesai treats 1 as a duplicate.
	/// </summary>
	private int checker;

	private int state;

	public ParticleSystem pe;
	public Image gerbang;
	public GameObject awalan;
	public GameObject akhiran;
	private GameObject skin;

	public GameObject txtalreadyhave;

	public GameObject jari;
	// Use this for initialization
	void Start () {
		coin = PlayerPrefs.GetInt ("teloletCoin");
		coinUI.changeCoin2 (coin);
		// Below 100 coins the buy button stays disabled, because buyButton itself does not check
		// the balance.
		if (coin < 100) {
			btnBuy.interactable=false;
		}else{
			jari.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch (state) {
		case 0:
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				GetComponent<AudioSource>().PlayOneShot(a);
				if(udahpencet==0){
					Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
					udahpencet=1;
				}
			}
			break;
		case 1:
			break;
		case 2:
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				GetComponent<AudioSource>().PlayOneShot(a);
				if(udahpencet==0){
					Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
					udahpencet=1;
				}
			}
			skin.transform.eulerAngles+=new Vector3(0,0,-Time.deltaTime*100);
			break;
		}
	}

	public void menuButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("Menu").FadeOut (1f);
			udahpencet=1;
		}
	}

	public void playButton(){
		GetComponent<AudioSource>().PlayOneShot(a);
		if(udahpencet==0){
			Fader.Instance.FadeIn(1f).LoadLevel ("upgrade").FadeOut (1f);
			udahpencet=1;
		}
	}

	public void buyButton(){
		coin-=100;
		coinUI.changeCoin2(coin);
		PlayerPrefs.SetInt ("teloletCoin", coin);
		btnBuy.gameObject.SetActive (false);
		// The integer overload yields 0 to 99. A roll of 45 and up picks tingkat1, 10 to 44 picks
		// tingkat2, and 0 to 9 picks tingkat3; a roll of 30, for example, draws from tingkat2.
		ran = UnityEngine.Random.Range (0, 100);
		if(ran>=45){
			dapet=tingkat1[UnityEngine.Random.Range(0,tingkat1.Length)];
		}else if(ran>=10){
			dapet=tingkat2[UnityEngine.Random.Range(0,tingkat2.Length)];
		}else{
			dapet=tingkat3[UnityEngine.Random.Range(0,tingkat3.Length)];
		}
		Analytics.CustomEvent("Gacha", new Dictionary<string, object>
		                      {
			{ "Bus", dapet }
		});
		checker = PlayerPrefs.GetInt ("bus" + dapet);
		if(checker==0){
			PlayerPrefs.SetInt ("bus" + dapet, 1);
		}
		PlayerPrefs.SetInt ("selectBus", dapet);
		state = 1;
		gerbang.transform.DOLocalMoveY (587, 1f, false).OnComplete (selesai);
	}

	public void selesai(){
		pe.Play ();
		state = 2;
		awalan.SetActive (false);
		akhiran.SetActive (true);
		int bis = PlayerPrefs.GetInt ("selectBus");
		// Loads the prefab named after the bus id from Resources/bus, for example bus/13.
		skin = (GameObject)Instantiate (Resources.Load("bus/"+bis));
		skin.transform.position = new Vector3 (0, 0.6f, 0);
		skin.name = "bus";
		skin.transform.FindChild ("FX_Smoke").gameObject.SetActive (false);
		skin.GetComponent<Animator> ().enabled = false;
		if (checker == 1) {
			coin+=50;
			coinUI.changeCoin2 (coin);
			PlayerPrefs.SetInt ("teloletCoin", coin);
			txtalreadyhave.SetActive (true);
				}

		playbt.gameObject.SetActive (true);

	}
}
