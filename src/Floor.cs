/*
 * Handles one floor. It lets the ball fall through the cup colliders, spawns short-lived red bars,
 * and animates its left and right falling pieces collapsing and being rebuilt. The collapse
 * coroutines and Rebuld share the LeftFallFloor and RightFallFloor arrays. Rebuld cancels running
 * tweens on those pieces before snapping them back, so it can start while a fall is still moving
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Floor : MonoBehaviour {
    public GameObject[] CupCollidersBox;   //限制箱子碰撞體
    public GameObject[] CupCollidersCircle;   //限制箱子碰撞體
    public GameObject LeftFallFloorGroup;
    public GameObject RightFallFloorGroup;
 
    public GameObject[] LeftFallFloor;
    public GameObject[] RightFallFloor;
    public GameObject RedBar;

    /// <summary>
    /// Sets the colliders to trigger so the ball passes through; EnableBar turns them solid again.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if(target.gameObject.tag == "GlassBall")
        {
            foreach (GameObject col in CupCollidersCircle)  //CupCollidersCircle是所有圓形
            {
                col.transform.GetComponent<CircleCollider2D>().isTrigger = true; //讓所有圓形碰撞體成為trigger，使玻璃球可穿過
            }
            foreach (GameObject col in CupCollidersBox)  //CupCollidersBox是所有長方型
            {
                col.transform.GetComponent<BoxCollider2D>().isTrigger = true; //讓所有長方型碰撞體成為trigger，使玻璃球可穿過
            }
        }
    }
	
    /// <summary>
    /// The bar is parented to this floor at the floor's height and the given x. CreateRedBar grows
    /// it to full width, and CreateRedBar2 to half width.
    /// </summary>
    public void CreateRedBar(float glassPlace)
    {
        GameObject new_Bar = Instantiate(RedBar, new Vector3(glassPlace, transform.position.y, transform.position.z), transform.rotation, transform);
        StartCoroutine(selfGrowAndDistruct(new_Bar));
    }
    public void CreateRedBar2(float glassPlace)
    {
        GameObject new_Bar = Instantiate(RedBar, new Vector3(glassPlace, transform.position.y, transform.position.z), transform.rotation, transform);
        StartCoroutine(selfGrowAndDistruct2(new_Bar));
    }

    /// <summary>
    /// The bar grows over 0.05 s, holds for 1 s, then fades over 0.3 s. It is made transparent but
    /// never destroyed here.
    /// </summary>
    IEnumerator selfGrowAndDistruct(GameObject bar)
    {
        LeanTween.scaleX(bar, 1f, 0.05f);
        yield return new WaitForSeconds(1f);
        LeanTween.alpha(bar.transform.GetComponent<RectTransform>(), 0f, 0.3f);
    }

    IEnumerator selfGrowAndDistruct2(GameObject bar)
    {
        LeanTween.scaleX(bar, 0.5f, 0.05f);
        yield return new WaitForSeconds(1f);
        LeanTween.alpha(bar.transform.GetComponent<RectTransform>(), 0f, 0.3f);
    }

    public IEnumerator leftFloorFall() //左邊的塊會整個塌陷掉落，由下至上塌陷
    {
        // Runs from the last piece to the first, dropping each one 800 local units over 1 s.
        for (int i = LeftFallFloor.Length - 1; i >= 0; i--)
        {
            LeanTween.moveLocalY(LeftFallFloor[i], LeftFallFloor[i].transform.localPosition.y - 800f, 1f).setEase(LeanTweenType.easeInSine);
            // Only pieces whose x times 100 passes this test add a 0.05 s pause. Consecutive
            // pieces that fail it start falling in the same frame.
            if(LeftFallFloor[i].transform.position.x * 100f > -Screen.width/2f)
            {
                yield return new WaitForSeconds(.05f);
            }
        }
    }
    public IEnumerator rightFloorFall()  //右邊的塊會整個塌陷掉落，由下至上塌陷
    {
        for (int i = RightFallFloor.Length - 1; i >= 0; i--)
        {
            LeanTween.moveLocalY(RightFallFloor[i], RightFallFloor[i].transform.localPosition.y - 800f, 1f).setEase(LeanTweenType.easeInSine);
            if (RightFallFloor[i].transform.position.x * 100f < Screen.width / 2f)
            {
                yield return new WaitForSeconds(.05f);
            }
        }
    }

    public IEnumerator Rebuld()  //重生創建此floor時，會有這樣的效果
    {
        // RightFallFloor is indexed with the left array's indices, so it must be at least as long
        // as LeftFallFloor.
        for (int i = LeftFallFloor.Length - 1; i >= 0; i--)
        {//因為呼叫時物體的collider可能還在資料庫中可能還沒清除，所以先重新設定成floor位置
            LeanTween.cancel(LeftFallFloor[i]);
            LeanTween.cancel(RightFallFloor[i]);
            // Only y is reset, to the floor's y; x and z stay as they are.
            LeftFallFloor[i].transform.position = new Vector3(LeftFallFloor[i].transform.position.x, transform.position.y, LeftFallFloor[i].transform.position.z);
            RightFallFloor[i].transform.position = new Vector3(RightFallFloor[i].transform.position.x, transform.position.y, RightFallFloor[i].transform.position.z);
        }
        LeftFallFloorGroup.SetActive(true);  //讓掉落柱子整塊出現
        RightFallFloorGroup.SetActive(true);

        // Each group is pushed 3 units outward, then tweened back by 3 over 0.5 s with a bounce,
        // ending at its earlier x.
        LeftFallFloorGroup.transform.Translate(-3f, 0f, 0f);//讓掉落柱子整塊位移向左3
        RightFallFloorGroup.transform.Translate(3f, 0f, 0f);//讓掉落柱子整塊位移向右3
        LeanTween.moveX(LeftFallFloorGroup, LeftFallFloorGroup.transform.position.x + 3f, 0.5f).setEase(LeanTweenType.easeOutBounce);//掉落柱子復歸
        LeanTween.moveX(RightFallFloorGroup, RightFallFloorGroup.transform.position.x - 3f, 0.5f).setEase(LeanTweenType.easeOutBounce);//掉落柱子復歸
        yield return new WaitForEndOfFrame();
    }
}
