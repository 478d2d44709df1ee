/*
 * Shows a Unity ad whenever another script sets the PlayerPrefs flag Pause, GameOver or LevelClear
 * to 1. Update polls all three flags every frame, after Start has initialized ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	
	}
	
	// Update is called once per frame
	void Update () {


        if (PlayerPrefs.GetInt("Pause") == 1)
        {

            if (Advertisement.isReady())
            {
                Advertisement.Show();
            }
            // The flag is cleared even if no ad was ready, so a missed ad is not retried.
            PlayerPrefs.SetInt("Pause", 0);

        }

        if (PlayerPrefs.GetInt("GameOver") == 1)
        {

            if (Advertisement.isReady())
            {
                 Advertisement.Show();
                
            }
            PlayerPrefs.SetInt("GameOver", 0);

        }

        if (PlayerPrefs.GetInt("LevelClear") == 1)
        {

            if (Advertisement.isReady())
            {
                Advertisement.Show();
            }
            PlayerPrefs.SetInt("LevelClear", 0);

        }
	}
}
