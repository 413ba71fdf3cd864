/*
 * Runs startup from the Loading scene. It upgrades older save data, initialises audio, enables the
 * tester backdoor, starts country detection, and moves to the home scene. DBPatching is guarded by
 * gameDbSchemaVersion and ends by writing version 4, so each save is patched once. Country
 * detection only logs through its callback, and the scene switch does not depend on it.
 */
using System;
using UnityEngine;

public class GameMgr : Singleton<GameMgr>
{
    [Header("Define")]
    public Audios Audios;

    [Header("Scenes")]
    public Scenes Scenes;

    private GameMgr() { }

    public void Init()
    { //在Loading場景最前面被呼叫

        // Runs before audio and scene setup, so they see the patched data.
        DBPatching();

        this.Audios.Init();

        //-- 這個是讓tester可以使用的功能
        TechMgr.Backdoor.EnableKnob();

        DetectCountry();
        this.Scenes.GoToScene<HomeScene>();  //讀資料後跳轉到首頁
    }


    private void DBPatching()
    {//1.GameLevel設為0
     //2.多新增speedupLevelLimit、speedupReduceLimit、SpeedupReduceFastWheelLimit三個array存資料，大小為3
     //3.多新增endlessABTestType1和endlessABTestType2

        if (TechMgr.Datastore.GameDb.gameDbSchemaVersion < 4)
        {
            // Each level threshold opens one more liqueur slot from index 0. For example,
            // UnlockedLevel 50 passes the >= 49 test and sets slots 0–5 to 2. Level 89 opens nine
            // slots, and anything below 4 opens none. Slots above the count are left untouched.
            if (TechMgr.Datastore.GameDb.UnlockedLevel == 89)
            {
                for (int i = 0; i < 9; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 74)
            {
                for (int i = 0; i < 8; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 59)
            {
                for (int i = 0; i < 7; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 49)
            {
                for (int i = 0; i < 6; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 39)
            {
                for (int i = 0; i < 5; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 29)
            {
                for (int i = 0; i < 4; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 19)
            {
                for (int i = 0; i < 3; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 9)
            {
                for (int i = 0; i < 2; i++)
                {
                    TechMgr.Datastore.GameDb.LiqueurOpen[i] = 2;
                }
            }
            else if (TechMgr.Datastore.GameDb.UnlockedLevel >= 4)
            {
                TechMgr.Datastore.GameDb.LiqueurOpen[0] = 2;
            }

            TechMgr.Datastore.GameDb.GameLevel = 0; 


            // These arrays replace any earlier contents. Both float arrays start as three zeros.
            TechMgr.Datastore.GameDb.SpeedupLevelLimit = new int[3] { 0, 100, 100 };
            TechMgr.Datastore.GameDb.SpeedupReduceLimit = new float[3];
            TechMgr.Datastore.GameDb.SpeedupReduceFastWheelLimit = new float[3];
            TechMgr.Datastore.GameDb.endlessABTestType1 = 2;
            TechMgr.Datastore.GameDb.endlessABTestType2 = 1;


            //--若非第一次進(徹底刪除過檔案)進入遊戲，Patch11補level
            if (TechMgr.Datastore.GameDb.levelList.Count < 90)
            {
                // Appends levels 30–89 whatever the current count is, so the list is expected to
                // hold exactly levels 0–29 first; 30 entries then become 90.
                for (int i = 30; i < 90; i++)
                {
                    TechMgr.Datastore.GameDb.levelList.Add(new GameDb.gameData { levelNumber = i });
                }
            }


            TechMgr.Datastore.GameDb.gameDbSchemaVersion = 4;
        }
    }

    public void OnBackdoorAuthorizedDelegate()
    {

        TechMgr.Backdoor.AddTitle("[ GameMgr ]");

        // The button only writes a log line.
        TechMgr.Backdoor.AddButton("Test",()=>
        {
            UnityEngine.Debug.Log("Test");
        });

    }

    private void DetectCountry()
    {
        TechMgr.Geoip.DetectCountry((bool isDetectSuccess, string iso_code, string geoname_id, GeoipData.Names names) =>
        {
            // Only a successful detection is logged. Failures are ignored.
            if(isDetectSuccess)
            {
                UnityEngine.Debug.Log("Country Code " + iso_code);
            }
        });
    }
}
