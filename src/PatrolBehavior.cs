using UnityEngine;

/// <summary>
/// Walks its object from waypoint to waypoint at speed, facing the one it walks to, and starts
/// again at the first after the last. EnemyScriptActiveDeactive enables it while the player is out
/// of range.
/// </summary>
[System.Serializable]
public class PatrolBehavior : MonoBehaviour {
    public Transform[] waypoints;
    public float speed = 2;
    private int current;

    public virtual void Update() {
        Vector3 target = waypoints[current].position;
        Vector3 heading = target - transform.position;
        heading.y = 0;
        if (heading != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(heading);
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
            current = (current + 1) % waypoints.Length;
    }
}
