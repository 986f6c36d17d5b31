/*
 * Runs one endless bus run: the bus moves forward along z each frame, and trigger hits recycle
 * three road segments, open an arrow sequence at a roadside scene, or end the run at an obstacle.
 * The state goes from intro to tutorial and teloletstarttutor, then alternates between play and
 * teloletstart, and any obstacle switches it to gameover. Swipes are matched in order against
 * petunjuk, with swiper as the position, and the honk button pays out only once swiper reaches
 * arrowCount. Two roadside scenes take turns, chosen by curTelolet. Score, coins, lifetime
 * counters and the top score are kept in PlayerPrefs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;


public class busScript : MonoBehaviour {
	/// <summary>
	/// Tutorial progress: 0 waits for the right swipe, 1 for the up swipe, and at 2 the honk ends
	/// the tutorial.
	/// </summary>
	private int tutorstate = 0;

	/// <summary>
	/// Set in Awake, so it is already assigned when any Start in the scene runs.
	/// </summary>
	public static busScript instance;
	private AudioSource adio;
	public AudioSource minta1;
	public AudioSource minta2;
	public AudioSource senang;
	public AudioClip[] mintaClip;
	public AudioClip[] senangClip;
	public AudioClip[] adioClip;
	/// <summary>
	/// Indices 0 to 3 are played for up, down, left and right hits, and index 5 for a miss.
	/// </summary>
	public AudioClip[] telolet;
	private int eRandom;
	public GameObject cam;
	public GameObject campos;
	public GameObject lookpoint;
	/// <summary>
	/// The four wheels. loadVisual replaces all four with the wheels of the spawned bus, and Update
	/// spins index 0 and copies its angles to the other three.
	/// </summary>
	public GameObject[] tire;
	/// <summary>
	/// intro while the camera flies in, tutorial and play while driving, teloletstart and
	/// teloletstarttutor while an arrow sequence is open, gameover after an obstacle.
	/// </summary>
	private enum enumState
	{
		intro,
		play,
		teloletstart,
		gameover,
		tutorial,
		teloletstarttutor
	}
	private enumState playState;
	/// <summary>
	/// Three road segments that leapfrog: when the bus touches one, it moves to 6.63 units past the
	/// segment that is currently furthest ahead.
	/// </summary>
	public GameObject e0;
	public GameObject e1;
	public GameObject e2;
	public GameObject[] e0model;
	public GameObject[] e1model;
	public GameObject[] e2model;
	public GameObject trail;
	private TrailRenderer trailR;
	public ParticleSystem pushPart;
	public ParticleSystem partExplo;
	public GameObject telolet1;
	public GameObject telolet2;
	/// <summary>
	/// 0 when the active scene is telolet1 with tm1, 1 for telolet2 with tm2; it picks which
	/// waiting sound is stopped and which scene's z the honk bonus uses.
	/// </summary>
	public int curTelolet;
	/// <summary>
	/// 0 or 1; picks which tm child is shown, and with it whether the honk slides the first child
	/// or makes the orangtelolet figure run.
	/// </summary>
	private int teloletModel;
	public GameObject[] tm1;
	public GameObject[] tm2;
	public GameObject orangtelolet1;
	public GameObject orangtelolet2;
	public GameObject mobiltelolet1;
	public GameObject mobiltelolet2;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	/// <summary>
	/// Only the first arrowCount slots are used; alpha 0 hides a slot and alpha 1 shows it.
	/// </summary>
	public Image[] arrowUI;
	public Image klakson;
	/// <summary>
	/// Length of the current sequence: 2 in the tutorial, otherwise 3 to 8, and 8 is also the size
	/// of petunjuk.
	/// </summary>
	private int arrowCount;
	/// <summary>
	/// 0 shows every arrow, 1 swaps all but the first to sprite 11 after the first hit, 2 re-rolls
	/// the unhit arrows after every swipe.
	/// </summary>
	private int arrowModel;
	/// <summary>
	/// Indices 1 to 4 are used for unhit arrows of each direction, 5 to 8 for the same directions
	/// once hit, 9 and 10 for the honk before and after the sequence is done, 11 in arrowModel 1.
	/// </summary>
	public Sprite[] imageHolder;
	/// <summary>
	/// Expected directions as enumSwipe values 1 to 4; Start sizes it to 8.
	/// </summary>
	public int[] petunjuk;
	/// <summary>
	/// Index of the next arrow to match; it equals arrowCount once the sequence is complete.
	/// </summary>
	private int swiper;
	private enum enumSwipe
	{
		up = 1,
		down = 2,
		left = 3,
		right = 4,
	}
	private enumSwipe swipeDir;
	public int score;
	private int topscore;
	public int coin;
	public scoreControl scoreUI;
	public coinControl coinUI;
	public GameObject kerumunan1;
	public GameObject kerumunan2;
	public Material[] orangMat;
	public Material[] mobilMat;
	public MeshRenderer car1;
	public MeshRenderer car2;
	public SkinnedMeshRenderer orang1;
	public SkinnedMeshRenderer orang2;
	public SkinnedMeshRenderer rame11;
	public SkinnedMeshRenderer rame12;
	public SkinnedMeshRenderer rame13;
	public SkinnedMeshRenderer rame21;
	public SkinnedMeshRenderer rame22;
	public SkinnedMeshRenderer rame23;
	public GameObject tut1;
	public GameObject tut2;
	public GameObject tut3;
	public GameObject allArrowUI;
	public GameObject KlaksonUI;
	public GameObject allScoreUI;
	public GameObject goUI;
	/// <summary>
	/// 0 while the 2 second wait after a crash runs, 1 once the game-over panel is up.
	/// </summary>
	private int goState;
	private float goCt;
	/// <summary>
	/// Crashes this run, and revive does not reset it: 1 offers a revive video, 2 a coin video, 3
	/// or more nothing.
	/// </summary>
	private int mati;
	public Text scoretxt;
	public Text scoretxt2;
	public Text toptxt;
	public Text toptxt2;
	public GameObject earnlive;
	public GameObject earncoin;
	public GameObject vidads;
	public GameObject rateing;
	/// <summary>
	/// A value of 1 hides the rating button on the game-over panel.
	/// </summary>
	private int rateus;
	/// <summary>
	/// Lifetime totals kept in PlayerPrefs across runs; honkCounter drives the honk achievement.
	/// </summary>
	private int honkCounter;
	private int scoreCounter;
	/// <summary>
	/// Set to 1 on the first Escape after game over, so the menu load starts only once.
	/// </summary>
	private int udahpencet;
	public GameObject riddler;
	public GameObject randem;
	/// <summary>
	/// True until the tutorial honk; it chooses the tutorial trigger and the fixed two-arrow
	/// sequence.
	/// </summary>
	private bool isTutorial = true;
	/// <summary>
	/// Forward speed in units per second, set in showArrow and after each paid honk.
	/// </summary>
	private float speed = 1f;
	private InterstitialAd interstitial;


	// Use this for initialization
	void Awake(){
		instance = this;
	}

	/// <summary>
	/// loadVisual has to run before anything touches tire, pushPart or partExplo, since it replaces
	/// them with parts of the spawned bus. The camera then flies for 2 seconds to campoint while
	/// looking at lookpoint, and introEnd starts the tutorial drive when the camera arrives.
	/// </summary>
	void Start () {
		RequestInterstitial ();
		
		// Missing keys read as 0, so a first run starts every counter at zero.
		honkCounter = PlayerPrefs.GetInt ("honkCounterBus");
		scoreCounter = PlayerPrefs.GetInt ("scoreCounterBus");
		rateus = PlayerPrefs.GetInt ("ratebusmania");

		topscore = PlayerPrefs.GetInt ("teloletscore");

		adio = GetComponent<AudioSource> ();

		loadVisual ();

		trailR = trail.GetComponent<TrailRenderer> ();
		swiper = 0;
		// campoint is a child of the bus, so its world position is where the fly-in ends.
		campos = this.transform.FindChild ("campoint").gameObject;
		playState = enumState.intro;
		cam.transform.LookAt (lookpoint.transform.position);
		cam.transform.DOPath(new Vector3[] { campos.transform.position }, 2f, PathType.Linear, PathMode.Full3D, 10, Color.red)
			.SetOptions(false,AxisConstraint.None,AxisConstraint.Z)
			.SetLookAt(lookpoint.transform.position)
			.OnComplete(introEnd);
		// All arrows start invisible; showArrow raises their alpha when a sequence opens.
		for (int i = 0; i < arrowUI.Length; i++) {
			arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 0f);
		}
		petunjuk = new int[8];
		for (int k = 0; k < petunjuk.Length; k++) {
			petunjuk[k] = 0;
		}
		score = 0;
		scoreUI.changeScore (score);
		coin = PlayerPrefs.GetInt ("teloletCoin");
		coinUI.changeCoin (coin);
		curTelolet = 0;
		// Integer Random.Range excludes the upper bound, so this gives 0 or 1.
		teloletModel = Random.Range (0, 2);
		if (teloletModel == 0) {
			tm1 [0].SetActive (true);
			tm1 [1].SetActive (false);
		} else {
			tm1 [0].SetActive (false);
			tm1 [1].SetActive (true);
		}
		gantiwarnatelolet1 ();
		gantiwarnatelolet2 ();
		adio.PlayOneShot (adioClip[6]);
	}

	/// <summary>
	/// Loads one interstitial at Start; the game-over branch in Update shows it only if loading has
	/// finished.
	/// </summary>
	private void RequestInterstitial() {

		string adUnitId = "INTERSTITIAL_AD_UNIT_ID";
		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}

	/// <summary>
	/// Called when a revive video finishes. It stops the active waiting sound and hides the arrows,
	/// then hidup resumes play without resetting score, mati or the bus position.
	/// </summary>
	public void revive(){
		if (curTelolet == 0) {
			minta1.Stop ();
		} else {
			minta2.Stop ();
		}
		for (int i = 0; i < arrowUI.Length; i++) {
			arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 0f);
		}
		hidup ();
	}
	/// <summary>
	/// Undoes the obstacle branch of OnTriggerEnter: stands the figures back up, restores the
	/// score, honk and arrow UI, and clears the game-over timer so a later crash starts the 2
	/// second wait again.
	/// </summary>
	void hidup(){
		klakson.sprite = imageHolder [9];
		orangtelolet1.GetComponent<Animator> ().SetInteger ("jatoh", 0);
		orangtelolet2.GetComponent<Animator> ().SetInteger ("jatoh", 0);
		allScoreUI.SetActive (true);
		KlaksonUI.SetActive (true);
		allArrowUI.SetActive(true);
		goUI.SetActive (false);
		goCt = 0;
		goState = 0;
		playState = enumState.play;
	}

	/// <summary>
	/// Button handler for the video offer. A mati of 1 leads to a revive through hiduplagi, a mati
	/// of 2 to twenty coins through dapatcoin, and any other value does nothing.
	/// </summary>
	public void videoads(){
		if (mati == 1) {
			ShowRewardedAd1 ();
			adio.PlayOneShot (telolet [0]);
		} else if (mati == 2) {
			ShowRewardedAd2 ();
			adio.PlayOneShot (telolet [0]);
		}
	}

	public void ShowRewardedAd1()
	{
		// When no video is ready the call does nothing and no result callback comes.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = hiduplagi };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	public void ShowRewardedAd2()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = dapatcoin };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	/// <summary>
	/// Adds coinz to the total, saves it at once and refreshes the coin display.
	/// </summary>
	public void dapatcoin2(int coinz){
		coin = coin + coinz;
		PlayerPrefs.SetInt ("teloletCoin", coin);
		coinUI.changeCoin (coin);
	}

	/// <summary>
	/// Only a finished video pays: 20 coins are added and saved, and both video buttons are hidden
	/// so the panel can't pay twice. Skipped and failed results only log.
	/// </summary>
	void dapatcoin(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			coin = coin + 20;
			PlayerPrefs.SetInt ("teloletCoin", coin);
			coinUI.changeCoin (coin);
			earncoin.SetActive (false);
			vidads.SetActive (false);
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Only a finished video revives; a skipped or failed one leaves the game-over panel as it is.
	/// </summary>
	void hiduplagi(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			revive ();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Random.Range(0, 5) needs at least five car materials, and Random.Range(0, 4) needs at least
	/// four people materials.
	/// </summary>
	void gantiwarnatelolet1(){
		int ran = Random.Range (0, 5);
		car1.material = mobilMat [ran];
		ran = Random.Range (0, 4);
		orang1.material = orangMat [ran];
		ran = Random.Range (0, 4);
		rame11.material = orangMat [ran];
		ran = Random.Range (0, 4);
		rame12.material = orangMat [ran];
		ran = Random.Range (0, 4);
		rame13.material = orangMat [ran];
	}

	/// <summary>
	/// Runs when the bus passes scene one, before scene two is moved ahead.
	/// </summary>
	void gantiwarnatelolet2(){
		int ran = Random.Range (0, 5);
		car2.material = mobilMat [ran];
		ran = Random.Range (0, 4);
		orang2.material = orangMat [ran];
		ran = Random.Range (0, 4);
		rame21.material = orangMat [ran];
		ran = Random.Range (0, 4);
		rame22.material = orangMat [ran];
		ran = Random.Range (0, 4);
		rame23.material = orangMat [ran];
	}

	/// <summary>
	/// Runs when the camera path ends. Parenting the camera to the bus makes it follow the bus
	/// forward, and the roll is zeroed before the tutorial drive starts.
	/// </summary>
	void introEnd(){
		cam.transform.parent = this.transform;
		cam.transform.eulerAngles = new Vector3 (cam.transform.eulerAngles.x, cam.transform.eulerAngles.y, 0);
		playState = enumState.tutorial;
	}

	// Update is called once per frame
	void Update () 
	{
		// Each driving state moves the bus by speed per second and spins the wheels at 200 degrees
		// per second; at speed 1 and 60 fps that is about 0.017 units and 3.3 degrees a frame.
		switch (playState) 
		{
		case enumState.gameover:
			if (goState == 0) {
				goCt = goCt + (Time.deltaTime * 1f);
				// After 2 seconds the results are shown once, and setting goState to 1 keeps this
				// block from running again.
				if (goCt >= 2f) {
					cam.GetComponent<AudioSource> ().Play ();
					goCt = 0;
					goState = goState + 1;
					// The report result is ignored.
					Social.ReportScore (score, "LEADERBOARD_ID_PLACEHOLDER", 
						(bool success) => {
							return;
						});
					if (interstitial.IsLoaded())
					{
						interstitial.Show();
					}
					// The top score is saved only when it is beaten.
					if (score > topscore) {
						topscore = score;
						PlayerPrefs.SetInt ("teloletscore", topscore);
					}
					scoretxt.text = "" + score;
					scoretxt2.text = "" + score;
					toptxt.text = "" + topscore;
					toptxt2.text = "" + topscore;
					mati = mati + 1;
					goUI.SetActive (true);
					if (rateus == 1) {
						rateing.SetActive (false);
					}
					// The first crash offers a revive, the second a coin reward, and later crashes
					// no video.
					if (mati == 1) {
						vidads.SetActive (true);
						earncoin.SetActive (false);
						earnlive.SetActive (true);
					} else if (mati == 2) {
						vidads.SetActive (true);
						earncoin.SetActive (true);
						earnlive.SetActive (false);
					} else {
						earncoin.SetActive (false);
						earnlive.SetActive (false);
						vidads.SetActive (false);
					}
					// Without a ready rewarded video, every offer is hidden whatever mati is.
					if (Advertisement.IsReady ("rewardedVideo") == false) {
						earncoin.SetActive (false);
						earnlive.SetActive (false);
						vidads.SetActive (false);
					}

				}
			} else if (goState == 1) {
				if (Input.GetKeyDown (KeyCode.Escape)) {
					adio.PlayOneShot (adioClip [0]);
					if (udahpencet == 0) {
						Fader.Instance.FadeIn(1f).LoadLevel("Menu").FadeOut(1f);
						udahpencet = 1;

					}
				}
			}
			break;
		// Tutorial drive: the bus moves until the tutorial trigger opens the two-arrow sequence,
		// and no swipes are read here.
		case enumState.tutorial:
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z + (Time.deltaTime * speed));
			tire[0].transform.eulerAngles = new Vector3(tire[0].transform.eulerAngles.x,tire[0].transform.eulerAngles.y,tire[0].transform.eulerAngles.z + (Time.deltaTime * 200f));
			tire[1].transform.eulerAngles = tire[0].transform.eulerAngles;
			tire[2].transform.eulerAngles = tire[0].transform.eulerAngles;
			tire[3].transform.eulerAngles = tire[0].transform.eulerAngles;
			teloletAnim();
			break;
		// During the fly-in the camera's roll is forced to 0 each frame, on top of the path's
		// look-at.
		case enumState.intro:
			cam.transform.eulerAngles = new Vector3 (cam.transform.eulerAngles.x, cam.transform.eulerAngles.y, 0);
			break;
		case enumState.play:
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z + (Time.deltaTime * speed));
			tire[0].transform.eulerAngles = new Vector3(tire[0].transform.eulerAngles.x,tire[0].transform.eulerAngles.y,tire[0].transform.eulerAngles.z + (Time.deltaTime * 200f));
			tire[1].transform.eulerAngles = tire[0].transform.eulerAngles;
			tire[2].transform.eulerAngles = tire[0].transform.eulerAngles;
			tire[3].transform.eulerAngles = tire[0].transform.eulerAngles;
			teloletAnim();
			break;
		// The bus keeps driving while the player enters the sequence.
		case enumState.teloletstart:
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z + (Time.deltaTime * speed));
			tire[0].transform.eulerAngles = new Vector3(tire[0].transform.eulerAngles.x,tire[0].transform.eulerAngles.y,tire[0].transform.eulerAngles.z + (Time.deltaTime * 200f));
			tire[1].transform.eulerAngles = tire[0].transform.eulerAngles;
			tire[2].transform.eulerAngles = tire[0].transform.eulerAngles;
			tire[3].transform.eulerAngles = tire[0].transform.eulerAngles;
			teloletAnim();
			MouseSwipe();
			break;
		// The bus stands still while the tutorial arrows wait. Swipes are read at tutorstate 0 and
		// 1; at 2 only the honk button moves the game on.
		case enumState.teloletstarttutor:
			if (tutorstate == 0) {
				MouseSwipe ();
			} else if (tutorstate == 1) {
				MouseSwipe ();
			}
			break;
		}
	}

	/// <summary>
	/// Moves the parent of the first model of the active scene forward at 0.1 units per second, and
	/// only when that model is shown (teloletModel 0).
	/// </summary>
	void teloletAnim(){
		if (curTelolet == 0) {
			if (teloletModel == 0) {
				tm1 [0].transform.parent.position = new Vector3 (tm1 [0].transform.parent.position.x, tm1 [0].transform.parent.position.y, tm1 [0].transform.parent.position.z + (Time.deltaTime * 0.1f));
			}
		} else {
			if (teloletModel == 0) {
				tm2 [0].transform.parent.position = new Vector3 (tm2 [0].transform.parent.position.x, tm2 [0].transform.parent.position.y, tm2 [0].transform.parent.position.z + (Time.deltaTime * 0.1f));
			}
		}
	}


	/// <summary>
	/// Mouse swipe reader, called from Update in the two sequence states. A press shows the trail
	/// at the pointer, dragging moves it, and the release turns the vector from press to release
	/// into one of four directions.
	/// </summary>
	public void MouseSwipe() {

		if (Input.GetMouseButtonDown (0)) {
			trailR.enabled = true;
			//tap pertama, simpan posisi awal
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// A z of 1 places the trail one unit in front of the main camera, under the pointer.
			trail.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y ,1));
		}

		if (Input.GetMouseButton(0))
		{
			trail.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y ,1));
		}

		//saat jari pengguna meninggalkan layar
		if (Input.GetMouseButtonUp (0)) 
		{
			// A direction counts only when the other component is under 0.5 after normalizing,
			// which means within 30 degrees of its axis. A 45 degree swipe (0.71, 0.71) matches
			// none, and a click without movement normalizes to zero and matches none.
			trailR.enabled = false;
			//tap kedua, simpan posisi akhir lalu cari vektor arahnya
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			//buat vektor menggunakan posisi awal dengan posisi akhir
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

			//Normalisasi, ubah posisi menjadi rantang angka 0-1
			currentSwipe.Normalize();

			//tentukan arah dari besarnya sudut pada vektor arah
			//tentukan arah atas
			if (currentSwipe.y > 0 && currentSwipe.x > -0.5f  && currentSwipe.x < 0.5f)
			{
				// In the tutorial, up counts only as the second step. It repeats the hit handling
				// of swipeDirection inline, swaps tut2 for tut3 and sets tutorstate to 2.
				if (isTutorial) {
					if (tutorstate == 1) {
						pushPart.Play ();
						arrowUI [swiper].transform.DOScale (new Vector3(arrowUI [swiper].transform.localScale.x + 0.5f, arrowUI [swiper].transform.localScale.y + 0.5f, arrowUI [swiper].transform.localScale.z + 0.5f), 0.5f).From ().SetEase (Ease.OutBounce);
						Debug.Log ("benar");
						arrowUI [swiper].sprite = imageHolder [petunjuk [swiper] + 4];
						swiper = swiper + 1;
						// With arrowCount 2, this second hit sets swiper to 2 and switches the
						// honk to sprite 10.
						if (swiper >= arrowCount) {
							klakson.sprite = imageHolder [10];
						}
						tutorstate = tutorstate + 1;
						score = score + 1;
						scoreUI.changeScore (score);
						scoreCounter = scoreCounter + 1;
						PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
						if (score >= 500) {
							Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
								return;
							});
						}
						tut2.SetActive (false);
						tut3.SetActive (true);
						adio.PlayOneShot (telolet [0]);
					}
				} else {
					swipeDirection (enumSwipe.up);
				}
			}
			//arah bawah
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f  && currentSwipe.x < 0.5f)
			{
				// Down and left have no tutorial step, so they are ignored until the tutorial
				// ends.
				if (!isTutorial) {
					swipeDirection (enumSwipe.down);
				}
			}
			//arah kiri
			if (currentSwipe.x < 0 && currentSwipe.y > -0.5f  && currentSwipe.y < 0.5f)
			{
				if (!isTutorial) {
					swipeDirection (enumSwipe.left);
				}
			}
			//arah kanan
			if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
				// First tutorial step: a right swipe at tutorstate 0 lights arrow 0, swaps tut1
				// for tut2 and sets tutorstate to 1. Other swipes in the tutorial are ignored
				// rather than counted as misses.
				if (isTutorial) {
					if (tutorstate == 0) {
						pushPart.Play ();
						arrowUI [swiper].transform.DOScale (new Vector3(arrowUI [swiper].transform.localScale.x + 0.5f, arrowUI [swiper].transform.localScale.y + 0.5f, arrowUI [swiper].transform.localScale.z + 0.5f), 0.5f).From ().SetEase (Ease.OutBounce);
						Debug.Log ("benar");
						arrowUI [swiper].sprite = imageHolder [petunjuk [swiper] + 4];
						swiper = swiper + 1;
						if (swiper >= arrowCount) {
							klakson.sprite = imageHolder [10];
						}
						tutorstate = tutorstate + 1;
						score = score + 1;
						scoreUI.changeScore (score);
						scoreCounter = scoreCounter + 1;
						PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
						if (score >= 500) {
							Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
								return;
							});
						}
						tut1.SetActive (false);
						tut2.SetActive (true);
						adio.PlayOneShot (telolet [3]);
					}
				} else {
					swipeDirection (enumSwipe.right);
				}
			}
		}
	}


	/// <summary>
	/// Touch version of MouseSwipe that reads the first touch. It uses the same direction
	/// thresholds, but in the tutorial it handles only the right swipe at tutorstate 0.
	/// </summary>
	public void Swipe() {
		if (Input.touches.Length > 0)
		{
			Touch t = Input.GetTouch(0);

			//Saat jari pengguna pertama kali menyentuh layar
			if (t.phase == TouchPhase.Began)
			{
				trailR.enabled = true;
				//tap pertama, simpan posisi awal
				firstPressPos = new Vector2(t.position.x, t.position.y);
				trail.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(t.position.x, t.position.y,1));
			}

			if (t.phase == TouchPhase.Moved)
			{
				trail.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(t.position.x, t.position.y,1));
			}

			//saat jari pengguna meninggalkan layar
			if (t.phase == TouchPhase.Ended)
			{
				trailR.enabled = false;
				//tap kedua, simpan posisi akhir lalu cari vektor arahnya
				secondPressPos = new Vector2(t.position.x, t.position.y);

				//buat vektor menggunakan posisi awal dengan posisi akhir
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

				//Normalisasi, ubah posisi menjadi rantang angka 0-1
				currentSwipe.Normalize();

				//tentukan arah dari besarnya sudut pada vektor arah
				//tentukan arah atas
				if (currentSwipe.y > 0 && currentSwipe.x > -0.5f  && currentSwipe.x < 0.5f)
				{
					if (!isTutorial) {
						swipeDirection (enumSwipe.up);
					}
				}
				//arah bawah
				if (currentSwipe.y < 0 && currentSwipe.x > -0.5f  && currentSwipe.x < 0.5f)
				{
					if (!isTutorial) {
						swipeDirection (enumSwipe.down);
					}
				}
				//arah kiri
				if (currentSwipe.x < 0 && currentSwipe.y > -0.5f  && currentSwipe.y < 0.5f)
				{
					if (!isTutorial) {
						swipeDirection (enumSwipe.left);
					}
				}
				//arah kanan
				if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
				{
					if (isTutorial) {
						if (tutorstate == 0) {
							pushPart.Play ();
							arrowUI [swiper].transform.DOScale (new Vector3(arrowUI [swiper].transform.localScale.x + 0.5f, arrowUI [swiper].transform.localScale.y + 0.5f, arrowUI [swiper].transform.localScale.z + 0.5f), 0.5f).From ().SetEase (Ease.OutBounce);
							Debug.Log ("benar");
							arrowUI [swiper].sprite = imageHolder [petunjuk [swiper] + 4];
							swiper = swiper + 1;
							if (swiper >= arrowCount) {
								klakson.sprite = imageHolder [10];
							}
							tutorstate = tutorstate + 1;
							score = score + 1;
							scoreUI.changeScore (score);
							scoreCounter = scoreCounter + 1;
							PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
							if (score >= 500) {
								Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
									return;
								});
							}
							tut1.SetActive (false);
							tut2.SetActive (true);
						}
					} else {
						swipeDirection (enumSwipe.right);
					}
				}
			}
		}
	}

	/// <summary>
	/// Judges one swipe against the next expected arrow. A match lights that arrow, adds a point
	/// and plays that direction's sound. A mismatch resets swiper to 0 and redraws every arrow as
	/// unhit, so the sequence starts over.
	/// </summary>
	void swipeDirection(enumSwipe sDir){
		Debug.Log ("swipe = " + sDir);
		int sdir = (int)sDir;
		Debug.Log (sdir);
		// enumSwipe values 1..4 match the values Random.Range(1, 5) puts in petunjuk. A swipe after
		// every arrow is done counts as a miss.
		if (swiper < arrowCount && petunjuk [swiper] == sdir) {
			// In arrowModel 1 the first hit swaps arrows 1 to arrowCount-1 to sprite 11, and each
			// keeps it until it is hit.
			if (arrowModel == 1) {
				if (swiper == 0) {
					for (int b = 1; b < arrowUI.Length; b++) {
						if (b < arrowCount) {
							arrowUI [b].sprite = imageHolder [11];
							Debug.Log (b);
						}
					}
				}
			}
			pushPart.Play ();
			// From() makes the arrow start 0.5 larger on each axis and bounce back to its current
			// scale over 0.5 seconds.
			arrowUI [swiper].transform.DOScale (new Vector3(arrowUI [swiper].transform.localScale.x + 0.5f, arrowUI [swiper].transform.localScale.y + 0.5f, arrowUI [swiper].transform.localScale.z + 0.5f), 0.5f).From ().SetEase (Ease.OutBounce);
			Debug.Log ("benar");
			// Adding 4 moves to the hit sprite of the same direction; for example up (1) uses
			// index 5.
			arrowUI [swiper].sprite = imageHolder [petunjuk [swiper] + 4];
			swiper = swiper + 1;
			if (swiper >= arrowCount) {
				klakson.sprite = imageHolder [10];
			}
			score = score + 1;
			scoreUI.changeScore (score);
			scoreCounter = scoreCounter + 1;
			PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
			// The achievement is reported again on every point once the score reaches 500.
			if (score >= 500) {
				Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
					return;
				});
			}
			if (sDir == enumSwipe.up) {
				adio.PlayOneShot (telolet[0]);
			}
			else if (sDir == enumSwipe.down) {
				adio.PlayOneShot (telolet[1]);
			}
			else if (sDir == enumSwipe.left) {
				adio.PlayOneShot (telolet[2]);
			}
			else if (sDir == enumSwipe.right) {
				adio.PlayOneShot (telolet[3]);
			}
		} else {
			Debug.Log ("salah");
			// The points already earned in this sequence are kept after a miss.
			swiper = 0;
			klakson.sprite = imageHolder [9];
			for (int i = 0; i < arrowUI.Length; i++) {
				if (i < arrowCount) {
					arrowUI [i].sprite = imageHolder [petunjuk [i]];
				}
			}
			adio.PlayOneShot (telolet [5]);
		}
		// arrowModel 2 re-rolls every arrow from swiper on after each swipe, hit or miss. With 4
		// arrows and swiper now 2, petunjuk[2] and petunjuk[3] get new values; after a miss all
		// four do.
		if (arrowModel == 2) {
			for (int a = swiper; a < arrowCount; a++) {
				petunjuk [a] = Random.Range (1, 5);
			}
			for (int b = swiper; b < arrowUI.Length; b++) {
				if (b < arrowCount) {
					arrowUI [b].sprite = imageHolder [petunjuk [b]];
					Debug.Log (b);
				}
			}
		}
	}

	/// <summary>
	/// Tween end for the running figure of scene one: back to idle and turned to 90 degrees.
	/// </summary>
	void selesai1(){
		orangtelolet1.GetComponent<Animator> ().SetInteger ("lari", 0); 
		orangtelolet1.transform.localEulerAngles = new Vector3 (0, 90, 0);
	}
	void selesai2(){
		orangtelolet2.GetComponent<Animator> ().SetInteger ("lari", 0); 
		orangtelolet2.transform.localEulerAngles = new Vector3 (0, 90, 0);
	}

	/// <summary>
	/// Honk button handler. In teloletstart it pays out only when every arrow is done and otherwise
	/// counts as a miss; in teloletstarttutor it acts only at tutorstate 2. In any other state it
	/// does nothing.
	/// </summary>
	public void pencetKlakson(){
		if (playState == enumState.teloletstart) {
			if (swiper >= arrowCount) {
				if (curTelolet == 0) {
					minta1.Stop ();
				} else {
					minta2.Stop ();
				}
				for (int i = 0; i < arrowUI.Length; i++) {
					arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 0f);
				}
				switch (curTelolet) {
				case 0:
					// The bonus is the truncated z of the scene minus the truncated z of the bus.
					// A scene at 106.4 and a bus at 103.9 give 106 - 103 = 3 points, added to both
					// the score and the lifetime counter.
					score = score + (int)telolet1.transform.position.z - (int)this.transform.position.z;
					scoreUI.changeScore (score);
					scoreCounter = scoreCounter + (int)telolet1.transform.position.z - (int)this.transform.position.z;
					PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
					if (score >= 500) {
						Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
							return;
						});
					}
					Debug.Log ("hayo ; " + ((int)telolet1.transform.position.z - (int)this.transform.position.z));
					if (teloletModel == 0) {
						// Model 0 slides its first child to world x 1 over 1 second. Model 1 makes
						// the figure run to x -0.6 facing -90 degrees, and selesai1 stops it.
						tm1 [0].transform.DOMoveX (1,1);
					}
					if (teloletModel == 1) {
						orangtelolet1.GetComponent<Animator> ().SetInteger ("lari", 1); 
						orangtelolet1.transform.DOMoveX (-0.6f, 1f).OnComplete (selesai1);
						orangtelolet1.transform.localEulerAngles = new Vector3 (0, -90, 0);
					}
					break;
				case 1:
					score = score + (int)telolet2.transform.position.z - (int)this.transform.position.z;
					scoreUI.changeScore (score);
					scoreCounter = scoreCounter + (int)telolet2.transform.position.z - (int)this.transform.position.z;
					PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
					if (score >= 500) {
						Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
							return;
						});
					}
					Debug.Log ("hayo ; " + ((int)telolet2.transform.position.z - (int)this.transform.position.z));
					if (teloletModel == 0) {
						tm2 [0].transform.DOMoveX (1,1);
					}
					if (teloletModel == 1) {
						orangtelolet2.GetComponent<Animator> ().SetInteger ("lari", 1); 
						orangtelolet2.transform.DOMoveX (-0.6f, 1f).OnComplete (selesai2);
						orangtelolet2.transform.localEulerAngles = new Vector3 (0, -90, 0);
					}
					break;
				}
				// Each paid honk is worth one coin, saved at once.
				coin = coin + 1;
				coinUI.changeCoin (coin);
				PlayerPrefs.SetInt ("teloletCoin", coin);
				// This is integer division, so speed stays 1 until the score reaches 1000; a score
				// of 1500 gives 2.
				speed = 1 + (score / 1000);
				klakson.transform.DOScale(new Vector3(klakson.transform.localScale.x + 0.5f, klakson.transform.localScale.y + 0.5f, klakson.transform.localScale.z + 0.5f),0.5f).From().SetEase(Ease.OutBounce);
				klakson.sprite = imageHolder [9];
				// Driving resumes, and the next teloletcol trigger opens the next sequence.
				playState = enumState.play;
				pushPart.Play ();

				// Plays a random clip from adioClip 0 to 4, then a random senangClip 0 to 2
				// starting 1 second later.
				int ran = Random.Range (0, 5);
				adio.PlayOneShot (adioClip [ran]);

				ran = Random.Range (0, 3);
				senang.clip = senangClip [ran];
				senang.PlayDelayed (1f);

				honkCounter = honkCounter + 1;
				PlayerPrefs.SetInt ("honkCounterBus", honkCounter);
				// Reported again on every honk once the lifetime count reaches 100.
				if (honkCounter >= 100 ) {
					Social.ReportProgress ("ACHIEVEMENT_HONK_PLACEHOLDER", 100.0, (bool success) => {
						return;
					});
				}
			} else {
				Debug.Log ("salah");
				// Honking early is a miss, and the sequence restarts from arrow 0.
				swiper = 0;
				klakson.sprite = imageHolder [9];
				for (int i = 0; i < arrowUI.Length; i++) {
					if (i < arrowCount) {
						arrowUI [i].sprite = imageHolder [petunjuk [i]];
					}
				}
				adio.PlayOneShot (telolet [5]);
			}
		}
		// Tutorial honk: it pays out like the honk above but leaves the honk counter alone. It
		// clears isTutorial, so later triggers use teloletcol and swipes go to swipeDirection.
		if (playState == enumState.teloletstarttutor) {
			if (tutorstate == 2) {
				if (curTelolet == 0) {
					minta1.Stop ();
				} else {
					minta2.Stop ();
				}
				for (int i = 0; i < arrowUI.Length; i++) {
					arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 0f);
				}
				switch (curTelolet) {
				case 0:
					score = score + (int)telolet1.transform.position.z - (int)this.transform.position.z;
					scoreUI.changeScore (score);
					scoreCounter = scoreCounter + (int)telolet1.transform.position.z - (int)this.transform.position.z;
					PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
					if (score >= 500) {
						Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
							return;
						});
					}
					Debug.Log ("hayo ; " + ((int)telolet1.transform.position.z - (int)this.transform.position.z));
					if (teloletModel == 0) {
						tm1 [0].transform.DOMoveX (1,1);
					}
					if (teloletModel == 1) {
						orangtelolet1.GetComponent<Animator> ().SetInteger ("lari", 1); 
						orangtelolet1.transform.DOMoveX (-0.6f, 1f).OnComplete (selesai1);
						orangtelolet1.transform.localEulerAngles = new Vector3 (0, -90, 0);
					}
					break;
				case 1:
					score = score + (int)telolet2.transform.position.z - (int)this.transform.position.z;
					scoreUI.changeScore (score);
					scoreCounter = scoreCounter + (int)telolet2.transform.position.z - (int)this.transform.position.z;
					PlayerPrefs.SetInt ("scoreCounterBus", scoreCounter);
					if (score >= 500) {
						Social.ReportProgress ("ACHIEVEMENT_SCORE_PLACEHOLDER", 100.0, (bool success) => {
							return;
						});
					}
					Debug.Log ("hayo ; " + ((int)telolet2.transform.position.z - (int)this.transform.position.z));
					if (teloletModel == 0) {
						tm2 [0].transform.DOMoveX (1,1);
					}
					if (teloletModel == 1) {
						orangtelolet2.GetComponent<Animator> ().SetInteger ("lari", 1); 
						orangtelolet2.transform.DOMoveX (-0.6f, 1f).OnComplete (selesai2);
						orangtelolet2.transform.localEulerAngles = new Vector3 (0, -90, 0);
					}
					break;
				}
				coin = coin + 1;
				coinUI.changeCoin (coin);
				PlayerPrefs.SetInt ("teloletCoin", coin);
				speed = 1 + (score / 1000);
				klakson.transform.DOScale(new Vector3(klakson.transform.localScale.x + 0.5f, klakson.transform.localScale.y + 0.5f, klakson.transform.localScale.z + 0.5f),0.5f).From().SetEase(Ease.OutBounce);
				klakson.sprite = imageHolder [9];
				playState = enumState.play;
				pushPart.Play ();

				tut3.SetActive (false);
				isTutorial = false;

				int ran = Random.Range (0, 5);
				adio.PlayOneShot (adioClip [ran]);

				ran = Random.Range (0, 3);
				senang.clip = senangClip [ran];
				senang.PlayDelayed (1f);
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Segments are met in the order e0, e1, e2, so e0 jumps past e2, e1 past e0 and e2 past
		// e1. Each jump keeps one model out of four and turns the rest off.
		if (other.gameObject.name == "e0") {
			eRandom = Random.Range (0, 4);
			other.gameObject.transform.position = new Vector3 (e2.transform.position.x, e2.transform.position.y, e2.transform.position.z + 6.63f);
			for (int i = 0; i < e0model.Length; i++) {
				if (i == eRandom) {
					e0model [i].SetActive (true);
				} else {
					e0model [i].SetActive (false);
				}
			}
		}
		if (other.gameObject.name == "e1") {
			eRandom =Random.Range (0, 4);
			other.gameObject.transform.position = new Vector3 (e0.transform.position.x, e0.transform.position.y, e0.transform.position.z + 6.63f);
			for (int i = 0; i < e1model.Length; i++) {
				if (i == eRandom) {
					e1model [i].SetActive (true);
				} else {
					e1model [i].SetActive (false);
				}
			}
		}
		if (other.gameObject.name == "e2") {
			eRandom = Random.Range (0, 4);
			other.gameObject.transform.position = new Vector3 (e1.transform.position.x, e1.transform.position.y, e1.transform.position.z + 6.63f);
			for (int i = 0; i < e2model.Length; i++) {
				if (i == eRandom) {
					e2model [i].SetActive (true);
				} else {
					e2model [i].SetActive (false);
				}
			}
		}
		// While isTutorial is set, only the trigger named tutorial opens a sequence; afterwards
		// only teloletcol does.
		if (isTutorial) {
			if (other.gameObject.name == "tutorial") {
				Debug.Log ("om telolet om");
				showArrow ();
			}
		} else {
			if (other.gameObject.name == "teloletcol") {
				Debug.Log ("om telolet om");
				showArrow ();
			}
		}
		// Crash: the gameover state starts the 2 second wait in Update. The camera shakes for 1
		// second, both waiting sounds stop, both figures fall, and the play UI is hidden.
		if (other.gameObject.name == "obs1") {
			playState = enumState.gameover;
			cam.transform.DOShakePosition (1, new Vector3 (0, 1, 1), 20, 0f);
			partExplo.Play ();
			minta1.Stop ();
			minta2.Stop ();
			adio.PlayOneShot (adioClip [5]);
			orangtelolet1.GetComponent<Animator> ().SetInteger ("jatoh", 1);
			orangtelolet2.GetComponent<Animator> ().SetInteger ("jatoh", 1);
			allScoreUI.SetActive (false);
			KlaksonUI.SetActive (false);
			allArrowUI.SetActive(false);
		}
		if (other.gameObject.name == "obs2") {
			playState = enumState.gameover;
			cam.transform.DOShakePosition (1, new Vector3 (0, 1, 1), 20, 0f);
			partExplo.Play ();
			minta1.Stop ();
			minta2.Stop ();
			adio.PlayOneShot (adioClip [5]);
			orangtelolet1.GetComponent<Animator> ().SetInteger ("jatoh", 1);
			orangtelolet2.GetComponent<Animator> ().SetInteger ("jatoh", 1);
			allScoreUI.SetActive (false);
			KlaksonUI.SetActive (false);
			allArrowUI.SetActive(false);
		}
		// Passing scene one sets up scene two: new colors and model, placed 6 units ahead of the
		// bus at x 0 with its crowd at x -1. Its children go back to their local origin, so moves
		// from the previous honk don't carry over.
		if (other.gameObject.name == "Telolet1") {
			Debug.Log ("majuin scene 2");
			gantiwarnatelolet2 ();
			curTelolet = 1;
			teloletModel = Random.Range (0, 2);
			telolet2.transform.position = new Vector3 (0, 0, this.transform.position.z + 6f);
			kerumunan2.transform.position = new Vector3(-1,0.05f,telolet2.transform.position.z);
			tm2 [0].transform.localPosition = new Vector3 (0, 0, 0);
			tm2 [1].transform.localPosition = new Vector3 (0, 0, 0);
			orangtelolet2.transform.localPosition = new Vector3 (0, 0, 0);
			orangtelolet2.transform.localEulerAngles = new Vector3 (0, 180, 0);
			if (teloletModel == 0) {
				tm2 [0].SetActive (true);
				tm2 [1].SetActive (false);
			} else {
				tm2 [0].SetActive (false);
				tm2 [1].SetActive (true);
			}
		}
		// Mirror of the Telolet1 branch, which brings scene one forward again.
		if (other.gameObject.name == "Telolet2") {
			Debug.Log ("majuin scene 1");
			gantiwarnatelolet1 ();
			curTelolet = 0;
			teloletModel = Random.Range (0, 2);
			telolet1.transform.position = new Vector3 (0, 0, this.transform.position.z + 6f);
			kerumunan1.transform.position = new Vector3(-1,0.05f,telolet1.transform.position.z);
			tm1 [0].transform.localPosition = new Vector3 (0, 0, 0);
			tm1 [1].transform.localPosition = new Vector3 (0, 0, 0);
			orangtelolet1.transform.localPosition = new Vector3 (0, 0, 0);
			orangtelolet1.transform.localEulerAngles = new Vector3 (0, 180, 0);
			if (teloletModel == 0) {
				tm1 [0].SetActive (true);
				tm1 [1].SetActive (false);
			} else {
				tm1 [0].SetActive (false);
				tm1 [1].SetActive (true);
			}
		}
		
	}

	/// <summary>
	/// Opens a sequence: starts the active scene's waiting sound, picks length and model from the
	/// score, sets speed, fills petunjuk and shows the arrows.
	/// </summary>
	void showArrow(){
		if (curTelolet == 0) {
			minta1.Play ();
		} else {
			minta2.Play ();
		}
		swiper = 0;
		// Upper bounds of Range are excluded: a score of 45 gives 5 to 7 arrows, 100 gives model 1
		// with 4 to 6, 170 gives model 2 with 3 or 4, and 200 or more gives any model with 6 to 8.
		if (score < 20) {
			speed =  1 + (score/1000);
			arrowModel = 0;
			arrowCount = Random.Range (3, 5);
		} else if (score < 30) {
			speed = 1 + (score/1000);
			arrowModel = 0;
			arrowCount = Random.Range (3, 6);
		} else if (score < 40) {
			speed = 1 + (score/1000);
			arrowModel = 0;
			arrowCount = Random.Range (4, 7);
		} else if (score < 50) {
			speed = 1 + (score/1000);
			arrowModel = 0;
			arrowCount = Random.Range (5, 8);
		} else if (score < 60) {
			speed = 1 + (score/1000);
			arrowModel = 0;
			arrowCount = Random.Range (6, 9);
		} else if (score < 80) {
			speed = 1 + (score/1000);
			arrowModel = 0;
			arrowCount = Random.Range (7, 9);
		} else if (score < 120) {
			speed = 1 + (score/1000);
			arrowModel = 1;
			arrowCount = Random.Range (4, 7);
		} else if (score < 160) {
			speed = 1 + (score/1000);
			arrowModel = Random.Range (0, 2);
			arrowCount = Random.Range (6, 9);
		} else if (score < 200) {
			speed = 1 + (score/1000);
			arrowModel = 2;
			arrowCount = Random.Range (3, 5);
		} else{
			speed = 1 + (score/1000);
			arrowModel = Random.Range (0, 3);
			arrowCount = Random.Range (6, 9);
		} 
		// Speed is capped at 1.5, and models 1 and 2 then override it to 0.8.
		if (speed > 1.5f) {
			speed = 1.5f;
		}
		if (arrowModel == 1 || arrowModel == 2) {
			speed = 0.8f;
		}
		// The tutorial ignores the tier and uses two fixed arrows, right then up, which MouseSwipe
		// checks by tutorstate rather than by petunjuk.
		if (isTutorial) {
			arrowCount = 2;

			petunjuk[0] = (int)enumSwipe.right;
			petunjuk [1] = (int)enumSwipe.up;

			for (int i = 0; i < arrowUI.Length; i++) {
				if (i < arrowCount) {
					arrowUI [i].sprite = imageHolder [petunjuk [i]];
					arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 1f);
					// Each arrow pops in 0.2 seconds after the one before it.
					float delayan = i / 5f;
					Debug.Log (i);
					arrowUI [i].transform.DOScale (Vector3.zero, 1f).From ().SetEase (Ease.OutBounce).SetDelay (delayan);
				}
			}
			tut1.SetActive (true);
			playState = enumState.teloletstarttutor;
		} else {
			// Models 1 and 2 tween riddler or randem from scale 1 to their current scale and show
			// the arrows at half scale with no pop-in.
			if (arrowModel == 1 || arrowModel == 2) {
				if (arrowModel == 1) {
					riddler.transform.DOScale (Vector3.one, 2f).From ().SetEase (Ease.InBounce);
				}
				if (arrowModel == 2) {
					randem.transform.DOScale (Vector3.one, 1f).From().SetEase(Ease.InBounce);
				}
				for (int a = 0; a < arrowCount; a++) {
					petunjuk [a] = Random.Range (1, 5);
				}
				for (int i = 0; i < arrowUI.Length; i++) {
					if (i < arrowCount) {
						arrowUI [i].sprite = imageHolder [petunjuk [i]];
						arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 1f);
						arrowUI [i].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
					}
				}
				playState = enumState.teloletstart;
			} else {
				for (int a = 0; a < arrowCount; a++) {
					petunjuk [a] = Random.Range (1, 5);
				}
				for (int i = 0; i < arrowUI.Length; i++) {
					if (i < arrowCount) {
						arrowUI [i].sprite = imageHolder [petunjuk [i]];
						arrowUI [i].color = new Color (arrowUI [i].color.r, arrowUI [i].color.g, arrowUI [i].color.b, 1f);
						float delayan = i / 5f;
						Debug.Log (i);
						arrowUI [i].transform.DOScale (Vector3.zero, 1f).From().SetEase (Ease.OutBounce).SetDelay(delayan);
					}
				}
				playState = enumState.teloletstart;
			}
		}
	}

	/// <summary>
	/// Spawns the bus prefab from Resources at bus/ followed by the selectBus number, which is 0
	/// when never set. It places the bus under the visual child at local origin and takes its
	/// particle systems and four wheels by child name, so the prefab needs exploPart, pushPart, and
	/// a wheel child holding banBR, banBL, banFR and banFL.
	/// </summary>
	public void loadVisual(){
		int busnya = PlayerPrefs.GetInt ("selectBus");
		Transform visualnya = this.gameObject.transform.FindChild ("visual");
		GameObject inisiasiBus;
		inisiasiBus = Instantiate (Resources.Load ("bus/" + busnya) as GameObject);
		 
		inisiasiBus.name = "bus";
		inisiasiBus.transform.parent = visualnya;
		partExplo = inisiasiBus.transform.FindChild ("exploPart").GetComponent<ParticleSystem>();
		pushPart = inisiasiBus.transform.FindChild ("pushPart").GetComponent<ParticleSystem>();
		tire [0] = inisiasiBus.transform.FindChild ("wheel").transform.FindChild ("banBR").gameObject;
		tire [1] = inisiasiBus.transform.FindChild ("wheel").transform.FindChild ("banBL").gameObject;
		tire [2] = inisiasiBus.transform.FindChild ("wheel").transform.FindChild ("banFR").gameObject;
		tire [3] = inisiasiBus.transform.FindChild ("wheel").transform.FindChild ("banFL").gameObject;
		inisiasiBus.transform.localPosition = new Vector3 (0,0,0);
	}
}
