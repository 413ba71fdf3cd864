/*
 * When the glass ball enters this trigger, the listed cup colliders stop being triggers and become
 * solid again. Floor's trigger handler does the reverse.
 */
using UnityEngine;

public class EnableBar : MonoBehaviour {
    public GameObject[] CupCollidersBox;   //限制起始關卡箱子碰撞體不能過
    public GameObject[] CupCollidersCircle;
    /// <summary>
    /// Each listed object must carry the matching collider type, or the loop throws.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "GlassBall")
        {
            foreach (GameObject col in CupCollidersCircle)  //CupCollidersCircle是所有圓形
            {
                col.transform.GetComponent<CircleCollider2D>().isTrigger = false; //讓所有圓形碰撞體enable，使其可與玻璃球碰撞
            }
            foreach (GameObject col in CupCollidersBox)  //CupCollidersBox是所有長方型
            {
                col.transform.GetComponent<BoxCollider2D>().isTrigger = false; //讓所有長方型碰撞體enable，使其可與玻璃球碰撞
            }
        }
    }
}
