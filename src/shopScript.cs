using UnityEngine;

public class shopScript : MonoBehaviour {
	public GameObject[] button;
	public GameObject[] bus;
	private Vector3 point;
	private Vector3 newPos;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame the first bus follows the first button's screen-space y and z.
		point = Camera.main.WorldToScreenPoint (button[0].transform.position);
		Debug.Log ("xnya == " + point.x + " ----ynya == " + point.y + "  znya == " + point.z);
		bus[0].transform.position=new Vector3(bus[0].transform.position.x,point.y,point.z);
	}
}
