/*
 * Data holder for one floor: its cup objects, text labels, special object, point value and cup
 * type.
 */
using UnityEngine;

public class FloorData : MonoBehaviour {
    public GameObject Cup;
    public GameObject nextCup;
    public GameObject FloorText;
    public GameObject DoubleFloorText;
    public GameObject SpecialObj;
    public GameObject CupImage;
    public int FloorPoint;
    public int cupType;
}
