/// <summary>
/// The parameters of an AB set that hold for the whole game. Nothing reads a field of it yet, so
/// it has none.
/// </summary>
[System.Serializable]
public class GlobalParameters
{
}
