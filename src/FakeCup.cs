/*
 * Turns its UI Image gray when the glass ball touches it.
 */
using UnityEngine;

public class FakeCup : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D target)
    {
        if(target.transform.tag == "GlassBall")      //如果 碰撞到 GlassBall 的 collider
        {
            Color colorNow = transform.GetComponent<UnityEngine.UI.Image>().color;
            // Applies the weights 0.30/0.59/0.11 to all three channels; for example, pure red
            // becomes 0.30 gray. The three-argument Color resets alpha to 1.
            transform.GetComponent<UnityEngine.UI.Image>().color = new Color(colorNow.r*0.30f + colorNow.g*0.59f + colorNow.b*0.11f, colorNow.r * 0.30f + colorNow.g * 0.59f + colorNow.b * 0.11f, colorNow.r * 0.30f + colorNow.g * 0.59f + colorNow.b * 0.11f);
        }
    }
}
