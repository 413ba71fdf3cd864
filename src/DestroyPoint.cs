/*
 * Trigger zone that destroys what reaches it; a Floor also drops the first entry of BuildFloors'
 * cupList, so floors must leave in the order they were added.
 */
using UnityEngine;

public class DestroyPoint : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D target) {
        if (target.tag == "Floor") {
            BuildFloors.instance.cupList.RemoveAt(0);
            Destroy(target.transform.parent.gameObject);
        }
        else if (target.tag == "Rocket" || target.tag =="Spring") {
            Destroy(target.transform.parent.gameObject);
        }
        else if (target.tag == "BlockItem")
        {
            Destroy(target.gameObject);
        }
    }
}
