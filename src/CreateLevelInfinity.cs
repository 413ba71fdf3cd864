/*
 * Builds and replaces the endless-mode level and shows the game-over screen. Start runs LevelUp,
 * which resets the attempt count, freezes the ball and cups of any existing level, spawns a new
 * level off-screen to the right, slides it in and destroys the old one. RestartLevel starts
 * WhiteAni, which fills in the score texts and fades in a white overlay, then shows the result
 * button. The static CurrentLevel and PrevLevel fields hold the level between these calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using static TechMgr;

public class CreateLevelInfinity : MonoBehaviour {

    public static CreateLevelInfinity instance;
    public static GameObject CurrentLevel;
    public static GameObject PrevLevel;
    public GameObject WhiteImage;
    public GameObject InfinityLevel;
    public GameObject LevelBlock;
    public GameObject LevelBlockText;
    public GameObject LevelBlockText2;
    public GameObject ResultButton;
    public GameObject GameOverPoint;
    public GameObject HighPoint;
    public GameObject GameOverTitle;
    public GameObject[] FloorPrefab;
    public GameObject[] CocktailFloorPrefab;
    public static bool ifLevelUpStall = false;
    private bool changing;
    public static Color myRed = new Color (1f, 0.39215687f, 0.39215687f);
    public static int thisGameLevel=0;

    void Awake () {
		instance = this;
		// Slides the shared UI container to x 0 over 0.3 s and resets the stored level counter
		// before Start runs.
		LeanTween.moveX (GameScene.instance.UIObjects, 0, 0.3f).setEase (LeanTweenType.easeOutSine);
		Datastore.GameDb.GameLevel = 0;
	}

	// Use this for initialization
	void Start () {
        thisGameLevel = 0;
		StartCoroutine (LevelUp ());
	}

    public void RestartLevel()
    {
        GlassBallInfinity.instance.transform.tag = "PassBall";
        StartCoroutine(WhiteAni());
    }

    IEnumerator LevelUp()
    {
		GameScene.attempNumber = 0;
		GameScene.instance.TopTryText.transform.GetComponent<Text> ().text = string.Format ("尝试 : {0}", GameScene.attempNumber);
		GameScene.rubberBandingExtraTime = 0;
        changing = true;
        ifLevelUpStall = true;

        // With a level already present, the ball is tagged PassBall, the hand is hidden, every Cup
        // is stopped and all tweens are cancelled, so nothing keeps animating the old level during
        // the swap.
        if (CurrentLevel != null)
        {
            GlassBallInfinity.instance.transform.tag = "PassBall";
            if (GlassBallInfinity.instance.Hand != null)
            {
                GlassBallInfinity.instance.Hand.SetActive (false);
            }
            foreach (GameObject Cup in GameObject.FindGameObjectsWithTag("Cup"))
            {
                Cup.transform.GetComponent<PlayerCup>().Stop = true;
            }
            LeanTween.cancelAll();
            PrevLevel = CurrentLevel;
        }
        else
        {
            // On the first build there is no level to tear down, so the coroutine waits for the
            // end of one frame.
            yield return new WaitForEndOfFrame();
        }

		CurrentLevel = Instantiate (InfinityLevel, transform);
		// Placed one screen width to the right, then tweened to local x 0 over 0.3 s for a
		// slide-in.
		CurrentLevel.transform.localPosition = new Vector3 (Screen.width, 0, 0);
		LeanTween.moveLocalX (CurrentLevel, 0, 0.3f).setEase (LeanTweenType.easeInOutSine);

		// The old level is destroyed right away, not after the slide; PrevLevel is set only when a
		// level existed.
		Destroy (PrevLevel);
	
        changing = false;
    }
    IEnumerator WhiteAni ()
	{
		yield return new WaitForSeconds (0.2f);

		GameOverPoint.transform.GetComponent<Text>().text = "<size= 420>" + GlassBallInfinity.gamePoint.ToString() + "</size>";
		HighPoint.transform.GetComponent<Text>().text = "最佳：" + Datastore.GameDb.endlessHighestScore.ToString();

        WhiteImage.SetActive(true);

        // The overlay stops at 0.97 alpha, so the level stays faintly visible.
        LeanTween.alpha(WhiteImage.transform.GetComponent<RectTransform>(), 0.97f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.textAlpha(GameOverPoint.transform.GetComponent<RectTransform>(), 1, 0.3f).setEase(LeanTweenType.easeInOutSine);
		LeanTween.textAlpha(HighPoint.transform.GetComponent<RectTransform>(), 1, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.textAlpha(GameOverTitle.transform.GetComponent<RectTransform>(), 1, 0.3f).setEase(LeanTweenType.easeInOutSine);

        yield return new WaitForSeconds(0.3f);

        // Shown after the fades finish, about 0.5 s after RestartLevel.
        ResultButton.SetActive(true);
    }
}
