/*
 * Draws TextureDamage over the whole screen as a fading hit overlay. Damage sets full opacity and
 * stuns an attached MouseLook. Each OnGUI call scales an 800 × 480 layout to the screen and
 * removes 1% of the remaining alpha.
 */
using UnityEngine;
using System;

[Serializable]
public class SelfDamageView : MonoBehaviour
{
	
	
	public Texture2D TextureDamage ;
	private float hitalpha ;
	private float native_width ;
	private float native_height ;
	
	public SelfDamageView ()
	{
		native_width = 800;
		native_height = 480;
	}
	
	
	
	public virtual void Start ()
	{
	}
	
	
	public virtual void Update ()
	{
	}
	
	// damage effect 
	public virtual void Damage ()
	{
		if( gameObject.GetComponent<MouseLook>() )
		{
			
			
			gameObject.GetComponent<MouseLook>().Stun(10);
		}
		hitalpha = 1;
	}
	
	// function of GUI
	public virtual void OnGUI ()
	{
		float scale_x = Screen.width / native_width ;
		float scale_y = Screen.height / native_height ;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (scale_x, scale_y, 1));
		
		
		// The alpha decays geometrically, 1, 0.99, 0.9801 and so on, reaching about 0.37 after 100
		// GUI calls without ever reaching zero.
		hitalpha += ( 0 - hitalpha ) / 100 ;
		GUI.color =  new Color (1, 1, 1, hitalpha);
		if( TextureDamage)
		{
			GUI.DrawTexture(new Rect( 0 , 0, native_width , native_height), TextureDamage);
		}
	}
}
