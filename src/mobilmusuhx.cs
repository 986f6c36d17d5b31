/*
 * Traffic vehicle for the endless mode. prepare randomizes speed, car or bus look and driving
 * direction, and Update moves the vehicle along z each frame. Touching the "destroyer" trigger
 * moves it ahead and prepares it again. Touching "jagoan" knocks it away with physics and calls
 * that object's bisEndlesrun.nabrak; the vehicle is destroyed once it has fallen.
 */
using UnityEngine;

public class mobilmusuhx : MonoBehaviour {
	private float speed;
	private float state;
	public Material[] mobilMat;
	public Material[] busMat;
	//mobil 0 , bus 1
	private int model;
	public GameObject m1;
	public GameObject m2;

	private float batasKiri=-0.5f;
	private float batasKanan=4.1f;
	private float batasTengah=1.8f;
	private int arah;
	public ParticleSystem ps;
	/// <summary>
	/// Set on the first player hit, so the crash runs only once and the fall check in Update
	/// starts.
	/// </summary>
	private bool udahnabrak;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (arah==0) {
			transform.position+=new Vector3(0,0,Time.deltaTime*speed);
		}else{
			transform.position+=new Vector3(0,0,-Time.deltaTime*speed);
		}
		if (udahnabrak) {
			if(transform.position.y<=-1){
				Destroy(gameObject);
			}
		}
	}

	public void prepare(){
		// The integer overload gives speeds of 1 to 4 units per second. model ranges over 0 to 99,
		// so 0 to 50 (51 percent) picks a car.
		speed = UnityEngine.Random.Range (1, 5);
		model = UnityEngine.Random.Range (0, 100);
		if (model <= 50) {
			m1.transform.parent.gameObject.SetActive(true);
			m2.transform.parent.gameObject.SetActive(false);
			int randommaterial=UnityEngine.Random.Range(0,5);
			// Needs at least 5 car materials; the bus branch needs at least 23.
			m1.GetComponent<MeshRenderer>().material=mobilMat[randommaterial];
				} else {
			m1.transform.parent.gameObject.SetActive(false);
			m2.transform.parent.gameObject.SetActive(true);
			int randommaterial=UnityEngine.Random.Range(0,23);
			m2.GetComponent<MeshRenderer>().material=busMat[randommaterial];
				}
		// Left of x = 1.8 the vehicle drives toward +z facing forward; to the right it drives
		// toward -z, turned 180 degrees.
		if (transform.position.x <= batasTengah) {
			arah=0;
			transform.eulerAngles=new Vector3(0,0,0);
				} else {
			arah=1;
			transform.eulerAngles=new Vector3(0,180,0);
				}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "destroyer") {
			transform.position=new Vector3(UnityEngine.Random.Range(batasKiri,batasKanan),0,transform.position.z+UnityEngine.Random.Range(24f,30f));
			prepare();
				}
		if(other.tag=="jagoan"&&!udahnabrak){
			Rigidbody rb = GetComponent<Rigidbody>();
			ps.Play();
			rb.constraints = RigidbodyConstraints.None;  //cuma 1
			rb.useGravity = true;  //cuma 1
			// Applies a force of 500 to 699 from a point two units below the player, with radius
			// 5.
			rb.AddExplosionForce(UnityEngine.Random.Range(500,700), new Vector3(other.transform.position.x, other.transform.position.y - 2, other.transform.position.z), 5);  // cuma 1 gaya di tambahin
			other.gameObject.GetComponent<bisEndlesrun>().nabrak();
			udahnabrak=true;
			GetComponent<AudioSource>().Play();
				}
	}
}
