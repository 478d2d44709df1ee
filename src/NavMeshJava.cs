/*
 * Steers toward the target with a NavMeshAgent every frame, playing the run animation while more
 * than 5 units away and idle otherwise.
 */
using UnityEngine;

public class NavMeshJava : MonoBehaviour {
	
	public Transform target;
	public bool dead;
	private NavMeshAgent agent;
	public GUISkin skin;
	public GUIStyle style;
	public float distance;
	
	void Start()
	{
		dead=false;
		agent=GetComponent<NavMeshAgent>();	
	}
	void Update()
	{
		agent.SetDestination(target.position);	
		distance = Vector3.Distance(target.position,transform.position);
		// A distance of exactly 5 takes the idle branch and releases all rigidbody constraints.
		if(distance>5)
		{
			//controll play-------------------
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			animation.Play("run");	
		}
		else
		{
			rigidbody.constraints=RigidbodyConstraints.None;
			animation.Play("idle");	
		}
	
	}
	
	
}
