/*
 * Declares the shared state of a partial MonoBehaviour: a static instance reference, a static
 * tuned flag, and two level lists.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Tuner : MonoBehaviour {
    //Globals

    public static Tuner instance;
    public static bool Tuned;
    /// <summary>
    /// Both lists start out empty rather than null.
    /// </summary>
    public List<levelData> LevelList = new List<levelData>();

    public List<levelData> EndlessList = new List<levelData>();


    private string LevelCount;
}
