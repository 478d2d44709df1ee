/*
 * Reloads a display ad when a module failure event arrives; loadDisplayAd initialises the ad
 * controller, caches an ad, then shows it.
 */
using System;
using UnityEngine;

[Serializable]
public class LeadboltAd : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void onModuleFailedEvent()
	{
		LeadboltAd.loadDisplayAd();
	}

	public static void loadDisplayAd()
	{
		AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
}
