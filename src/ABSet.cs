using System.Collections.Generic;

/// <summary>
/// One AB set of the tuner: its name and difficulty level (shown in the backdoor and kept in
/// AnalyticsAutoDB) and its parameters.
/// </summary>
[System.Serializable]
public class ABSet
{
    public string name;
    public int difficultyLevel;
    public GlobalParameters GlobalParameters = new GlobalParameters();
    public List<StageParameters> StageParameters = new List<StageParameters>();
}
