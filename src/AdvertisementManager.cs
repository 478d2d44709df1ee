/*
 * Start and OnDisable have empty bodies, so this component does nothing.
 */
using UnityEngine;


public class AdvertisementManager : MonoBehaviour {

    void Start()
    {
        
    }

	
	void OnDisable () 
    {
	
	}
}
