using System.Collections.Generic;

/// <summary>
/// The tuner's data: the AB sets OGTuner selects from. Read with JsonUtility from Resources/TunerDB
/// and from the Google Sheets cell.
/// </summary>
[System.Serializable]
public class TunerDB
{
    public List<ABSet> ABSet = new List<ABSet>();
}
