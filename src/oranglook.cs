using UnityEngine;

public class oranglook : MonoBehaviour {
	private GameObject bus;
	// Use this for initialization
	void Start () {
		bus = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Faces the "Player" object, then keeps only the yaw so it stays upright.
		transform.LookAt (bus.transform.position);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
	}
}
