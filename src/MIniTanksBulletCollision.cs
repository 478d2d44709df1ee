/*
 * On its first collision, this bullet takes 8 from the static player health when the hit object is
 * tagged Player1, Capsule or MainCamera, and sets a shared static blood-overlay flag. It clears
 * that flag for any other hit and destroys itself in both cases.
 */
using UnityEngine;
[System.Serializable]
public class MIniTanksBulletCollision : MonoBehaviour {
    [System.NonSerialized]
       public static bool isDrawBloodTexture;
    public PlayerProperties playerObject;
    private float alpha;
    public virtual void OnCollisionEnter(Collision other) {
        print("minitank bullet is hitting:    " + other.gameObject.tag);
        if (other.gameObject.tag == "Player1" || other.gameObject.tag == "Capsule" || other.gameObject.tag == "MainCamera") 
        {
             isDrawBloodTexture = true;
            PlayerProperties.playerHealth -= 8;
            Destroy(this.gameObject);
        } else {
            isDrawBloodTexture = false;
            Destroy(this.gameObject);        
        }
    }
}
