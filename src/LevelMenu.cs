/*
 * Keeps the level-select buttons in line with saved progress and scroll position. Start hooks
 * placecheck to the scroll view and locks or unlocks every level. placecheck stores the highest
 * scroll value reached and shows only the button groups near the current one. Levels map to groups
 * of ten buttons in GameScene.instance.LevelButtonGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenu : MonoBehaviour {
    public static LevelMenu instance; // 컴포넌트 변수 테이블

    public ScrollRect MenuScroll;

    Color myDark = new Color32(49, 49, 49, 255); // Locked
    Color myBright = new Color32(180, 180, 180, 255);
    
    void Awake()
    {
        instance = this;

    }

    private void Start()
    {

        MenuScroll.onValueChanged.AddListener(value => placecheck(value)); // 그 위치에 트리거를 단다. 

        UnlockLevelAllCheck();
    }

    void placecheck(Vector2 value)
    {
        if (TechMgr.Datastore.GameDb.scrollHighPlace < value.y)
        {
            TechMgr.Datastore.GameDb.scrollHighPlace = value.y;
        }


        // A group shows when i/n lies strictly within 2/n of value.y; with 10 groups and value.y
        // 0.5, groups 4 to 6 show while groups 2 and 8 hide.
        for (int i = 0; i < GameScene.instance.LevelButtonGroup.Length; i++)
        {
                                   //스크롤이 같은 범위 내에 있어야 보인다. 
            if ((float) i / (float) GameScene.instance.LevelButtonGroup.Length > value.y - (2.0f / (float) GameScene.instance.LevelButtonGroup.Length) 
                && (float) i / (float) GameScene.instance.LevelButtonGroup.Length < value.y + (2.0f / (float) GameScene.instance.LevelButtonGroup.Length))
            {
                GameScene.instance.LevelButtonGroup[i].SetActive(true); // 범위 내에 있으면 켠다. 
            }
            else {
                GameScene.instance.LevelButtonGroup[i].SetActive(false); // 범위 외에 있으면 끈다.
            }
        }

        


    }



    public void UnlockLevel(GameObject levelButton)
    {
        levelButton.transform.GetComponent<Button>().interactable = true;
        levelButton.transform.GetComponentInChildren<Text>().color = Color.white;


    }
    public void LockLevel(GameObject levelButton)
    {
        levelButton.transform.GetComponent<Button>().interactable = false;
        levelButton.transform.GetComponentInChildren<Text>().color = myDark;

    }
    public void UnlockLevelAllCheck()
    {
        // Level i is button i%10 of group i/10, e.g. level 23 is button 3 of group 2; levels up to
        // and including UnlockedLevel are unlocked.
        for (int i = 0; i < Tuner.instance.LevelList.Count; i++)
        {
            if (i <= TechMgr.Datastore.GameDb.UnlockedLevel)
            {
                if (Tuner.instance.LevelList[i].isBoss)
                {
                    // Boss buttons also get unlockLevelNoAni before the usual unlock.
                    GameScene.instance.LevelButtonGroup[i / 10].GetComponent<ButtonGroup>().Buttons[i % 10].GetComponent<BossLevelButton>().unlockLevelNoAni();
                }

                UnlockLevel(GameScene.instance.LevelButtonGroup[i / 10].GetComponent<ButtonGroup>().Buttons[i % 10]); // 현재까지의 레벨들은 모두 언락 
            }
            else
            {
                LockLevel(GameScene.instance.LevelButtonGroup[i / 10].GetComponent<ButtonGroup>().Buttons[i % 10]); //그 이상은 모두 락 
            }
        }
    }
}
