/*
 * Controls the ball: it scales in and pops upward, rests on the cup after landing on a
 * FirstCupButtom collider, and is launched once by ShootBallBasic through the ShootBasicAni punch
 * animation. The fields once, inAir, inCup and canPunch carry state between the collisions, Update
 * and the coroutines. A second landing, accepted only after ShootBasicAni clears inAir, plays a
 * sound and starts HomeScene's Beer coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeBall : MonoBehaviour
{
    public static HomeBall instance; // 컴포넌트 변수 테이블

    public GameObject TheCup;
    public GameObject TheCupImage;
    public GameObject Hand;
    public GameObject GJText;
    public GameObject World;

    /// <summary>
    /// Counts landings: 0 before the first, 1 after it and 2 after the second, so each collision
    /// branch runs at most once.
    /// </summary>
    int once;
    bool inAir;
    bool inCup;
    bool canPunch = true;

    void Start()
    {
        instance = this;//! 초기 설정

        Hand.SetActive(false);
        inCup = false;
        once = 0;

        StartCoroutine(BallBegin());

    }

    void Update()
    {
        if (inCup)
        {
            // Pins the ball to the cup every frame while inCup; the height offset scales with cup
            // size, e.g. 0.7 × 0.8 = 0.56 for size 0.8.
            transform.position = new Vector3(TheCup.transform.position.x + 0.35f, TheCup.transform.position.y + 0.7f * Tuner.PlayerCupSize, -1);
        }


    }
    public void ShootBallBasic()
    {
        if (inCup && canPunch)
        {
            inAir = true;
            canPunch = false;
            StartCoroutine("ShootBasicAni");

        }
    }

    void OnCollisionEnter2D(Collision2D target)
    {
        if (target.transform.tag == "FirstCupButtom" && !inCup && once == 0)
        {
            GameMgr.Instance.Audios.PlaySfx(GameMgr.Instance.Audios.Ice[5]);
            once = 1;
            canPunch = true;
            TheCup = target.transform.parent.transform.gameObject;
            // Gravity is switched off so the ball does not keep falling while Update holds it in
            // place.
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            inCup = true;
        }

        else if (target.transform.tag == "FirstCupButtom" && !inCup && once == 1 && !inAir)
        {
            GameMgr.Instance.Audios.PlaySfx(GameMgr.Instance.Audios.Ice[6]);
            once = 2;
            inCup = true;
            StartCoroutine(HomeScene.instance.Beer());
        }
    }

    IEnumerator BallBegin()
    {
        yield return new WaitForSeconds(0.6f);
        // Cup sizes below 1 scale the ball to the cup size; any larger size stops the ball at
        // normal scale 1.
        if (Tuner.PlayerCupSize < 1 )
        {
            LeanTween.scale(gameObject, new Vector3(Tuner.PlayerCupSize, Tuner.PlayerCupSize, Tuner.PlayerCupSize), 0.5f).setEase(LeanTweenType.easeOutBack);
        }
        else
        {
            LeanTween.scale(gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
        }

        yield return new WaitForSeconds(0.3f);
        GameScene.GameOver = false;
        Hand.SetActive(true);
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 6;


    }

    IEnumerator ShootBasicAni()
    {

        HomeScene.Stop = true;

        yield return new WaitForEndOfFrame();

        LeanTween.rotateZ(Hand, 0.0f, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        GameMgr.Instance.Audios.PlaySfx(GameMgr.Instance.Audios.Punch);
        Hand.transform.GetComponent<HandSmoke>().CreateSmoke();
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 100, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);


        yield return new WaitForEndOfFrame();
        inCup = false;

        // Launches upward at three quarters of basicBallForce, e.g. 20 gives 15, with gravity
        // doubled from the opening 6.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, Tuner.basicBallForce * 3 / 4, 0);
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 12;
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 100, 0.6f).setEase(LeanTweenType.easeOutBounce);

        // inAir is cleared only here, after the cup has started dropping back, so the second
        // landing branch can fire.
        inAir = false;
        yield return new WaitForSeconds(0.1f);

        LeanTween.rotateZ(TheCup, 0, 0.2f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.moveX(Hand, 20, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);

        // canPunch is never set back to true, so no later shot reaches the destroyed Hand.
        Destroy(Hand);

    }

}
