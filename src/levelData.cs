using System.Collections.Generic;

/// <summary>
/// One campaign level of Tuner.LevelList, or one endless boss segment of Tuner.EndlessList, with
/// its floors from bottom to top (a boss segment is built from its last entry down).
/// </summary>
[System.Serializable]
public class levelData
{
    public List<floorData> FloorList = new List<floorData>();

    /// <summary>
    /// A boss level ends on the cocktail floor of cocktailType (0 to 8), which also opens that
    /// liqueur.
    /// </summary>
    public bool isBoss;
    public int cocktailType;

    /// <summary>
    /// 0 plain, 1 darkness, 2 wind, 3 falling floors. A floor may also set its own.
    /// </summary>
    public int environmentType;

    /// <summary>
    /// With wind, the zones alternate left and right floor by floor.
    /// </summary>
    public bool windZoneZigzag;

    /// <summary>
    /// Shown above the first floor of a level that brings in a new cup; empty otherwise.
    /// </summary>
    public string specialName = string.Empty;
}

/// <summary>
/// One floor of a levelData. Each ifRandom flag left at its default of true lets the builder pick
/// that value; set to false, the value beside it is used. It lives in this file because a file
/// floorData.cs cannot stand beside FloorData.cs where file names ignore case.
/// </summary>
[System.Serializable]
public class floorData
{
    /// <summary>
    /// The floor prefab, 0 to 8.
    /// </summary>
    public int FloorType;

    /// <summary>
    /// For endless boss floors: true leaves FloorType to the builder's random choice.
    /// </summary>
    public bool ifRandomFloorType;

    /// <summary>
    /// The cup's place across the screen, -100 (left edge) to 100 (right edge).
    /// </summary>
    public bool ifRandom = true;
    public int place;

    /// <summary>
    /// 0 none; 2 wind and 3 falling floors on this floor alone.
    /// </summary>
    public int environmentType;

    /// <summary>
    /// Wind direction of the floor's wind zone.
    /// </summary>
    public bool ifRandomWind = true;
    public bool windToLeft;

    /// <summary>
    /// Which sides of a falling floor give way: 0 none, 1 right, 2 left, 3 both.
    /// </summary>
    public bool ifRandomFall = true;
    public int fallType;

    /// <summary>
    /// In a darkness level, the dark area starts above this floor.
    /// </summary>
    public bool darkStartplace;

    /// <summary>
    /// Type 8 floors: the special object's place across the screen (-100 to 100) and its height,
    /// 0 on this floor or 1 on the floor above.
    /// </summary>
    public bool specialIfRandom = true;
    public int specialPlace;
    public int nextFloor;
}
