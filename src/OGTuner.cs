using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
using System.Linq;


/// <summary>
/// An example on how to use TunerDB and TunerInterface. For now you will have to manually create a tuner
/// that fits your game. We will try to abstract this in the future. It should look similar to this but with whatever
/// information you would need to tune during run time. If you have added an TunerDB to _TechMgr, you can access
/// TunerInterface from _TechMgr.Tuner. My suggestion is to make this base class your generic tuner class per your
/// titles needs. You can then reference _TechMgr.Tuner or any reference to this class to tune your title during
/// runtime. Generally you will not use selectedABSet directly, you will use globalParam and stageParam directly.
/// </summary>
public class OGTuner : BasePlugin,IOGTuner
{
    private int tunerSelectedSetOrder;

    [System.Serializable]
    public  class Spreadsheet
    {
         public string range,majorDimension,values;
    }
    public Spreadsheet spreadsheet;
    
    private Text nowSetText;

    //spreadsheet url
    private string range = "B6";
    private string apiKey= "YOUR_GOOGLE_API_KEY";
    private string url= string.Empty;
    string jsonStr= string.Empty;


    public TunerDB TunerDB { get; set; }

    /// <summary>
    /// This is what your canvas will display.
    /// </summary>
    public ABSet selectedABSet { get; set; }

    /// <summary>
    /// This will be a set parameters from ABSet that you would set as your active ABSet. This would be the information you would use for your
    /// title.
    /// </summary>
    public static GlobalParameters globalParam
    {
        get
        {
            return TechMgr.Tuner.selectedABSet.GlobalParameters;
        }
        set
        {
            TechMgr.Tuner.selectedABSet.GlobalParameters = value;
        }
    }
    public static List<StageParameters> stageParam
    {
        get
        {
            return TechMgr.Tuner.selectedABSet.StageParameters;
        }
        set
        {
            TechMgr.Tuner.selectedABSet.StageParameters = value;
        }
    }

    public OGTunerDelegate OnTunerLoadedDelegate {get;set;}
    public OGTunerDelegate OnSetSwitchDelegate {get;set;}

	public override void Init ()
	{
        TextAsset txtValues = Resources.Load("TunerDB") as TextAsset;
        // Replaces the whole TunerDB with the copy bundled under Resources; this throws if the
        // asset is missing, and TechMgr.InitPlugin only logs the exception.
        TechMgr.Tuner.TunerDB = JsonUtility.FromJson<TunerDB>(txtValues.ToString());
        // With the analytics server on, the stored set order wins over the field's default of 0,
        // so a player keeps the same set across launches.
        if (OGKey.EnableOGAnalyticsServer)
            tunerSelectedSetOrder = TechMgr.AnalyticsServer.m_autoDb.tunerSelectedSetOrder;

        // A negative stored order picks a random set here, and an order past the end leaves
        // selectedABSet unchanged.
        SelectSet(tunerSelectedSetOrder);
		// spreadsheetId is set only after Init, so GetSheetValue must not run before this line.
		spreadsheetId = "YOUR_SPREADSHEET_ID";
    }

    public void GetSheetValue()
    {
        url = string.Format("https://sheets.googleapis.com/v4/spreadsheets/{0}/values/{1}?key={2}", spreadsheetId,
       range,
       apiKey);
        
        StartCoroutine("GetTunerJsonFromSpreadsheet");
    }

    public string spreadsheetId {get;set;}

    
   
    IEnumerator GetTunerJsonFromSpreadsheet()
    {
      
        using (WWW www = new WWW(url))
        {
            yield return www;

            // A failed request leaves the loaded tuner values as they are.
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning("[OGTuner] GetTunerJsonFromSpreadsheet: " + www.error);
                yield break;
            }

            // Strips newlines, spaces and the outer "[[" and "]]" so the single cell in "values"
            // becomes a plain string that JsonUtility can read as TunerDB JSON; spaces inside the
            // cell's own JSON are removed too.
            jsonStr = www.text.Replace("\n", string.Empty).Replace(" ", string.Empty).Replace("[[", string.Empty).Replace("]]", string.Empty);

            spreadsheet = JsonUtility.FromJson<Spreadsheet>(jsonStr);

            TechMgr.Tuner.TunerDB = JsonUtility.FromJson<TunerDB>(spreadsheet.values);
            if (OGKey.EnableOGAnalyticsServer)
            {
                // Reuses the stored set order against the newly loaded ABSet list, so the sheet
                // must have at least that many sets.
                TechMgr.Tuner.selectedABSet = TechMgr.Tuner.TunerDB.ABSet[TechMgr.AnalyticsServer.m_autoDb.tunerSelectedSetOrder];
                TechMgr.AnalyticsServer.m_autoDb.tunerSelectedDifficultyLevel = TechMgr.Tuner.selectedABSet.difficultyLevel;
            }
            else
            {
                TechMgr.Tuner.selectedABSet = TechMgr.Tuner.TunerDB.ABSet[0];
                tunerSelectedSetOrder = 0;
            }
            
            // Listeners hear about every load from the sheet, but not about the bundled load in
            // Init.
            if (TechMgr.Tuner.OnTunerLoadedDelegate != null)
            {
                TechMgr.Tuner.OnTunerLoadedDelegate.Invoke();
            }
        }
    }

    public override void _RegisterBackdoor()
    {
        if (OGKey.EnableOGTuner)
        {
            TechMgr.Backdoor.AddTitle("[ OGTuner ]");

            // The button only displays the current set; its action is empty, and the Next and Prev
            // handlers refresh its text.
            nowSetText = TechMgr.Backdoor.AddButtonAndGetText("Now Set: " + TechMgr.Tuner.selectedABSet.name + ", Lv: " + TechMgr.Tuner.selectedABSet.difficultyLevel, () =>
            {

            });

            TechMgr.Backdoor.AddButton("Get Sheet Value", GetSheetValue);

			TechMgr.Backdoor.AddButton("Next Set", () =>
			{
				SwitchSet(true);
				nowSetText.text = "Now Set: " + TechMgr.Tuner.selectedABSet.name + ", Lv: " + TechMgr.Tuner.selectedABSet.difficultyLevel;
			});

			TechMgr.Backdoor.AddButton("Prev Set", () =>
			{
				SwitchSet(false);
				nowSetText.text = "Now Set: " + TechMgr.Tuner.selectedABSet.name + ", Lv: " + TechMgr.Tuner.selectedABSet.difficultyLevel;
			});
		}
    }

    /// <summary>
    /// Selects a set based off the index mentioned here. This valie cannot be greater than the count of ABSets in TunerDB.
    /// </summary>
    public void SelectSet(int setOrder)
    {
        // Only the upper bound is rejected here; negative values are handled below as a request
        // for a random set.
        if (setOrder >= TechMgr.Tuner.TunerDB.ABSet.Count)
        {
            Debug.Log("SelectSet : Out of range.");
            return;
        }

        if (setOrder < 0)
        {
            // Random.Range with int arguments excludes the max, giving 0..Count-1; with 3 sets the
            // result is 0, 1 or 2.
            setOrder = UnityEngine.Random.Range(0, TechMgr.Tuner.TunerDB.ABSet.Count);
        }

        TechMgr.Tuner.selectedABSet = TechMgr.Tuner.TunerDB.ABSet[setOrder];

        if (OGKey.EnableOGAnalyticsServer)
        {
            // Persisting both order and difficulty keeps later launches and SwitchSet in step with
            // this choice.
            TechMgr.AnalyticsServer.m_autoDb.tunerSelectedSetOrder = setOrder;
            TechMgr.AnalyticsServer.m_autoDb.tunerSelectedDifficultyLevel = TechMgr.Tuner.selectedABSet.difficultyLevel;
        }
        tunerSelectedSetOrder = setOrder;
    }

    public void SwitchSet(bool isNext)
    {
        // The stored order is taken as the source of truth, overriding the local field before
        // stepping.
        if(OGKey.EnableOGAnalyticsServer)
            tunerSelectedSetOrder = TechMgr.AnalyticsServer.m_autoDb.tunerSelectedSetOrder;
        if (isNext)
        {
            // Wraps around: with 3 sets, Next goes 0→1→2→0 and Prev goes 0→2→1→0.
            if (tunerSelectedSetOrder < TechMgr.Tuner.TunerDB.ABSet.Count - 1)
            {
                tunerSelectedSetOrder++;
            }
            else
            {
                tunerSelectedSetOrder = 0;
            }
        }
        else
        {
            if (tunerSelectedSetOrder > 0)
            {
                tunerSelectedSetOrder--;
            }
            else
            {
                // The cast to sbyte wraps any value above 127, so this branch holds only for lists
                // of at most 128 sets.
                tunerSelectedSetOrder = (sbyte)(TechMgr.Tuner.TunerDB.ABSet.Count - 1);
            }
        }

        TechMgr.Tuner.selectedABSet = TechMgr.Tuner.TunerDB.ABSet[tunerSelectedSetOrder];

        if (OGKey.EnableOGAnalyticsServer)
        {
            TechMgr.AnalyticsServer.m_autoDb.tunerSelectedDifficultyLevel = TechMgr.Tuner.selectedABSet.difficultyLevel;
            TechMgr.AnalyticsServer.m_autoDb.tunerSelectedSetOrder = tunerSelectedSetOrder;
        }

        // Fired only on switches, not on SelectSet or on a sheet load.
        if (OnSetSwitchDelegate != null)
        {
            OnSetSwitchDelegate.Invoke();
        }
    }
}
