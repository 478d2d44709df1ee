/*
 * Holds a sniper camera reference. Its Start and Update are empty.
 */
using UnityEngine;
[System.Serializable]
public class SniperCameraActive : MonoBehaviour {
    public GameObject sniperCamera;
    public virtual void Start() {
    }

    public virtual void Update() {
    }
}
