/*
 * Reacts to colliders tagged CupButtom entering and leaving its trigger, and only checks entries
 * further when both Started and ifFaster are set.
 */
using UnityEngine;

public class Conveyor : MonoBehaviour
{
    public bool ifFaster;
    public bool Started;

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "CupButtom")
        {
            if (Started && ifFaster)
            {
            }
        }
    }

    private void OnTriggerExit2D(Collider2D target)
    {
        
        if (target.tag == "CupButtom")
        { 
        }
    
    }
}
