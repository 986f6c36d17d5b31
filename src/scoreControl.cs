/*
 * Draws a number with digit sprites, where angka holds the sprites for 0 to 9 by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreControl : MonoBehaviour {
	public Image[] scoreImg;
	public Sprite[] angka;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeScore(int score){
		string angkatext=score.ToString();
		for (int i=0;i<scoreImg.Length;i++) {
	
			if(i<angkatext.Length){
				scoreImg[i].enabled=true;
				// Index 0 is the ones digit: for 407, images 0, 1 and 2 show 7, 0 and 4, and the
				// rest are hidden.
				scoreImg[i].sprite = angka[int.Parse(angkatext.Substring(angkatext.Length-i-1,1))];
			}else{
				scoreImg[i].enabled=false;
			}
		}
	}
}
