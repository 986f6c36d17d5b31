using UnityEngine;

public class muterban : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns every direct child around z at 100 degrees per second.
		foreach (Transform child in transform) {
			child.eulerAngles+=new Vector3(0,0,Time.deltaTime*100);
				}
	}
}
