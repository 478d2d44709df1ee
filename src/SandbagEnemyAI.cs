/*
 * Drives a combat enemy each frame. It freezes while the game is paused and idles once player
 * health reaches zero. Otherwise, within the activation distance, it either chases the player or
 * stops and attacks. Attack turns toward the player, plays the looping attack clip, enables the
 * damage object, and queues both BulletFire and a delayed attack sound. BulletFire spaces shots by
 * fireRate and, after every fifteenth bullet, holds fire for about three seconds through
 * stopFiringTime.
 */
using UnityEngine;
[System.Serializable]

public class SandbagEnemyAI : MonoBehaviour {
    public AnimationClip walkAnim;
    public AnimationClip runAnim;
    public AnimationClip pointingGunAnim;
    public AnimationClip fireStandingAnim;
    public AnimationClip fireWalkingAnim;
    public AnimationClip fireRunningAnim;
    public AnimationClip fireSittingAnim;
    public AnimationClip fromStandToSquatAnim;
    public AnimationClip fromSquatToStandAnim;
    public AnimationClip dyingonBackAnim;
    public AnimationClip dyingOnBeltAnim;
    public AnimationClip idleAnim;
    public AnimationClip attackAnim;
    public GameObject damageGO;
    public Transform bullet;
    public Transform bulletPosition;
    public AudioClip enemyAudio;
    private float nextFire;
    /// <summary>
    /// Minimum gap between shots in seconds, so at most five bullets a second. For example, 15
    /// bullets take about 3 seconds.
    /// </summary>
    private float fireRate = 0.2f;
    private float bulletSpeed = 10f;
    private int stopFiringTime;
    private int countBullets;
    private bool isMachineFire;
    public PlayerRotation SPlayerRotation;
    [System.NonSerialized]
       public static int enemyActivationDistance = 50;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public AudioClip playerHit2;
    public Transform player;
    public Transform model;
    private Transform _me;
    public Transform enemyForDist;
    public Transform playerForDist;
    public Transform checkHitByEnemy;
    public Transform flamePos;
    private float tempspeed;
    public float localSpeed = 5;
    public float attackDist = 5;
    private float time;
    private float alpha;
    private bool isZombieHit;
    private bool isZombieRun;
    [System.NonSerialized]
       public static bool isZombieHitPlayer;
    public bool isDrawBloodTexture;
    public Texture bloodTexture;
    public GameObject flame;
    public PlayerProperties PlayerPropertiesVar;
    private float damage = 0.5f;
    public virtual void Start() {
        // The player reference from the inspector is replaced by the scene object named Player.
        // The distance gate in Update uses playerForDist instead.
        player = GameObject.Find("Player").transform;
        tempspeed = localSpeed;
        if (!_me)
            _me = transform;
        // Walk and attack loop until stopped, while idle plays once and then ends.
        model.animation[walkAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
        model.animation[idleAnim.name].wrapMode = WrapMode.Once;
        bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
    }

    public virtual void Update() {
        // While paused, animation stops and the rigidbody is locked on every axis except rotation
        // around Y.
        if (PlayerFire.isPause) {
            model.animation.Stop();
            this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll & ~ RigidbodyConstraints.FreezeRotationY;
            return;
        } else if (PlayerFire.isPause) {
            model.animation.Stop();
            this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll & ~ RigidbodyConstraints.FreezeRotationY;
            return;
        } else if (PlayerProperties.playerHealth <= 0) {
            model.animation.Stop(attackAnim.name);
            model.animation.Play(idleAnim.name);
            return;
        }
        // Distance is measured between playerForDist and enemyForDist, which can be separate
        // transforms from player and _me used below.
        if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance) {
            if (!model.animation.IsPlaying("Daying_on_belt") || !model.animation.IsPlaying("Daying_on_back") || !model.animation.IsPlaying("MG_Die_on_back") || !model.animation.IsPlaying("MG_Die_on_back")) {
                this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            }

            // During a death clip the body is frozen in place and can only turn around Y.
            if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_back")) {
                this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll & ~ RigidbodyConstraints.FreezeRotationY;
            }

            damageGO.SetActive(false);
            if (Vector3.Distance(_me.position, player.position) > attackDist) //this script is for moving only towards player still not in attack range.
             {
                if (!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") && !model.animation.IsPlaying("MG_Die_on_back") && !model.animation.IsPlaying("MG_Die_on_back")) {
                    model.animation.Stop(attackAnim.name);
                    // The local height is forced to 0 each chase frame, pinning the enemy to its
                    // parent's ground level.
                    var pos = this.GetComponent<Rigidbody>().transform.localPosition;
                    pos.y = 0;
                    this.GetComponent<Rigidbody>().transform.localPosition = pos;
                    localSpeed = tempspeed;
                    isZombieHitPlayer = false;
                    // The enemy turns a fraction of the way toward the player each frame. At 60
                    // fps that is Time.deltaTime × 9 ≈ 0.15 of the remaining angle. Pitch and roll
                    // are then zeroed so the model stays upright.
                    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
                    model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                    var velocity = model.TransformDirection(0, 0, localSpeed);
                    // The enemy moves forward along the model's facing at localSpeed units per
                    // second through the physics body.
                    this.GetComponent<Rigidbody>().MovePosition(this.GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
                    // The latch is set once per chase and is cleared only in Attack, so ZombieRun
                    // is scheduled at most once between attacks.
                    if (!isZombieRun) {
                        isZombieRun = true;
                        Invoke("ZombieRun", .5f);
                    }

                }

                damageGO.SetActive(false);
            }
            else if(Vector3.Distance(_me.position,player.position)<=attackDist){
                // Speed is zeroed here, so the forward MovePosition inside Attack covers no
                // distance while in range.
                localSpeed = 0;
if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_belt"))
model.animation.Stop(attackAnim.name);
                else
                Attack();
                this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            }


            else {
                damageGO.SetActive(false);
                model.animation[attackAnim.name].layer = -1;
                localSpeed = tempspeed;
            }
        } else {
            //you are out of enemyActivationDistance
            this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
    }

    public virtual void Attack() {
        // stopFiringTime holds whole seconds, and firing resumes after that time.
        if (Time.time > stopFiringTime)
            Invoke("BulletFire", 0);
        if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("hit1"))
            return;

        model.animation.Play(attackAnim.name);
        // Layer 1 lets the attack clip override clips on the default layer. The other branch of
        // Update drops it back to -1.
        model.animation[attackAnim.name].layer = 1;
        model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9); // applies the rotation towards player in slow
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
        var velocity = model.TransformDirection(0, 0, localSpeed);
        this.GetComponent<Rigidbody>().MovePosition(this.GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
        isZombieRun = false;
        // This latch limits the attack sound to one per second while the enemy stays in range.
        if (!isZombieHit) {
            isZombieHit = true;
            Invoke("ZombieHitPlayer", 1);
        }

        damageGO.SetActive(true);
    }

    public virtual void ZombieHitPlayer() {
        // The integer overload excludes the upper bound, so the result is 0 or 1 and each sound is
        // equally likely.
        var attackClip = Random.Range(0, 2);
        if (attackClip == 0)
            this.GetComponent<AudioSource>().PlayOneShot(zombieAttack1, 2);
        else
            this.GetComponent<AudioSource>().PlayOneShot(zombieAttack2, 2);
        isZombieHit = false;
    }

    public virtual void ZombieRun() {
    }

    public virtual void PlayerHit() {
        this.GetComponent<AudioSource>().PlayOneShot(playerHit1, 2);
    }

    public virtual void ForDrawingBloodTexture() {
        isDrawBloodTexture = false;
    }

    public virtual void Spark() {
        GameObject spark = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        Destroy(spark, 0.00000007f);
        print("Spark");
        // This method re-schedules itself, so once started it repeats every 25 seconds.
        Invoke("Spark", 25);
    }

    public virtual void BulletFire() {
        if (Time.time <= nextFire)
            return;
        isMachineFire = true;

        Transform instantiatedProjectile = (Transform)Instantiate(bullet, bulletPosition.position, bulletPosition.rotation);
        // Velocity is set in this enemy's local space: slightly left and 110 units per second
        // forward, rotated into world space.
        instantiatedProjectile.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(-4, 0, bulletSpeed + 100));

        // The bullet ignores this enemy's own collider, so it does not hit its shooter on spawn.
        Physics.IgnoreCollision(instantiatedProjectile.GetComponent<Collider>(), collider, true);
        // Unhit bullets are removed after 2.5 seconds.
        GameObject.Destroy(instantiatedProjectile.gameObject, 2.5f);

        nextFire = Time.time + fireRate;
        countBullets++;
        // The count reaches 15 on the fifteenth shot, which starts the pause. For example, if this
        // happens at Time.time 12.7, stopFiringTime becomes floor(15.7) = 15, so the actual pause
        // is 2.3 s.
        if (countBullets > 14) {
            countBullets = 0;
            stopFiringTime = Mathf.FloorToInt(3 + Time.time);
            isMachineFire = false;
        }
    }
}
