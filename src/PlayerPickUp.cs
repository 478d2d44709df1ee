/*
 * Remembers the collider most recently entered and, every frame while inside a trigger, activates
 * the helicopter object that matches its tag; the health-box tag stops the check early.
 */
using UnityEngine;

public class PlayerPickUp : MonoBehaviour {
	public AudioClip Pickup_sound;
	bool inTrigger;
	Transform  triggerObject;
	public GameObject Heli1;
	public GameObject Heli2;
	public GameObject Heli3;
	public GameObject Heli4;
	public GameObject Heli5;
	public GameObject Heli6;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(inTrigger)
		{
	  	   string tag = triggerObject.tag;
			if(tag =="Helathbox")
			{
				return;
			}
			if(tag =="heli")
			{	
					Heli2.SetActive(true);
			}
			if(tag =="heli1")
			{	
					Heli1.SetActive(true);
			}
			if(tag =="heli2")
			{
					Heli2.SetActive(true);
			}
			
			if(tag =="heli3")
			{	
					Heli3.SetActive(true);
			}
			if(tag =="heli4")
			{	
					Heli4.SetActive(true);
			}
			if(tag =="heli5")
			{	
					Heli5.SetActive(true);
			}
			if(tag =="heli6")
			{	
					Heli6.SetActive(true);
			}

				
	}
}
	void OnTriggerEnter(Collider other)
	{
		inTrigger = true;
		// Only the latest entered collider is kept, and leaving any trigger clears the flag even
		// when another trigger is still overlapped.
		triggerObject = other.transform;
	}
	void OnTriggerExit(Collider other)
	{
		inTrigger = false;
	}
}
