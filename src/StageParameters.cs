/// <summary>
/// The parameters of an AB set for one stage. Nothing reads a field of it yet, so it has none.
/// </summary>
[System.Serializable]
public class StageParameters
{
}
