using UnityEngine;

/// <summary>
/// The player's bus in the speed mode: it drives on along z, the distance is its score, and a car
/// that hits it calls nabrak, which ends the round.
/// </summary>
public class bisEndlesrun : MonoBehaviour {
	public float score;
	public int coin;
	public coinControl coinUI;
	public GameObject goUI;
	private float speed = 1f;
	private bool udahnabrak;

	// Use this for initialization
	void Start () {
		coin = PlayerPrefs.GetInt ("teloletCoin");
	}
	
	// Update is called once per frame
	void Update () {
		if (!udahnabrak) {
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z + (Time.deltaTime * speed));
			score = score + (Time.deltaTime * speed);
		}
	}

	/// <summary>
	/// Adds coinz to the balance and saves it, as busScript.dapatcoin2 does.
	/// </summary>
	public void dapatcoin2(int coinz){
		coin = coin + coinz;
		PlayerPrefs.SetInt ("teloletCoin", coin);
		coinUI.changeCoin (coin);
	}

	/// <summary>
	/// The crash: the bus stops and the game-over panel shows.
	/// </summary>
	public void nabrak(){
		udahnabrak = true;
		goUI.SetActive (true);
	}
}
