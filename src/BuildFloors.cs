/*
 * Builds the current level's stack of floors from Tuner's floor list. Each floor prefab is spawned
 * at this builder's own position, and the builder then steps 5.4 units up, so the stack grows
 * upward. Every spawned object is moved to the builder's parent, so later steps do not carry it
 * along. Start resets the shared counter and runs BuildFirst, which places the bottom floor and up
 * to two more, sets the fade image from the level length and, for levels of more than three
 * floors, hands off to BuildFloor for the next one. Each floor gets a cup position, an optional
 * wind zone, a countdown label, left/right fall setup and a possible dark-area start, and the
 * previous floor's nextCup is pointed at its cup. Both coroutines read and advance nowFloorCount,
 * nowFloor, floorText and nowWindIsLeft, so BuildFirst must finish before BuildFloor runs and
 * later calls must not overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The transform of this component works as a build cursor. Floors, wind zones and the dark area
/// are placed at wherever it sits now. Its y only ever grows here, by one 5.4 step per floor and
/// two for a type-6 floor.
/// </summary>
public class BuildFloors : MonoBehaviour
{
    /// <summary>
    /// Set in Start. It is static, so if more than one BuildFloors exists, the last one to start is
    /// the one reachable here.
    /// </summary>
    public static BuildFloors instance;
    private static GameDb GameDb { get { return TechMgr.Datastore.GameDb; } } // the saved game, read below as GameDb.X
    /// <summary>
    /// Holds the cup of every built floor in build order, including the bottom floor and the goal
    /// floor. cupList[k] is therefore the cup of FloorList entry k.
    /// </summary>
    public List<GameObject> cupList = new List<GameObject>();
    /// <summary>
    /// Only floors with wind add an entry, so an index here does not match a floor index. Entries
    /// stay in spawn order.
    /// </summary>
    public List<GameObject> windZoneList = new List<GameObject>();

    public GameObject TheGlassBall;
    /// <summary>
    /// BuildFirst moves SpecialText and SpecialImage onto the cup of floor 1 and reparents them
    /// there, so they follow that cup afterward.
    /// </summary>
    public GameObject SpecialText;
    public GameObject SpecialImage;
    /// <summary>
    /// The most recently built floor. Each new floor writes its cup into this floor's nextCup
    /// before taking its place, which chains the cups from bottom to top.
    /// </summary>
    public GameObject nowFloor;
    public GameObject DarkArea;
    /// <summary>
    /// Indexes 0, 1 and 2 are used when darkness starts, so the array needs at least three entries.
    /// </summary>
    public GameObject[] DarkAreaImage;

    /// <summary>
    /// Countdown used for the floor labels. Each non-goal floor uses one number, and a type-6 floor
    /// uses two, so the numbers run down to 1 on the floor just below the goal.
    /// </summary>
    private int floorText;

    /// <summary>
    /// Wind direction chosen for the floor now being built. The wind step writes it and random cup
    /// placement reads it in the same loop pass. It is true when WindZone[0] was spawned.
    /// </summary>
    private bool nowWindIsLeft;

    /// <summary>
    /// Index in FloorList of the next floor to build. It is static, so it is shared across
    /// instances and coroutines. After the goal floor is built it equals FloorList.Count.
    /// </summary>
    public static int nowFloorCount;

    private void Start()
    {
        instance = this;
        // Floor 0 is built outside the loops, so numbering for the loops starts at 1. This must be
        // set before BuildFirst reads it.
        nowFloorCount = 1;
        StartCoroutine(BuildFirst());
    }

    /// <summary>
    /// Builds the bottom floor and then floors 1 and 2 unless the goal comes first. It then moves
    /// the fade image and, for longer levels, starts BuildFloor for floor 3. Special text is only
    /// placed here, on floor 1.
    /// </summary>
    private IEnumerator BuildFirst()
    {
        // Only the boss branch of the goal floor assigns and reads this.
        int cocktailType = 0;
        // Waits for the end of the first frame before reading Tuner, CreateLevel and CupColor
        // through their static instances, so none of this work runs inside Start itself.
        yield return new WaitForEndOfFrame();
        // An empty special name later keeps SpecialImage hidden, because it is shown only when
        // this text is not empty.
        SpecialText.transform.GetComponent<Text>().text = Tuner.instance.LevelList[GameDb.GameLevel].specialName;
        // Example: a list of 6 entries with one type-6 floor gives 6 - 2 = 4, then 5 after the
        // loop. The bottom floor shows 6. Floors 1 to 4 show 5, 4 and 3 (twice for the double), 2,
        // 1, and the goal floor gets no label.
        floorText = Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count - 2;
        for (var i = 0; i < Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count; i++)
        {
            // The count covers the whole list, including index 0 and the goal index, although only
            // floors 1 and up ever use the double label.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                floorText++;
        }

        // The bottom floor is always FloorPrefab[0], whatever FloorList[0] holds. As a child of
        // the builder, it spawns at the builder's current position.
        var CurrentFloorFirst = Instantiate(CreateLevel.instance.FloorPrefab[0], transform);

        cupList.Add(CurrentFloorFirst.GetComponent<FloorData>().Cup);
        // Centers the bottom cup at x = 0 and keeps its prefab y and z. No place or random offset
        // applies to floor 0.
        CurrentFloorFirst.GetComponent<FloorData>().Cup.transform.localPosition =
            new Vector3(0, CurrentFloorFirst.GetComponent<FloorData>().Cup.transform.localPosition.y,
                CurrentFloorFirst.GetComponent<FloorData>().Cup.transform.localPosition.z);
        CurrentFloorFirst.GetComponent<FloorData>().cupType = 0;
        // Moving the floor to the builder's parent keeps it in place when the builder is
        // translated later. Sibling index 0 puts it first among its siblings. Since every later
        // floor also takes index 0, the highest floor ends up first.
        CurrentFloorFirst.transform.SetParent(transform.parent);
        CurrentFloorFirst.transform.SetSiblingIndex(0);
        // Tints the cup image to (255, 90, 90). GetComponentInParent checks this object itself
        // first, so it finds the same FloorData as the lines above. ColorTheCup runs after this
        // tint.
        CurrentFloorFirst.GetComponentInParent<FloorData>().CupImage.GetComponent<Image>().color =
            new Color(1f, 90f / 255, 90f / 255);
        // The bottom label is one above floorText, while FloorPoint gets floorText itself.
        // floorText is not decremented here, so floor 1 shows the value FloorPoint holds. Example:
        // 4 entries with no doubles give label 3, FloorPoint 2, and floor 1 labelled 2.
        CurrentFloorFirst.GetComponent<FloorData>().FloorText.GetComponent<Text>().text =
            string.Format("{0}", floorText + 1);
        CurrentFloorFirst.GetComponent<FloorData>().FloorPoint = floorText;
        CupColor.instance.ColorTheCup(CurrentFloorFirst);
        nowFloor = CurrentFloorFirst;

        // One floor step up, so floor 1 spawns 5.4 units above the bottom floor.
        transform.Translate(0, 5.4f, 0);

        // Runs for i = 1 and i = 2 at most. With 3 entries, index 2 is the goal. With 2 entries,
        // index 1 is the goal and the loop stops there.
        for (var i = nowFloorCount; i < 3; i++)
        {
            // The last list entry is the goal floor. It gets its own prefab and placement but no
            // wind, label, fall setup, darkness or step upward, and the loop ends right after it.
            if (i == Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count - 1)
            {
                if (Tuner.instance.LevelList[GameDb.GameLevel].isBoss)
                {
                    // cocktailType selects which CocktailFloorPrefab entry is used, so it must be
                    // a valid index into that array.
                    cocktailType = Tuner.instance.LevelList[GameDb.GameLevel].cocktailType;

                    var CurrentFloor = Instantiate(CreateLevel.instance.CocktailFloorPrefab[cocktailType], transform);
                    cupList.Add(CurrentFloor.GetComponent<FloorData>().Cup);
                    if (!Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandom)
                    {
                        // The screen width is rescaled to a 2272-high reference, the cup width is
                        // taken off, and the result is divided by 200. A place of -100..100 then
                        // spans half the free width either side of center. Example: 1080×2160
                        // gives 1080 / (2160 / 2272) ≈ 1136; with a 200-wide cup, a place of 50
                        // gives 50 × 936 / 200 = 234.
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].place *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }
                    else
                    {
                        // Random.Range with int bounds excludes the upper bound, so this draws
                        // -100..100, the full usable width.
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 101) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }

                    CurrentFloor.transform.SetParent(transform.parent);
                    CurrentFloor.transform.SetSiblingIndex(0);
                    // The counter advances for the goal floor as well, so after this step
                    // nowFloorCount equals FloorList.Count.
                    nowFloorCount++;
                    CupColor.instance.ColorTheCup(CurrentFloor);
                    // The link must be written while nowFloor still refers to the previous floor.
                    // Swapping the next two lines would make the goal floor point at its own cup.
                    nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    nowFloor = CurrentFloor;
                }
                else
                {
                    // A goal floor on a non-boss level is always FloorPrefab[1], ignoring its
                    // FloorType.
                    var CurrentFloor = Instantiate(CreateLevel.instance.FloorPrefab[1], transform);
                    cupList.Add(CurrentFloor.GetComponent<FloorData>().Cup);
                    if (!Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandom)
                    {
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].place *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }
                    else
                    {
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 101) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }

                    CurrentFloor.transform.SetParent(transform.parent);
                    CurrentFloor.transform.SetSiblingIndex(0);
                    nowFloorCount++;
                    CupColor.instance.ColorTheCup(CurrentFloor);
                    nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    nowFloor = CurrentFloor;
                }

                // Leaves the loop, so nothing after the goal index is built even if the loop range
                // goes further.
                break;
            }

            // Wind applies when this floor or the whole level has environment type 2. The
            // if/else-if chain below has no braces and binds to this test.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].environmentType == 2 ||
                Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 2)
                if (Tuner.instance.LevelList[GameDb.GameLevel].windZoneZigzag)
                {
                    // Zigzag alternates by list index. Even floors get WindZone[0] and odd floors
                    // get WindZone[1], so floors 1, 2, 3 get 1, 0, 1.
                    if (i % 2 == 0)
                    {
                        nowWindIsLeft = true;
                        // The wind zone spawns at the builder's current position, which is this
                        // floor's slot, because the step upward comes later in the same pass.
                        var windObj = Instantiate(CreateLevel.instance.WindZone[0], transform);
                        windObj.transform.SetParent(transform.parent);
                        // A sibling index past the child count puts the wind zone last, after
                        // every floor, which were all placed at index 0.
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                    else
                    {
                        nowWindIsLeft = false;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[1], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                }
                else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandomWind)
                {
                    // Random.Range(0, 2) returns 0 or 1, so each direction has even odds.
                    if (Random.Range(0, 2) == 0)
                    {
                        nowWindIsLeft = true;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[0], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                    else
                    {
                        nowWindIsLeft = false;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[1], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                }
                else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].windToLeft)
                {
                    nowWindIsLeft = true;
                    var windObj = Instantiate(CreateLevel.instance.WindZone[0], transform);
                    windObj.transform.SetParent(transform.parent);
                    windObj.transform.SetSiblingIndex(99);
                    windZoneList.Add(windObj);
                }
                else
                {
                    nowWindIsLeft = false;
                    var windObj = Instantiate(CreateLevel.instance.WindZone[1], transform);
                    windObj.transform.SetParent(transform.parent);
                    windObj.transform.SetSiblingIndex(99);
                    windZoneList.Add(windObj);
                }

            { // a block of its own, so this CurrentFloor does not clash with the goal floor's above
            // FloorType is used directly as an index into FloorPrefab, so every type in the list
            // needs a prefab at that position.
            var CurrentFloor = Instantiate(
                CreateLevel.instance.FloorPrefab[Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType], transform);

            cupList.Add(CurrentFloor.GetComponent<FloorData>().Cup);

            // Only floor 1, the first floor above the bottom one, carries the level's special name
            // and image.
            if (i == 1)
            {
                if (SpecialText.transform.GetComponent<Text>().text != string.Empty)
                    SpecialImage.SetActive(true);

                // The text is placed 3.4 units above the cup in world space and then parented to
                // the cup, so it follows the cup from then on.
                SpecialText.transform.position = new Vector3(CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.x,
                    CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.y + 3.4f, CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.z);
                // The x scale is set to the reciprocal of the combined cup size before parenting.
                // For example, a combined size of 1.25 gives 0.8.
                SpecialText.transform.localScale = new Vector3(1 / (Tuner.PlayerCupSize + GameScene.rubberBandingExtraSize), 1, 1);
                SpecialText.transform.SetParent(CurrentFloor.transform.GetComponent<FloorData>().Cup.transform);

                // One exact special name uses its own image offsets (+0.6 x, +2.6 y). Every other
                // name uses +1.1 x and +2 y.
                if (SpecialText.transform.GetComponent<Text>().text == "细长玻璃杯")
                {
                    SpecialImage.transform.SetParent(CurrentFloor.transform.GetComponent<FloorData>().Cup.transform);
                    SpecialImage.transform.localScale = new Vector3(1 / (Tuner.PlayerCupSize + GameScene.rubberBandingExtraSize), 1, 1);
                    // Here the image is parented first and then given a world position. Its x is
                    // the cup's x plus the offset, divided by the combined cup size. Example: a
                    // cup at x = 1.4 with size 1.25 gives (1.4 + 0.6) / 1.25 = 1.6.
                    SpecialImage.transform.position = new Vector3((CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.x + 0.6f) /
                                                                  (Tuner.PlayerCupSize + GameScene.rubberBandingExtraSize),
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.y + 2.6f, CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.z);
                    // Sibling index 0 makes the image the cup's first child, ahead of the text
                    // attached above it.
                    SpecialImage.transform.SetSiblingIndex(0);
                }
                else
                {
                    SpecialImage.transform.SetParent(CurrentFloor.transform.GetComponent<FloorData>().Cup.transform);
                    SpecialImage.transform.localScale = new Vector3(1 / (Tuner.PlayerCupSize + GameScene.rubberBandingExtraSize), 1, 1);
                    SpecialImage.transform.position = new Vector3((CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.x + 1.1f) /
                                                                  (Tuner.PlayerCupSize + GameScene.rubberBandingExtraSize),
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.y + 2f, CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.position.z);
                    SpecialImage.transform.SetSiblingIndex(0);
                }
            }

            // Cup placement: a fixed place is used when the floor is not random. A random floor on
            // a wind level draws from a trimmed range. Any other random floor draws from the full
            // -100..100.
            if (!Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandom)
            {
                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                    new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].place *
                                ((Screen.width / (Screen.height / 2272f)) -
                                 CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
            }
            else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].environmentType == 2 ||
                     Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 2)
            {
                // With WindZone[0] the top of the range is cut to 60 for type-3 floors or 70 for
                // others. Otherwise the bottom is raised to -60 or -70. Example: with 936 free
                // width, a draw of 60 gives the largest x, 60 × 936 / 200 = 280.8.
                if (nowWindIsLeft)
                    if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 3)
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 61) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    else
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 71) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 3)
                    CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                        new Vector3(Random.Range(-60, 101) *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                else
                    CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                        new Vector3(Random.Range(-70, 101) *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
            }
            else
            {
                // No wind and random placement: the full range from -100 to 100.
                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                    new Vector3(Random.Range(-100, 101) *
                                ((Screen.width / (Screen.height / 2272f)) -
                                 CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
            }


            // Attaches the floor exactly as for the bottom floor. Colouring happens after
            // reparenting, and the previous floor's nextCup is linked before nowFloor moves on.
            CurrentFloor.transform.SetParent(transform.parent);
            CurrentFloor.transform.SetSiblingIndex(0);
            nowFloorCount++;
            CupColor.instance.ColorTheCup(CurrentFloor);
            nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
            nowFloor = CurrentFloor;

            // A type-8 floor has a special object. Its x is random or set by specialPlace, scaled
            // like a cup, and its y is 540 × nextFloor + 150 local units. Example: nextFloor 2
            // gives 1230.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 8)
            {
                if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].specialIfRandom)
                {
                    CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition =
                        new Vector3(Random.Range(-100, 101) *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                    200,
                            540 * Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].nextFloor + 150,
                            CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                }
                else
                {
                    CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition =
                        new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].specialPlace *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                    200,
                            540 * Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].nextFloor + 150,
                            CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                }

                // After reparenting to the builder's parent, the special object stays where it was
                // placed when the floor's own children move. Index 99 draws it after the floors.
                CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.SetParent(transform.parent);
                CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.SetSiblingIndex(99);
            }

            // A type-6 floor moves its special object to a random x over the full range, using the
            // cup's width for the spacing, and keeps the object's y.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition =
                    new Vector3(Random.Range(-100, 101) *
                                ((Screen.width / (Screen.height / 2272f)) -
                                 CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                        CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.y,
                        CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);

            // Moves the cursor above this floor. A type-6 floor takes a second step, matching its
            // second label.
            transform.Translate(0, 5.4f, 0);
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                transform.Translate(0, 5.4f, 0);

            // Writes the current countdown number and uses it up. A type-6 floor also writes the
            // next number into its second label.
            if (i != Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count - 1)
            {
                CurrentFloor.transform.GetComponent<FloorData>().FloorText.transform.GetComponent<Text>().text = string.Format("{0}", floorText);
                floorText--;
                if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                {
                    CurrentFloor.GetComponent<FloorData>().DoubleFloorText.GetComponent<Text>().text = string.Format("{0}", floorText);
                    floorText--;
                }
            }

            // Environment type 3, on this floor or on the level, narrows the floor under the cup
            // to 70% of its x scale and marks the cup fallable before the fall sides are chosen.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].environmentType == 3 ||
                Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 3)
            {
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.transform.localScale = new Vector3(0.7f, 1, 1);
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable = true;

                if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandomFall)
                {
                    if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate =
                            Random.Range(0, 100);
                        // Random.Range(0, 100) gives 0..99, compared against the running totals of
                        // the three rates. Example: with double 10, left 20 and right 20, a roll
                        // of 5 gives 3, 25 gives 2, 45 gives 1 and 70 gives 0.
                        if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate <
                            Tuner.DoubleNoFloorRate)
                        {
                            // Code 3 marks both sides fallen and hides both fall groups.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 3;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                        }
                        else if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>()
                                     .LeftRightFallableRate <
                                 Tuner.DoubleNoFloorRate + Tuner.LeftNoFloorRate)
                        {
                            // Code 2 marks the left side fallen and hides the left group while the
                            // right group stays shown.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 2;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = false;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                        }
                        else if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>()
                                     .LeftRightFallableRate <
                                 Tuner.DoubleNoFloorRate + Tuner.LeftNoFloorRate + Tuner.RightNoFloorRate)
                        {
                            // Code 1 is the mirror of code 2: the right side is fallen and hidden,
                            // and the left stays shown.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 1;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = false;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                        }
                        else
                        {
                            // Code 0 shows both groups but does not touch ifLeftFalled or
                            // ifRightFalled, so they keep whatever values the prefab had.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                        }
                    }
                }
                else
                {
                    // A fixed fallType uses the same codes and groups as the random roll. A value
                    // outside 0..3 sets nothing here beyond the scale and the fallable flag.
                    if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 0)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                    }
                    else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 1)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 1;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = false;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                    }
                    else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 2)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 2;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = false;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                    }
                    else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 3)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 3;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                    }
                }
            }

            // Darkness depends on the level's environment type alone, not the floor's, and starts
            // at the floor flagged darkStartplace.
            if (Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 1 &&
                Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].darkStartplace)
            {
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().levelDarkStartHere = true;
                // The cursor has already stepped past this floor, so the dark area lands one step
                // above it, or two after a type-6 floor.
                DarkArea.transform.position = transform.position;
                DarkAreaBar.darkAreaExist = true;
                DarkAreaBar.fading = false;
                // A LeanTween duration of 0 applies the alpha at once. The first two images get
                // 245/255 (about 0.96) and the third becomes fully opaque.
                LeanTween.alpha(DarkAreaImage[0].GetComponent<RectTransform>(), 245 / 255f, 0);
                LeanTween.alpha(DarkAreaImage[1].GetComponent<RectTransform>(), 245 / 255f, 0);
                LeanTween.alpha(DarkAreaImage[2].GetComponent<RectTransform>(), 1f, 0);
            }
            }
        }

        //cup fade in function
        if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count < 4 && GameScene.ifFade)
        {
            // GameScene.ifFade records the fade image's current position, so the tween runs only
            // when the level length crosses the 4-floor line. A level under 4 floors moves the
            // image to y 17.36, and a longer level moves it to 11.36, over half a second.
            GameScene.ifFade = false;
            LeanTween.moveY(GameScene.instance.FadeImage, 17.36f,
                0.5f).setEase(LeanTweenType.easeInOutSine);
        }
        else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count >= 4 && !GameScene.ifFade)
        {
            GameScene.ifFade = true;
            LeanTween.moveY(GameScene.instance.FadeImage, 11.36f,
                0.5f).setEase(LeanTweenType.easeInOutSine);
        }

        // A second end-of-frame wait separates the first batch of floors from the next floor. Only
        // lists longer than 3 have a floor 3 left to build.
        yield return new WaitForEndOfFrame();
        //building others floors
        if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count > 3) StartCoroutine(BuildFloor(1));
    }

    /// <summary>
    /// Builds howManyFloor floors starting at nowFloorCount, and stops early once the goal floor is
    /// built. nowFloorCount must still be below FloorList.Count, or FloorList[i] reads past the
    /// end. Example: on a 6-entry list, BuildFirst leaves nowFloorCount at 3, BuildFloor(1) builds
    /// floor 3, and BuildFloor(2) then builds floor 4 and the goal.
    /// </summary>
    public IEnumerator BuildFloor(int howManyFloor)
    {
        int cocktailType = 0;
        // The end is fixed before the loop because nowFloorCount rises inside it. Comparing i
        // against a growing nowFloorCount + howManyFloor would never stop short of the goal. i and
        // nowFloorCount stay equal at the top of each pass.
        var endIndex = nowFloorCount + howManyFloor;
        for (var i = nowFloorCount; i < endIndex; i++)
        {
            // Goal floor: same prefab choice and placement as in BuildFirst, with no step, label
            // or wind, then the loop ends.
            if (i == Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count - 1)
            {
                if (Tuner.instance.LevelList[GameDb.GameLevel].isBoss)
                {
                    cocktailType = Tuner.instance.LevelList[GameDb.GameLevel].cocktailType;

                    // The boss goal uses the level's cocktail prefab, which must exist at that
                    // index in CocktailFloorPrefab.
                    var CurrentFloor = Instantiate(CreateLevel.instance.CocktailFloorPrefab[cocktailType], transform);
                    cupList.Add(CurrentFloor.GetComponent<FloorData>().Cup);
                    if (!Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandom)
                    {
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].place *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }
                    else
                    {
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 101) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }

                    CurrentFloor.transform.SetParent(transform.parent);
                    CurrentFloor.transform.SetSiblingIndex(0);
                    // After this, nowFloorCount equals FloorList.Count, so no further call to
                    // BuildFloor can build anything valid.
                    nowFloorCount++;
                    CupColor.instance.ColorTheCup(CurrentFloor);
                    nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    nowFloor = CurrentFloor;
                }
                else
                {
                    // The non-boss goal is always FloorPrefab[1].
                    var CurrentFloor = Instantiate(CreateLevel.instance.FloorPrefab[1], transform);
                    cupList.Add(CurrentFloor.GetComponent<FloorData>().Cup);
                    if (!Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandom)
                    {
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].place *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }
                    else
                    {
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 101) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }

                    CurrentFloor.transform.SetParent(transform.parent);
                    CurrentFloor.transform.SetSiblingIndex(0);
                    nowFloorCount++;
                    CupColor.instance.ColorTheCup(CurrentFloor);
                    nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    nowFloor = CurrentFloor;
                }

                // Ends the batch even if howManyFloor asked for more floors than remained.
                break;
            }

            // Wind setup is the same as in BuildFirst and must run before cup placement, which
            // reads nowWindIsLeft.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].environmentType == 2 ||
                Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 2)
                if (Tuner.instance.LevelList[GameDb.GameLevel].windZoneZigzag)
                {
                    // Parity uses the list index, so zigzag stays continuous across the BuildFirst
                    // and BuildFloor batches.
                    if (i % 2 == 0)
                    {
                        nowWindIsLeft = true;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[0], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                    else
                    {
                        nowWindIsLeft = false;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[1], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                }
                else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandomWind)
                {
                    // Even odds for each direction.
                    if (Random.Range(0, 2) == 0)
                    {
                        nowWindIsLeft = true;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[0], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                    else
                    {
                        nowWindIsLeft = false;
                        var windObj = Instantiate(CreateLevel.instance.WindZone[1], transform);
                        windObj.transform.SetParent(transform.parent);
                        windObj.transform.SetSiblingIndex(99);
                        windZoneList.Add(windObj);
                    }
                }
                else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].windToLeft)
                {
                    nowWindIsLeft = true;
                    var windObj = Instantiate(CreateLevel.instance.WindZone[0], transform);
                    windObj.transform.SetParent(transform.parent);
                    windObj.transform.SetSiblingIndex(99);
                    windZoneList.Add(windObj);
                }
                else
                {
                    nowWindIsLeft = false;
                    var windObj = Instantiate(CreateLevel.instance.WindZone[1], transform);
                    windObj.transform.SetParent(transform.parent);
                    windObj.transform.SetSiblingIndex(99);
                    windZoneList.Add(windObj);
                }

            { // a block of its own, so this CurrentFloor does not clash with the goal floor's above
            // The prefab is chosen by FloorType. Unlike BuildFirst, no special text or image is
            // placed here, since those belong only to floor 1.
            var CurrentFloor = Instantiate(
                CreateLevel.instance.FloorPrefab[Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType], transform);
            cupList.Add(CurrentFloor.GetComponent<FloorData>().Cup);
            // Placement follows the same three cases: fixed place, wind-trimmed random, full
            // random.
            if (!Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandom)
            {
                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                    new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].place *
                                ((Screen.width / (Screen.height / 2272f)) -
                                 CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
            }
            else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].environmentType == 2 ||
                     Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 2)
            {
                // With WindZone[0] the upper bound is 60 for type 3 or 70 otherwise. With the
                // other zone the lower bound is -60 or -70.
                if (nowWindIsLeft)
                    if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 3)
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 61) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    else
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                            new Vector3(Random.Range(-100, 71) *
                                        ((Screen.width / (Screen.height / 2272f)) -
                                         CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                        200,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 3)
                    CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                        new Vector3(Random.Range(-60, 101) *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
                else
                    CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                        new Vector3(Random.Range(-70, 101) *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                            CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
            }
            else
            {
                // Full random span from -100 to 100 of the free half-width.
                CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition =
                    new Vector3(Random.Range(-100, 101) *
                                ((Screen.width / (Screen.height / 2272f)) -
                                 CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.y,
                        CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.localPosition.z);
            }

            // Attach, colour, link the previous cup to this one, then advance nowFloor, in the
            // same order as BuildFirst.
            CurrentFloor.transform.SetParent(transform.parent);
            CurrentFloor.transform.SetSiblingIndex(0);
            nowFloorCount++;
            CupColor.instance.ColorTheCup(CurrentFloor);
            nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
            nowFloor = CurrentFloor;

            // The type-8 special object goes 540 × nextFloor + 150 local units up, with x random
            // or from specialPlace, then detaches to the builder's parent above the floors.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 8)
            {
                if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].specialIfRandom)
                {
                    CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition =
                        new Vector3(Random.Range(-100, 101) *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                    200,
                            540 * Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].nextFloor + 150,
                            CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                }
                else
                {
                    CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition =
                        new Vector3(Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].specialPlace *
                                    ((Screen.width / (Screen.height / 2272f)) -
                                     CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) /
                                    200,
                            540 * Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].nextFloor + 150,
                            CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                }

                CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.SetParent(transform.parent);
                CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.SetSiblingIndex(99);
            }

            // A type-6 special object gets a random x and keeps its y.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition =
                    new Vector3(Random.Range(-100, 101) *
                                ((Screen.width / (Screen.height / 2272f)) -
                                 CurrentFloor.transform.GetComponent<FloorData>().Cup.transform.GetComponent<RectTransform>().sizeDelta.x) / 200,
                        CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.y,
                        CurrentFloor.transform.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);

            // One step per floor, with an extra step for type 6, so the next call continues from
            // the right height.
            transform.Translate(0, 5.4f, 0);
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                transform.Translate(0, 5.4f, 0);

            // floorText carries over from BuildFirst, so the labels keep counting down across
            // batches.
            if (i != Tuner.instance.LevelList[GameDb.GameLevel].FloorList.Count - 1)
            {
                // Shows the current number, then uses it up.
                CurrentFloor.transform.GetComponent<FloorData>().FloorText.transform.GetComponent<Text>().text =
                    string.Format("{0}", floorText);
                floorText--;
                if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].FloorType == 6)
                {
                    // The second label of a double floor takes the next lower number.
                    CurrentFloor.GetComponent<FloorData>().DoubleFloorText.GetComponent<Text>().text =
                        string.Format("{0}", floorText);
                    floorText--;
                }
            }

            // Environment type 3 narrows the floor to 70% width and marks it fallable before the
            // fall sides are set.
            if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].environmentType == 3 ||
                Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 3)
            {
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.transform.localScale = new Vector3(0.7f, 1, 1);
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable = true;

                if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].ifRandomFall)
                {
                    if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable)
                    {
                        // The roll covers 0..99 and is read against the running sums of the
                        // double, left and right rates.
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate =
                            Random.Range(0, 100);
                        if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate <
                            Tuner.DoubleNoFloorRate)
                        {
                            // Both sides fallen, both groups hidden.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 3;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                        }
                        else if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>()
                                     .LeftRightFallableRate <
                                 Tuner.DoubleNoFloorRate + Tuner.LeftNoFloorRate)
                        {
                            // Left side fallen and hidden, right group shown.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 2;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = false;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                        }
                        else if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>()
                                     .LeftRightFallableRate <
                                 Tuner.DoubleNoFloorRate + Tuner.LeftNoFloorRate + Tuner.RightNoFloorRate)
                        {
                            // Right side fallen and hidden, left group shown.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 1;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = false;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                        }
                        else
                        {
                            // Both groups shown. The fallen flags are left as they were.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                                .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                        }
                    }
                }
                else
                {
                    // A fixed fallType maps 0 to 3 to the same outcomes as the roll. Other values
                    // change nothing here.
                    if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 0)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                    }
                    else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 1)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 1;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = false;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                    }
                    else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 2)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 2;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = false;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                    }
                    else if (Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].fallType == 3)
                    {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 3;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor
                            .GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                    }
                }
            }

            // The darkness start places the dark area at the cursor, which is already above this
            // floor, and resets the three dark images at once.
            if (Tuner.instance.LevelList[GameDb.GameLevel].environmentType == 1 &&
                Tuner.instance.LevelList[GameDb.GameLevel].FloorList[i].darkStartplace)
            {
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().levelDarkStartHere = true;
                DarkArea.transform.position = transform.position;
                DarkAreaBar.darkAreaExist = true;
                DarkAreaBar.fading = false;
                LeanTween.alpha(DarkAreaImage[0].GetComponent<RectTransform>(), 245 / 255f, 0);
                LeanTween.alpha(DarkAreaImage[1].GetComponent<RectTransform>(), 245 / 255f, 0);
                LeanTween.alpha(DarkAreaImage[2].GetComponent<RectTransform>(), 1f, 0);
            }
            }
        }

        // Ends with an end-of-frame wait, so a caller that yields on this coroutine resumes only
        // after the new floors have had a frame to settle.
        yield return new WaitForEndOfFrame();
    }
}
