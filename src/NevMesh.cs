/*
 * Chases a target with a NavMeshAgent, choosing speed and animation by distance, and shows a
 * replay-or-menu screen once the target is gone. Update sets dead when the target is null or
 * destroyed. OnGUI reads that flag on every GUI pass to draw the box, pause audio and handle the
 * two buttons. Each button restores time scale and audio before loading a scene.
 */
using UnityEngine;

public class NevMesh : MonoBehaviour {
	
	public Texture replay;
	public Texture menu;

public Transform target;

	private bool dead;
	public Texture level;
	public Texture btnTexture7;

	private NavMeshAgent agent;

	public GUISkin skin;
	public GUIStyle style;
	public Texture btn7;

	public AudioClip bite;
	public AudioClip Die;
	public AudioClip Alert;

	// Use this for initialization
	void Start () {

		dead = false;
		agent = GetComponent<NavMeshAgent>();

	}
	
	// Update is called once per frame
	void Update () {

		    if (target)
            {

                // *-- At First Met --*
                float dist = Vector3.Distance(target.position, transform.position);
                // Bands: above 1 up to 3 stops in idle, above 3 up to 39 runs, and 40 to 80 walks.
                // At 1 or less, between 39 and 40, or beyond 80, nothing is called, so the agent
                // keeps its last state.
                if (dist > 1 && dist <= 3)
                {
                    agent.SetDestination(target.position);
                    agent.Stop(true);
                    animation.Play("idle");
                    
                }
                else if (dist > 3 && dist <= 39)
                {
                    agent.speed = 5;
                    agent.SetDestination(target.position);
                    animation.Play("run");
                }
                else if (dist >= 40 && dist <= 80)
                {
                    agent.speed = 5;
                    agent.SetDestination(target.position);
                    animation.Play("walk");
                }



            }
		    else
            {
                    agent.Stop(true);
                    animation.Play("walk");
                    // This stays true while the target is missing, and OnGUI uses it to show the
                    // end screen.
                    dead = true;
            }

}
	void PlayIdle()
	{ 
        animation.Stop("clawsAttackCombo");
		animation["roar"].layer=10;
		animation.Play("roar", PlayMode.StopAll);

    }

void OnGUI() {

		if (dead == true)
        {
			print ("animal dead");
			
			GUI.skin = skin;
            // Sizes are fractions of the screen: at 1920x1080 the box starts near 427,309 and is
            // about 1067x600.
            GUI.Box(new Rect(Screen.width / 4.5f, Screen.height / 3.5f, Screen.width / 1.8f, Screen.height / 1.8f), level);

            AudioListener.pause = true;

			   if (GUI.Button(new Rect(Screen.width / 3.5f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), replay)) { // Load Replay
                  Application.LoadLevel(Application.loadedLevel);
                  dead = false;
                  Time.timeScale =1;	
				  AudioListener.pause = false;	    
      				}
			
			if (GUI.Button(new Rect(Screen.width / 1.85f, Screen.height / 1.8f, Screen.width / 6.5f, Screen.height / 5.5f), menu)) { // Load Menu
                  Application.LoadLevel(0);
                  dead = false;
                  Time.timeScale =1;//start new game :D 
				  AudioListener.pause = false;	   
       				}

			}
		}


}
