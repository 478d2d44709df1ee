/*
 * Switches an enemy between patrol and combat each frame. Combat runs while the player is within
 * SandbagEnemyAI's shared activation distance, or while a death clip plays on this object's
 * Animation component. Otherwise patrol runs.
 */
using UnityEngine;
[System.Serializable]
public class EnemyScriptActiveDeactive : MonoBehaviour {
    public PatrolBehavior patrolScript;
    public SandbagEnemyAI AIscript;
    public Transform player;
    public Transform enemy;
    /// <summary>
    /// Both scripts start in patrol mode until the first Update check.
    /// </summary>
    public virtual void Start() {
        patrolScript.enabled = true;
        AIscript.enabled = false;
    }

    public virtual void Update() {
        // The two scripts are always toggled as a pair, so exactly one of them is enabled after
        // each frame.
        if (Vector3.Distance(enemy.position, player.position) < SandbagEnemyAI.enemyActivationDistance || this.GetComponent<Animation>().IsPlaying("Daying_on_belt") || this.GetComponent<Animation>().IsPlaying("Daying_on_back") || this.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || this.GetComponent<Animation>().IsPlaying("MG_Die_on_back")) {
            patrolScript.enabled = false;
            AIscript.enabled = true;
        } else {
            patrolScript.enabled = true;
            AIscript.enabled = false;
        }
    }
}
