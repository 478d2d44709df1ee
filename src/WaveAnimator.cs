using UnityEngine;

public class WaveAnimator: MonoBehaviour 
{
		// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector4 wad = renderer.material.GetVector ("_WaveAndDistance");
		float waveSpeed = wad.w;
		
		// x drifts up and y down at random rates scaled by the speed in w.
		wad.x += Time.deltaTime*0.1F * waveSpeed*Random.value;
		wad.y -= Time.deltaTime*0.1F * waveSpeed*Random.value;
		
		renderer.material.SetVector ("_WaveAndDistance", wad);
		
	}
	
		 
	}
