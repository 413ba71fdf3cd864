/*
 * Hands out tint colors for cups from a fixed 16-entry palette, in rotation, so that successive
 * floors passed to ColorTheCup get different colors. The palette position lives in the component
 * stored as the static instance during Start, so every caller shares one rotation. Calls through
 * instance only work after Start has run.
 */
using UnityEngine;
public class CupColor : MonoBehaviour {
    /// <summary>
    /// Each entry is written as 0–255 channel values divided by 255, because Unity's Color takes
    /// floats from 0 to 1. Every entry is fully opaque.
    /// </summary>
    private Color[] ColorList = { new Color(255f / 255f, 90f / 255f, 90f / 255f, 255f / 255f),
                                    new Color(255f / 255f, 102f / 255f, 139f / 255f, 255f / 255f),
                                    new Color(255f / 255f, 95f / 255f, 205f / 255f, 255f / 255f),
                                    new Color(214f / 255f, 115f / 255f, 255f / 255f, 255f / 255f),
                                    new Color(182f / 255f, 113f / 255f, 255f / 255f, 255f / 255f),
                                    new Color(128f / 255f, 110f / 255f, 255f / 255f, 255f / 255f),
                                    new Color(105f / 255f, 127f / 255f, 255f / 255f, 255f / 255f),
                                    new Color( 85f / 255f, 150f / 255f, 255f / 255f, 255f / 255f),
                                    new Color( 57f / 255f, 232f / 255f, 255f / 255f, 255f / 255f),
                                    new Color( 51f / 255f, 255f / 255f, 177f / 255f, 255f / 255f),
                                    new Color( 42f / 255f, 232f / 255f, 42f / 255f, 255f / 255f),
                                    new Color(160f / 255f, 255f / 255f, 49f / 255f, 255f / 255f),
                                    new Color(255f / 255f, 241f / 255f, 110f / 255f, 255f / 255f),
                                    new Color(255f / 255f, 199f / 255f, 59f / 255f, 255f / 255f),
                                    new Color(255f / 255f, 154f / 255f, 62f / 255f, 255f / 255f),
                                    new Color(255f / 255f, 113f / 255f, 64f / 255f, 255f / 255f)
                                };
    public static CupColor instance;  //讓其他腳本都共用這個instance
    /// <summary>
    /// Index of the next palette entry to hand out. ColorTheCup keeps it between 0 and 15.
    /// </summary>
    int whichColorNow = 0;
    // Use this for initialization
    void Start (){
        instance = this;    //讓其他腳本都共用這個instance
    }
    public void ColorTheCup(GameObject Floor)
    {
        // The Floor object must carry a FloorData whose CupImage has a UI Image. If not, this line
        // throws before the index advances.
        Floor.GetComponent<FloorData>().CupImage.transform.GetComponent<UnityEngine.UI.Image>().color = ColorList[whichColorNow];
        whichColorNow++;
        // Wraps back to the first entry: after entry 15 the increment gives 16, and 16 % 16 is 0.
        // The 16 matches the palette length and must change with it.
        whichColorNow = whichColorNow % 16;
    }
}
