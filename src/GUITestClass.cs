using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
public class GUITestClass : MonoBehaviour
{
    GUITexture gt;

    void Awake()
    {
        gt = GetComponent<GUITexture>();
    }

    void Start()
    {
        // The string must match HideGt exactly.
        StartCoroutine("HideGt");
    }

    IEnumerator HideGt()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 delays the hide.
        yield return new WaitForSeconds(5); // Can simply yield seconds instead of create new instructions  
        gt.enabled = false;
    }
}
