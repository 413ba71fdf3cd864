/*
 * Endless-mode twin of the floor remover: a Floor takes the first BuildInfinity cupList entry with
 * it, Rocket and Spring lose their parent, and a BlockItem loses only itself.
 */
using UnityEngine;

public class DestroyPointInfinity : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D target) {
        if (target.tag == "Floor")
        {
            BuildInfinity.instance.cupList.RemoveAt(0);
            Destroy(target.transform.parent.gameObject);
        }
        else if (target.tag == "Rocket" || target.tag == "Spring")
        {
            Destroy(target.transform.parent.gameObject);
        }
        else if (target.tag == "BlockItem")
        {
            Destroy(target.gameObject);
        }
    }
}
