/*
 * Makes the title's circle collider solid after an object tagged `GlassBall` leaves it.
 */
using UnityEngine;

public class TitleText : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D target)
    {
        if (target.tag == "GlassBall")
        {
            GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }
}
