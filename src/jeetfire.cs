/*
 * Drives an enemy model that chases the player with its rigidbody until it is within attackDist,
 * then faces the object tagged "Capsule" and attacks. Once in range, shouldNotRun latches, and
 * from then on the enemy no longer moves. Attack runs its setup once: it starts Anim repeating
 * every 10 s and makes a single raycast that can take 200 from PlayerProperties.playerHealth. Each
 * Anim call takes the "Rocket" child of "Marine_Troop_RocketGun", clones it at rocketPostion, and
 * pushes the clone toward "Capsule". HideRocket later destroys a clone. isRocketFire and
 * isZombieHitPlayer are static, so they hold one value for all instances.
 */
using System;
using UnityEngine;

[Serializable]
public class jeetfire : MonoBehaviour
{
    public float attackDist;
    [NonSerialized]
    public static bool isZombieHitPlayer;
    private float tempspeed;
    public float localSpeed;
    public PlayerProperties PlayerPropertiesVar;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    public AnimationClip dieAnim;
    public AnimationClip IdleAnim;
    private GameObject rocket;
    private GameObject rocketObject;
    private GameObject prefebRL;
    public GameObject rocketPostion;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip HeliRocketFireSound;
    public Transform target;
    public Transform model;
    public Transform player;
    public bool shouldNotRun;
    private bool isZombieHit;
    private bool isZombieRun;
    [NonSerialized]
    public static bool isRocketFire;
    private bool isRocketInstantiate;
    private bool isRigidBodyAdd;
    private bool isAttackAnimationStart;

    public jeetfire()
    {
        attackDist = 5;
        localSpeed = 9;
    }

    public virtual void Start()
    {
        tempspeed = localSpeed;
        // The move clip loops for as long as the chase continues, while the attack and idle clips
        // play through once per Play call.
        model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim.name].wrapMode = WrapMode.Once;
        model.animation[IdleAnim.name].wrapMode = WrapMode.Once;
        Component[] componentsInChildren = GameObject.Find("Marine_Troop_RocketGun").GetComponentsInChildren(typeof (Transform));
        for (int num = 0; num < componentsInChildren.Length; num++)
            if ((((Transform) componentsInChildren[num]).gameObject.name == "Rocket"))
            {
            }
    }

    public virtual void Update()
    {
        // The chase branch runs only when the player is farther than attackDist and shouldNotRun
        // is not yet set.
        if ((Vector3.Distance(model.position, player.position) <= attackDist) || (shouldNotRun))
        {
        }
        else
        {
            // While the squat death clip plays on this transform, the model does not move, and its
            // run clip is stopped.
            if (transform.animation.IsPlaying("MRG_Daying_squat"))
            {
                model.animation.Stop(moveAnim.name);
            }
            else
            {
                isZombieHitPlayer = false;
                // With t = deltaTime * 9, about 15% of the remaining turn is covered per frame at
                // 60 fps, so the model eases toward the player.
                model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime*9);
                // Pitch and roll are cleared so the model turns only about the vertical axis.
                model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                Vector3 vector = model.TransformDirection(0, 0, localSpeed);
                // The model's forward direction is scaled by localSpeed; at the default 9, the
                // body moves 9 units per second.
                rigidbody.MovePosition(rigidbody.position + vector*Time.deltaTime);
                model.animation.Play(moveAnim.name);
                print("runnning");
                // Nothing here resets isZombieRun, so the footstep sound is scheduled only on the
                // first chase frame.
                if (!isZombieRun)
                {
                    isZombieRun = true;
                    Invoke("ZombieRun", 0.1f);
                }
            }
        }
        if ((Vector3.Distance(model.position, player.position) > attackDist))
        {
            // Out of range, the attack clip drops to layer -1 and the saved speed returns.
            // shouldNotRun still blocks the chase.
            model.animation[attackAnim.name].layer = -1;
            localSpeed = tempspeed;
        }
        else
        {
            // The target is looked up by tag on every in-range frame.
            target = GameObject.FindWithTag("Capsule").transform;
            localSpeed = 0;
            Attack();
            shouldNotRun = true;
            print("after attack");
            rigidbody.useGravity = true;
        }
    }

    public virtual void HideRocket()
    {
        // Clones made by Instantiate carry the "(Clone)" suffix. Find returns only one of them, so
        // each call removes at most one clone.
        Destroy(GameObject.Find("Rocket(Clone)"));
    }

    public virtual void Attack()
    {
        Vector3 vector = target.transform.position - transform.position;
        // Doubling the vector does not change its direction. Zeroing x and z keeps only the yaw
        // part of the rotation.
        Quaternion quaternion = Quaternion.LookRotation(vector*2);
        quaternion.x = 0;
        quaternion.z = 0;
        transform.rotation = quaternion;
        if (!isAttackAnimationStart)
        {
            // Anim runs at once and then every 10 seconds. The flag keeps a second InvokeRepeating
            // from stacking up.
            InvokeRepeating("Anim", 0, 10);
            isAttackAnimationStart = true;
            RaycastHit raycastHit;
            raycastHit = new RaycastHit();
            // The ray starts 0.5 above the pivot and aims at the target, not at the player. Damage
            // applies only if the first collider hit is tagged Player.
            if ((Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), vector, out raycastHit) && raycastHit.collider.tag == "Player"))
                PlayerProperties.playerHealth -= 200;
        }
    }

    public virtual void ZombieHitPlayer()
    {
        // The integer Range excludes its maximum, so the result is 0 or 1, and each clip has an
        // even chance.
        var attackClip = UnityEngine.Random.Range(0, 2);
        if (attackClip == 0)
        {
            audio.PlayOneShot(zombieAttack1, 2);
        }
        else
        {
            audio.PlayOneShot(zombieAttack2, 2);
        }
    }

    public virtual void ZombieRun()
    {
        audio.PlayOneShot(zombieFootStep, 5);
    }

    public virtual void Anim()
    {
        Component[] componentsInChildren;
        // While the death clip plays, the rocket flag is cleared and nothing is fired.
        if (animation.IsPlaying(dieAnim.name))
            isRocketFire = false;
        else
        {
            componentsInChildren = GameObject.Find("Marine_Troop_RocketGun").GetComponentsInChildren(typeof (Transform));
            Vector3 vector3;
            for (int num = 0; num < componentsInChildren.Length; num++)
                if ((((Transform) componentsInChildren[num]).gameObject.name == "Rocket"))
                {
                    ((Transform) componentsInChildren[num]).gameObject.active = true;
                    // The physics parts are added once, to the source rocket. Each clone copies
                    // them, which is why prefebRL.rigidbody exists later.
                    if (!isRigidBodyAdd)
                    {
                        ((Transform) componentsInChildren[num]).gameObject.AddComponent(typeof (Rigidbody));
                        ((Transform) componentsInChildren[num]).gameObject.AddComponent(typeof (BoxCollider));
                        ((Transform) componentsInChildren[num]).gameObject.tag = "Rocket";
                        ((Transform) componentsInChildren[num]).rigidbody.mass = 2;
                        ((Transform) componentsInChildren[num]).rigidbody.useGravity = false;
                        isRigidBodyAdd = true;
                    }
                    // Nothing in the shown code sets isRocketInstantiate, so every Anim call
                    // clones a new rocket.
                    if (!isRocketInstantiate)
                    {
                        print("Inside rocket instantiate");
                        rocketObject = ((Transform) componentsInChildren[num]).gameObject;
                        // The source is scaled before cloning, so the clone takes on this scale.
                        rocketObject.transform.localScale = new Vector3(0.5f, .4f, 0.3f);
                        prefebRL = (GameObject) Instantiate(rocketObject, rocketPostion.transform.position, rocketPostion.transform.rotation);
                        // The direction is not normalised, so the force grows with distance: at 10
                        // units, the push is 10 × 50 = 500.
                        vector3 = GameObject.Find("Capsule").transform.position - prefebRL.transform.position;
                        if (prefebRL.rigidbody)
                        {
                            isRocketFire = true;
                            prefebRL.rigidbody.AddForce(vector3*50);
                            model.animation.Stop(moveAnim.name);
                            // Layer 2 ranks above the -1 set in Update, so the attack clip
                            // overrides the others while it plays.
                            model.animation[attackAnim.name].layer = 2;
                            model.animation.Play(attackAnim.name);
                            isRocketFire = true;
                            Invoke("HideRocket", 5);
                        }
                        else
                            Destroy(prefebRL.gameObject);
                    }
                    ((Transform) componentsInChildren[num]).gameObject.transform.localPosition = new Vector3(100, 110.294334f, 120);
                }
        }
    }

    public virtual void DeathCall()
    {
        // Deactivating the whole object stops its Update.
        gameObject.SetActive(false);
    }
}
