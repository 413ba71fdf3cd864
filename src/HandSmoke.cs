/*
 * Spawns a smoke effect at ParticalSpot, reparents it, and destroys it 0.5 s later from a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandSmoke : MonoBehaviour
{
    public GameObject ParticalSpot;
    public GameObject SmokePartical; // 손과 충돌할때 파트클? 

    // Use this for initialization
    void Start()
    {

    }
    public void CreateSmoke()
    {
        GameObject clone = Instantiate(SmokePartical, ParticalSpot.transform);
        // Moves the clone under the first child of the spot's great-grandparent, so the spot needs
        // at least three ancestors.
        clone.transform.SetParent(clone.transform.parent.transform.parent.transform.parent.transform.GetChild(0));
        StartCoroutine(selfDistruct(clone));
    }
    IEnumerator selfDistruct(GameObject smoke)
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(smoke);
    }
}
