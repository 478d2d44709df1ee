/*
 * Holds the player's health, ammo, armor and grenade counts and applies one-shot sideways moves.
 * playerHealth, position1 and position2 are static, so other scripts read or set them without a
 * reference. PlayerRotation reads playerHealth for its health bar and game-over screen.
 * loadPlayerProperties maps the saved "SelectedGun" preference onto the linked gun objects.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerProperties : MonoBehaviour
{
	
	public PlayerFire1 SPlayerRotation ;
	public GUISkin guiSkin ;
	public GameObject GunTT ;
	public GameObject GunMachine ;
	public GameObject RL ;
	[NonSerializedAttribute()]
	public static float playerHealth ;
	public int playerAmmos ;
	public int playerArmorPower ;
	public int playerGernadesHave ;
	[NonSerializedAttribute()]
	public static bool position1 ;
	[NonSerializedAttribute()]
	public static bool position2 ;
	
	public virtual void Start ()
	{
		position1 = false;
		playerAmmos = 30 ;
		playerArmorPower = 0 ;
		playerGernadesHave = 0 ;
		playerHealth = 1000 ;
		
	}
	
	// update function 
	public virtual void Update ()
	{
		// Only levels 1 to 4 act on the flags, and y and z are kept. position1 sets x to -1.85 in
		// level 2 and to 2.16 in levels 1, 3 and 4, while position2 sets x to 0. If both are set
		// in one frame, position2 runs second, so x ends at 0.
		if( Application.loadedLevel==2)
		{
			if(position1)
			{
				gameObject.transform.localPosition = new Vector3(-1.85f,transform.localPosition.y,transform.localPosition.z);  
				position1 = false;	
			}
			if(position2)
			{
				gameObject.transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);  
				position2 = false;	
			}
			}
			
			if(Application.loadedLevel==1)
		{
			if(position1)
			{
				gameObject.transform.localPosition = new Vector3(2.16f,transform.localPosition.y,transform.localPosition.z);  
				position1 = false;	
			}
			if(position2)
			{
				gameObject.transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);  
				position2 = false;	
			}
			}
			if(Application.loadedLevel==3)
		{
			if(position1)
			{
				gameObject.transform.localPosition = new Vector3(2.16f,transform.localPosition.y,transform.localPosition.z);  
				position1 = false;	
			}
			if(position2)
			{
				gameObject.transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);  
				position2 = false;	
			}
			
			}
			if(Application.loadedLevel==4)
		{
			if(position1)
			{
				gameObject.transform.localPosition = new Vector3(2.16f,transform.localPosition.y,transform.localPosition.z);  
				position1 = false;	
			}
			if(position2)
			{
				gameObject.transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);  
				position2 = false;	
			}
			}
		
	}
	// function for reset 
	public virtual void resetPlayerProperties ()
	{
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth = 1000;
		
	}
	// save properties 
	public virtual void savePlayerProperties ()
	{
		print("savePlayerProperties");
	}
	// load proeprties 
	public virtual void loadPlayerProperties ()
	{
		// Value 1 shows GunTT and 2 shows GunMachine. Any other value, including a missing key,
		// falls back to the machine gun and saves 2, so later loads take the second branch.
		if(PlayerPrefs.GetInt("SelectedGun")==1)
		{
			SPlayerRotation.SelWeapon=SPlayerRotation.WEAPON_TT;
			GunTT.SetActive(true);
			GunMachine.SetActive(false);
		}
		
		else if(PlayerPrefs.GetInt("SelectedGun")==2)
		{
			SPlayerRotation.SelWeapon=SPlayerRotation.WEAPON_GUN;
			GunMachine.SetActive(true);
			GunTT.SetActive(false);
		}
		
		else
		{
			SPlayerRotation.SelWeapon=SPlayerRotation.WEAPON_GUN;
			PlayerPrefs.SetInt("SelectedGun",2);
			PlayerPrefs.Save();
		}
		
	}
}
