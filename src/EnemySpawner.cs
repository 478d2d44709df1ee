/*
 * Spawns one enemy from each of five prefabs at scene objects named C1 to C5. Each Update it
 * respawns any enemy whose instance has been destroyed, until that slot's counter reaches its cap.
 * Each prefab slot has its own instance field and counter, so slots deplete independently.
 */
using UnityEngine;
[System.Serializable]
public class EnemySpawner : MonoBehaviour {
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public int instantiateCounter1;
    public int instantiateCounter2;
    public int instantiateCounter3;
    public int instantiateCounter4;
    public int instantiateCounter5;
    public int instantiateCounter6;
    public int instantiateCounter7;
    public int instantiateCounter8;
    public int instantiateCounter9;
    private GameObject enemyIns1;
    private GameObject enemyIns2;
    private GameObject enemyIns3;
    private GameObject enemyIns4;
    private GameObject enemyIns5;
    public bool startInsTopEnemy;
    public virtual void Start() {
        // Counters start at 1 because Start spawns the first enemy of every slot. Any value set in
        // the inspector is overwritten here.
        instantiateCounter1 = 1;
        instantiateCounter2 = 1;
        instantiateCounter3 = 1;
        instantiateCounter4 = 1;
        instantiateCounter5 = 1;
        // Spawn points are looked up by name on each spawn. If an object such as C1 is missing,
        // the lookup is null and reading its transform throws.
        enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("C1").transform.position, Quaternion.identity);
        enemyIns2 = (GameObject)Instantiate(enemy2
            , GameObject.Find("C2").transform.position, Quaternion.identity);
        enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("C3").transform.position, Quaternion.identity);
        enemyIns4 = (GameObject)Instantiate(enemy4
            , GameObject.Find("C4").transform.position, Quaternion.identity);
        enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("C5").transform.position, Quaternion.identity);
    }

    public virtual void Update() {
        var _an = Random.Range(0, 5);

        // A destroyed GameObject compares equal to null in Unity, which is how a dead enemy is
        // detected. With the counter starting at 1, respawns raise it to 2, 3, 4 and 5, and then
        // the test fails. So each slot yields at most five enemies: the initial one plus four
        // replacements.
        if (enemyIns1 == null && instantiateCounter1 < 5)
        {
            instantiateCounter1++;
            enemyIns1 = (GameObject)Instantiate(enemy1
            , GameObject.Find("C1").transform.position, Quaternion.identity);
        }
        // The same respawn rule is repeated for slot 2 at C2.
        if (enemyIns2 == null && instantiateCounter2 < 5)
        {
            instantiateCounter2++;
            enemyIns2 = (GameObject)Instantiate(enemy2
            , GameObject.Find("C2").transform.position, Quaternion.identity);
        }
        // The same rule applies for slot 3 at C3.
        if (enemyIns3 == null && instantiateCounter3 < 5)
            {instantiateCounter3++;
            enemyIns3 = (GameObject)Instantiate(enemy3
            , GameObject.Find("C3").transform.position, Quaternion.identity);
            }
         
        // The same rule applies for slot 4 at C4.
        if (enemyIns4 == null && instantiateCounter4 < 5)
            {instantiateCounter4++;
            enemyIns4 = (GameObject)Instantiate(enemy4
            , GameObject.Find("C4").transform.position, Quaternion.identity);
            }
            
        // The same rule applies for slot 5 at C5, and it is the last slot checked each frame.
        if (enemyIns5 == null && instantiateCounter5 < 5)
        {
            instantiateCounter5++;
            enemyIns5 = (GameObject)Instantiate(enemy5
            , GameObject.Find("C5").transform.position, Quaternion.identity);
        }
    }

}
