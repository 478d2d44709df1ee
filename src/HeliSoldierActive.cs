using UnityEngine;

public class HeliSoldierActive : MonoBehaviour {
	public  GameObject Truckactive;

	// Use this for initialization
	void Start () {
		// Hidden at start until a car-tagged collider enters this trigger.
		Truckactive.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider box) {
		if (box.gameObject.tag == "car") {
			Truckactive.SetActive(true);
		}
	}
	
}
