/*
 * Builds an endless tower of floors. A builder object moves up 5.4 units per floor slot. For each
 * floor it instantiates a prefab under itself, then reparents it to its own parent, so the floor
 * keeps that world position while the builder moves on. Start schedules guaranteed rocket and
 * spring floors from the stored best score, then BuildFirst lays an opening of one centred cup and
 * two plain floors and hands over to BuildFloors, which can be called with any batch size.
 * BuildFloors runs a boss-section state machine over shared fields such as floorText,
 * bossStartPlace, bossCount and inBossArea, choosing floor types through DecideLevel or per-floor
 * boss entries from Tuner and boss types through DecideBoss. Each new cup is linked from the
 * previous floor's nextCup and added to cupList, and items, fall gaps, wind zones, special objects
 * and the dark area are attached to the floor just built.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Relies on the scene layout: this transform's parent is where every floor, rocket, spring and
/// special object ends up. In this class the builder only moves upward through Translate, so its
/// position marks the next empty floor slot.
/// </summary>
public class BuildInfinity : MonoBehaviour {
    /// <summary>
    /// Assigned in Start rather than Awake, so it holds nothing from this builder until this
    /// component's Start has run.
    /// </summary>
    public static BuildInfinity instance;
    public GameObject GlassBall;
    public GameObject DarkArea;
    /// <summary>
    /// Must hold at least three images: when a dark-area boss begins, the alpha of entries 0 and 1
    /// is set to 245/255 and entry 2 is made fully opaque.
    /// </summary>
    public GameObject[] DarkAreaImage;
    /// <summary>
    /// Indexed by bossCount while environmentType is 2, so it needs one entry for every FloorList
    /// index a wind boss can reach. The entry for the current index is switched on and moved onto
    /// the floor built for it.
    /// </summary>
    public GameObject[] TheWindZone;
    public GameObject FallFloorGroup;
    /// <summary>
    /// Prefabs copied for each rocket and each spring. Each copy must carry a Rocket or Spring
    /// component on itself or on a child, since it is linked to its cup through
    /// GetComponentInChildren.
    /// </summary>
    public GameObject Rocket;
    public GameObject Spring;
    /// <summary>
    /// Most recently built floor. Each new floor is chained from it by setting its nextCup to the
    /// new floor's cup, after which the new floor takes its place, so the cups form a chain from
    /// the bottom floor upward.
    /// </summary>
    public GameObject nowFloor;
    /// <summary>
    /// Floor numbers that must get a rocket or a spring, kept in ascending order. Both start empty,
    /// so nothing is scheduled unless decideWhereToButRocketAndSpring fills them. Entries are
    /// pushed upward as items are placed and as double floors use up two numbers.
    /// </summary>
    private int[] RocketFloorArray = new int[0];
    private int[] SpringFloorArray = new int[0];
    /// <summary>
    /// Public and static, so it can be read without an instance. It is 0 outside boss sections and
    /// takes the boss's configured value inside one. In this class, 1 triggers the dark area, 2 the
    /// wind zones and a narrower cup range, and 3 the fall-floor setup.
    /// </summary>
    public static int environmentType;
    /// <summary>
    /// Boss-section state. inBossArea marks that floors come from a boss definition, bossType is
    /// its index into Tuner.instance.EndlessList, bossCount is the FloorList index for the next
    /// floor and counts down to -1, and howManyBoss counts the sections started so far.
    /// </summary>
    private bool inBossArea = false;
    private int howManyBoss = 0;
    private int bossCount = 0;
    private int bossType = 0;
    /// <summary>
    /// Number printed on the next floor to be built. It starts at 1, after the opening floor
    /// labelled 0, and advances by one per floor, or by two for a double floor of type 3.
    /// </summary>
    private int floorText;
    /// <summary>
    /// Type of the floor built just before. BuildFloors uses it to demote type 6 floors and to keep
    /// both fall gaps closed after a type 3 floor.
    /// </summary>
    private int prevCupType;
    private int nowCupType;
    private int prevEnvironment;
    private int restFloorStart;
    /// <summary>
    /// Count of ordinary floors between the end of one boss section and the start of the next.
    /// After each section it drops by 5 while it is above 5, so that step never takes it below 1,
    /// and a value of 5 or less stays as it is.
    /// </summary>
    private int howManyRestFloor = 0;
    /// <summary>
    /// Floor number that triggers a boss: the section begins on the first floor whose number is
    /// greater than it. On entry it is set to that floor's number, and on exit to the current floor
    /// plus howManyRestFloor.
    /// </summary>
    private int bossStartPlace;
    /// <summary>
    /// Every cup created, in build order, starting with the opening cup. Nothing in this class
    /// removes entries.
    /// </summary>
    public List<GameObject> cupList = new List<GameObject>();

    /// <summary>
    /// Runs once. It resets the score labels and counters, fills the item schedule, starts the
    /// build coroutine, then sets the boss spacing from the best score.
    /// </summary>
    void Start () {
        // Shows a score of 0 and the stored best endless score in the two top labels.
        GameScene.instance.TopLevelText.GetComponent<Text>().text = "得分: 0";
        GameScene.instance.TopTryText.GetComponent<Text>().text = "最佳：" + TechMgr.Datastore.GameDb.endlessHighestScore.ToString();
        instance = this;
        floorText = 1;
        environmentType = 0;
        // Must run before BuildFirst reaches its item checks, since those read RocketFloorArray
        // and SpringFloorArray. Calling it here, before the coroutine starts, guarantees that
        // order.
        this.decideWhereToButRocketAndSpring();
        // BuildFirst yields before doing anything, so the boss settings below are assigned before
        // any floor is built. BuildFloors later reads bossStartPlace with these values already in
        // place.
        StartCoroutine(BuildFirst());
        // Players with better records meet the first boss earlier and rest less between bosses.
        // For example, with BossStartAt at 30 and a best score of 60, the third tier applies: the
        // first boss starts on the first floor above 20, and sections are then separated by 25
        // ordinary floors, shrinking from there.
        if (TechMgr.Datastore.GameDb.endlessHighestScore < 25) {
            this.bossStartPlace = Tuner.BossStartAt;
            this.howManyRestFloor = Tuner.BossStartAt;
        } else if (TechMgr.Datastore.GameDb.endlessHighestScore < 50) {
            this.bossStartPlace = Tuner.BossStartAt - 5;
            this.howManyRestFloor = Tuner.BossStartAt;
        } else if (TechMgr.Datastore.GameDb.endlessHighestScore < 100) {
            this.bossStartPlace = Tuner.BossStartAt - 10;
            this.howManyRestFloor = Tuner.BossStartAt - 5;
        } else {
            this.bossStartPlace = Tuner.BossStartAt - 15;
            this.howManyRestFloor = Tuner.BossStartAt - 5;
        }
    }

    /// <summary>
    /// Builds the opening: a centred, recoloured floor 0 from prefab 0, then two type 2 floors
    /// numbered 1 and 2, the second of which may carry a rocket or spring. It finishes by starting
    /// BuildFloors for one more floor, so the tower begins four floors tall.
    /// </summary>
    IEnumerator BuildFirst() {
        // Waits until the end of the current frame before instantiating, which lets Start finish
        // first.
        yield return new WaitForEndOfFrame();
        // Instantiated as a child of the builder so it appears at the builder's spot; it is moved
        // to the builder's parent below.
        GameObject CurrentFloorFirst = Instantiate(CreateLevelInfinity.instance.FloorPrefab[0], transform) as GameObject;
        cupList.Add (CurrentFloorFirst.GetComponent<FloorData>().Cup);
        // Only x is changed, to 0, so the first cup sits in the middle; y and z keep the prefab's
        // values.
        CurrentFloorFirst.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(0f, CurrentFloorFirst.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloorFirst.GetComponent<FloorData>().Cup.transform.localPosition.z);
        CurrentFloorFirst.GetComponent<FloorData>().cupType = 0;
        // SetParent with a single argument keeps the world position, so the floor stays where the
        // builder was once the builder translates upward.
        CurrentFloorFirst.transform.SetParent(transform.parent);
        // Each new floor is inserted at sibling index 1. It therefore renders before, and so
        // behind, floors added earlier, and behind items moved to the end of the list.
        CurrentFloorFirst.transform.SetSiblingIndex(1);
        // Gives the starting cup a fixed reddish tint instead of using CupColorInfinity like later
        // cups.
        CurrentFloorFirst.GetComponentInParent<FloorData>().CupImage.GetComponent<Image>().color = new Color(1f, 90f/255f, 90f/255f);
        CurrentFloorFirst.GetComponent<FloorData>().FloorText.GetComponent<Text>().text = "0";
        // FloorPoint 0 matches the label; numbering of later floors starts from floorText 1.
        CurrentFloorFirst.GetComponent<FloorData>().FloorPoint = 0;
        nowFloor = CurrentFloorFirst;
        // One floor slot is 5.4 units; after this step the builder marks where the next floor
        // goes.
        transform.Translate(0f, 5.4f, 0f);

        // Prefab index 2 is used for both opening floors. The type 3 checks further down matter
        // only if this value changes.
        int ThisFloorType = 2;
        for (int i = 0; i < 2; i++) {
            bool haveAnItem = false;
            GameObject CurrentFloor = Instantiate(CreateLevelInfinity.instance.FloorPrefab[ThisFloorType], transform) as GameObject;
            cupList.Add (CurrentFloor.GetComponent<FloorData>().Cup);
            CurrentFloor.GetComponent<FloorData>().cupType = ThisFloorType;
            // Sets the horizontal position: a roll from -100 to 100 (integer Random.Range excludes
            // its top) times half the free width per 100. Screen.width / (Screen.height / 2272) is
            // the screen width in units of a 2272-high reference height; the cup's width is
            // subtracted from it. On a 1080×1920 screen with a 200-wide cup, 1080 / 0.845 ≈ 1278,
            // minus 200 gives 1078, and a roll of 50 gives 50 × 1078 / 200 ≈ 270.
            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-100, 101) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
            CurrentFloor.transform.SetParent(transform.parent);
            CurrentFloor.transform.SetSiblingIndex(1);
            // The cup's colour is chosen by CupColorInfinity from the new floor object.
            CupColorInfinity.instance.ColorTheCup(CurrentFloor);
            // Links the previous cup to this one before nowFloor moves on, so the chain from the
            // opening cup stays unbroken.
            nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
            nowFloor = CurrentFloor;
            
            // Only the second opening floor, number 2, can carry an item; floor 1 is always bare.
            if (i != 0) {
                // Below the player's best score the precomputed schedule applies, with a
                // chance-based spring as fallback. At or above it, the floor simply rolls
                // RocketRate and then SpringRate.
                if (floorText < TechMgr.Datastore.GameDb.endlessHighestScore) {
                    // A coin flip chooses whether rockets or springs are checked first. Whichever
                    // matches first shifts the other list, so the other list cannot match the same
                    // floor as well.
                    if (Random.Range(0, 2) == 0) {
                        // Scans every scheduled rocket floor. Because of the shifting below, at
                        // most one entry can equal floorText, even when the random schedule held
                        // duplicates.
                        for (int j = 0; j < RocketFloorArray.Length; j++) {
                            if (floorText == RocketFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                                TheRocket.transform.SetParent(transform.parent);
                                // Index 999 puts the item after the floors, which are inserted at
                                // index 1, so it draws on top of them.
                                TheRocket.transform.SetSiblingIndex(999);
                                // The link runs both ways: the rocket knows its cup, and the cup's
                                // PlayerCup holds the rocket object.
                                TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                                // Puts the rocket away from the cup. A cup right of Screen.width/6
                                // gets the rocket in the left half (roll -90 to -1), a cup left of
                                // -Screen.width/6 gets it in the right half (0 to 90), and a cup
                                // near the middle sends it to a random edge band.
                                if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                    // The item's y is 200 above the builder's current local y,
                                    // which is above the floor just made, since the builder has
                                    // not yet moved past it.
                                    TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                    TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else {
                                    // Cup near the middle: a coin flip picks the left band (-91 to
                                    // -71) or the right band (70 to 90) on the same width scale.
                                    if (Random.Range(0, 2) == 0) {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    }
                                }
                                // Pushes every later rocket 12 floors up. For example, rockets
                                // [10, 10, 30] with floor 10 matched become [10, 22, 42], which
                                // also separates duplicate picks.
                                for (int k = j+1; k < RocketFloorArray.Length; k++) {
                                    RocketFloorArray[k] += 12;
                                }
                                // Springs at or above this rocket's floor also move up 12. Springs
                                // [8, 10, 15] with a rocket on 10 become [8, 22, 27], so the
                                // spring on 10 is no longer placed here.
                                for (int k = 0; k < SpringFloorArray.Length; k++) {
                                    if (SpringFloorArray[k] >= RocketFloorArray[j]) {
                                        SpringFloorArray[k] += 12;
                                    }
                                }
                            }
                        }
                        // Springs are checked after rockets here; the shift above has already
                        // moved any spring that shared this floor.
                        for (int j = 0; j < SpringFloorArray.Length; j++) {
                            if (floorText == SpringFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                                TheSpring.transform.SetParent(transform.parent);
                                TheSpring.transform.SetSiblingIndex(999);
                                TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                                if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                    TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                    TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else {
                                    if (Random.Range(0, 2) == 0) {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    }
                                }
                                // A spring pushes later springs up 3 floors, and rockets at or
                                // above its floor up 3 as well. For example, springs [5, 6] with 5
                                // matched become [5, 9], and a rocket on 7 becomes 10.
                                for (int k = j+1; k < SpringFloorArray.Length; k++) {
                                    SpringFloorArray[k] += 3;
                                }
                                for (int k = 0; k < RocketFloorArray.Length; k++) {
                                    if (RocketFloorArray[k] >= SpringFloorArray[j]) {
                                        RocketFloorArray[k] += 3;
                                    }
                                }
                            }
                        }
                    } else {
                        // Same checks in the other order: springs come first, so a spring wins a
                        // floor shared with a rocket and the rocket moves up 3.
                        for (int j = 0; j < SpringFloorArray.Length; j++) {
                            if (floorText == SpringFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                                TheSpring.transform.SetParent(transform.parent);
                                TheSpring.transform.SetSiblingIndex(999);
                                TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                                if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                    TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                    TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else {
                                    if (Random.Range(0, 2) == 0) {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    }
                                }
                                for (int k = j+1; k < SpringFloorArray.Length; k++) {
                                    SpringFloorArray[k] += 3;
                                }
                                for (int k = 0; k < RocketFloorArray.Length; k++) {
                                    if (RocketFloorArray[k] >= SpringFloorArray[j]) {
                                        RocketFloorArray[k] += 3;
                                    }
                                }
                            }
                        }
                        // Rockets are checked second here; any rocket on this floor has already
                        // been moved by the spring shift above.
                        for (int j = 0; j < RocketFloorArray.Length; j++) {
                            if (floorText == RocketFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                                TheRocket.transform.SetParent(transform.parent);
                                TheRocket.transform.SetSiblingIndex(999);
                                TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                                if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                    TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                    TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                } else {
                                    if (Random.Range(0, 2) == 0) {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    }
                                }
                                for (int k = j+1; k < RocketFloorArray.Length; k++) {
                                    RocketFloorArray[k] += 12;
                                }
                                for (int k = 0; k < SpringFloorArray.Length; k++) {
                                    if (SpringFloorArray[k] >= RocketFloorArray[j]) {
                                        SpringFloorArray[k] += 12;
                                    }
                                }
                            }
                        }
                    }
                    // With nothing scheduled on this floor, a spring still appears with a
                    // SpringRateUnderHigh percent chance. The roll runs from 0 to 99, so a rate of
                    // 100 or more always places one.
                    if (!haveAnItem && Random.Range(0, 100) < Tuner.SpringRateUnderHigh) {
                        GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                        TheSpring.transform.SetParent(transform.parent);
                        TheSpring.transform.SetSiblingIndex(999);
                        TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                        if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            if (Random.Range(0, 2) == 0) {
                                TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                            } else {
                                TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                            }
                        }
                    }
                } else if (Random.Range(0, 100) < Tuner.RocketRate) {
                    // At or above the best score there is no schedule: a rocket appears with a
                    // RocketRate percent chance, otherwise a separate roll decides a spring.
                    GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                    TheRocket.transform.SetParent(transform.parent);
                    TheRocket.transform.SetSiblingIndex(999);
                    TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                    if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                        TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                        TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else {
                        if (Random.Range(0, 2) == 0) {
                            TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        }
                    }
                } else if (Random.Range(0, 100) < Tuner.SpringRate) {
                    // Reached only when the rocket roll failed. The spring roll is independent, so
                    // the overall spring chance is (100 − RocketRate)% of SpringRate%.
                    GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                    TheSpring.transform.SetParent(transform.parent);
                    TheSpring.transform.SetSiblingIndex(999);
                    TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                    if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                        TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                        TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else {
                        if (Random.Range(0, 2) == 0) {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        }
                    }
                }
            }
            // Moves the builder one slot up after the floor and its item are placed. Items used
            // the builder's old y, so this order matters.
            transform.Translate(0f, 5.4f, 0f);
            // A double floor (type 3) occupies two slots, so the builder moves a second time.
            if (ThisFloorType == 3) {
                transform.Translate(0f, 5.4f, 0f);
            }
            // The label uses floorText before it is advanced, so this floor shows the current
            // count.
            CurrentFloor.GetComponent<FloorData>().FloorText.GetComponent<Text>().text = string.Format("{0}", floorText);
            CurrentFloor.GetComponent<FloorData>().FloorPoint = floorText;
            // A double floor takes two numbers: the second is shown on DoubleFloorText, and
            // scheduled item floors from that number upward shift up by one. With springs [4, 9],
            // a double floor labelled 3 and 4 turns them into [5, 10].
            if (ThisFloorType == 3) {
                floorText++;
                CurrentFloor.GetComponent<FloorData>().DoubleFloorText.GetComponent<Text>().text = string.Format("{0}", floorText);
                for (int k = 0; k < SpringFloorArray.Length; k++) {
                    if (SpringFloorArray[k] >= floorText) {
                        SpringFloorArray[k]++;
                    }
                }
                for (int k = 0; k < RocketFloorArray.Length; k++) {
                    if (RocketFloorArray[k] >= floorText) {
                        RocketFloorArray[k]++;
                    }
                }
            }
            floorText++;
            if (i == 15) {
                prevCupType = ThisFloorType;
            }
        }

        // Waits for another frame end before building the first regular floor through BuildFloors.
        yield return new WaitForEndOfFrame();
        StartCoroutine(BuildFloors(1));
    }
    
    /// <summary>
    /// Builds howManyFloors floors, one per frame end. For each floor it first updates the boss
    /// state, then picks a type, instantiates and places the floor and its cup, and attaches items
    /// outside boss sections. It then applies fall gaps, special objects, wind and dark-area
    /// settings for the current environment, moves the builder up and numbers the floor. A batch
    /// whose size equals Tuner.flyFloor or Tuner.rocketFloor treats its third-from-last floor as a
    /// landing floor under the glass ball.
    /// </summary>
    public IEnumerator BuildFloors(int howManyFloors) {
        for (int i = 0; i < howManyFloors; i++) {
            // Before the boss threshold, every floor uses environment 0.
            if (floorText < bossStartPlace) {
                environmentType = 0;
            } else {
                // A new boss section starts on the first floor above bossStartPlace. A floor
                // exactly equal to it falls to the else branch, where bossCount is decremented
                // with inBossArea false and nothing else changes; the next floor then starts the
                // boss.
                if (floorText > bossStartPlace && !inBossArea) {
                    bossStartPlace = floorText;
                    inBossArea = true;
                    // DecideBoss reads howManyBoss before it is incremented below, so the first
                    // section sees 0. The stored counter for the chosen boss type is incremented
                    // here.
                    bossType = this.DecideBoss();
                    TechMgr.Datastore.GameDb.createBossCount[bossType]++;
                    environmentType = Tuner.instance.EndlessList[bossType].environmentType;
                    // FloorList is consumed from its last index down to 0. With 4 entries, the
                    // section's floors read indices 3, 2, 1 and 0, and the fifth floor (bossCount
                    // −1) ends the section and is built as an ordinary floor.
                    bossCount = Tuner.instance.EndlessList[bossType].FloorList.Count - 1;
                    howManyBoss++;
                } else {
                    // Each floor inside a section steps to the next lower FloorList index. There
                    // is one step per floor built, so a double floor still uses a single entry.
                    bossCount--;
                    if (bossCount < 0 && inBossArea) {
                        // Shortens the rest gap by 5 while it is above 5. Starting from 25,
                        // successive sections are followed by 20, 15, 10 and 5 ordinary floors,
                        // then 5 every time after that.
                        if(howManyRestFloor > 5) {
                            howManyRestFloor -= 5;
                        }
                        // Sets the next threshold: the next boss starts on the first floor
                        // numbered above floorText + howManyRestFloor.
                        bossStartPlace = floorText + this.howManyRestFloor;
                        environmentType = 0;
                        inBossArea = false;
                    }
                }
            }
            // Spreads building over frames, one floor per frame end.
            yield return new WaitForEndOfFrame();


            //Build Floor
            bool haveAnItem = false;
            // Outside a boss, or when the boss entry asks for a random type, DecideLevel picks the
            // prefab index; otherwise the entry's FloorType is used as it stands.
            int ThisFloorType;
            if (!inBossArea) {
                ThisFloorType = this.DecideLevel();
            } else {
                
                if (!Tuner.instance.EndlessList[bossType].FloorList[bossCount].ifRandomFloorType) {
                    ThisFloorType = Tuner.instance.EndlessList[bossType].FloorList[bossCount].FloorType;
                } else {
                    ThisFloorType = this.DecideLevel();
                }
            }
            // Early in the run (floorText up to Tuner.unleashTheEvilLevel), a type 6 floor outside
            // a boss is replaced by a plain type 2. This happens when it follows a type 3, 4 or 5
            // floor, or when environmentType is 2.
            if (floorText <= Tuner.unleashTheEvilLevel && !inBossArea && ThisFloorType == 6) {
                if (prevCupType == 3 || prevCupType == 4 || prevCupType == 5 || environmentType == 2) {
                    ThisFloorType = 2;
                }
            }
            // The type indexes CreateLevelInfinity.instance.FloorPrefab directly. Every value
            // DecideLevel (2 to 8) or a boss entry can produce must therefore exist in that array.
            GameObject CurrentFloor = Instantiate(CreateLevelInfinity.instance.FloorPrefab[ThisFloorType], transform) as GameObject;
            cupList.Add (CurrentFloor.GetComponent<FloorData>().Cup);
            CurrentFloor.GetComponent<FloorData>().cupType = ThisFloorType;
            // The cup receives a copy of the environment in force when it was built.
            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().environmentType = environmentType;
            CurrentFloor.transform.SetParent(transform.parent);
            CurrentFloor.transform.SetSiblingIndex(1);
            CupColorInfinity.instance.ColorTheCup(CurrentFloor);
            // Chains the previous floor's cup to this one, then makes this floor the reference for
            // the next.
            nowFloor.GetComponent<FloorData>().nextCup = CurrentFloor.GetComponent<FloorData>().Cup;
            nowFloor = CurrentFloor;
            
            if(!inBossArea) {
                // Ordinary floors use the full random range, computed with the same width formula
                // as the opening floors.
                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-100, 101) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
            } else {
                // Boss floors are flagged on their PlayerCup, together with the boss type.
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().inBoss = true;
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().bossType = bossType;
                if (Tuner.instance.EndlessList[bossType].FloorList[bossCount].ifRandom) {
                    // Wind sections (environment 2) keep random cups nearer the middle: ±60% of
                    // the half-range for type 6 and ±70% for other types, against ±100% elsewhere.
                    if (environmentType == 2) {
                        if(ThisFloorType == 6) {
                            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-60, 61) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                        } else {
                            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-70, 71) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                        }
                    } else {
                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-100, 101) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                    }
                } else {
                    // Fixed placement uses the entry's place value as a percentage on the same
                    // scale as the random rolls, with -100 the left limit and 100 the right.
                    CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Tuner.instance.EndlessList[bossType].FloorList[bossCount].place * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                }
            }
            // Landing floor: in a batch of exactly Tuner.flyFloor floors, or otherwise
            // Tuner.rocketFloor floors, the third-from-last floor (i = N − 3) gets its cup under
            // the glass ball's x. The builder's current world y is handed to GlassBallInfinity as
            // BuildPointY.
            if (howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor - 3) {
                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                GlassBallInfinity.instance.BuildPointY = this.transform.position.y;
                // A moving cup on the landing floor has its LeanTween animations cancelled and its
                // MovingCup flagged Stop.
                if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<MovingCup>() != null) {
                    LeanTween.cancel(CurrentFloor.GetComponent<FloorData>().Cup);
                    CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<MovingCup>().Stop = true;
                }
            } else if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3) {
                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                GlassBallInfinity.instance.BuildPointY = this.transform.position.y;
                if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<MovingCup>() != null) {
                    LeanTween.cancel(CurrentFloor.GetComponent<FloorData>().Cup);
                    CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<MovingCup>().Stop = true;
                }
            }
            
            //Build Item Floor
            if (!inBossArea) {
                // Items go only on floors outside boss sections. The scheduled and random logic
                // mirrors the opening floors, with an extra case for the landing floor.
                if (floorText < TechMgr.Datastore.GameDb.endlessHighestScore) {
                    if (Random.Range(0, 2) == 0) {
                        for (int j = 0; j < RocketFloorArray.Length; j++) {
                            if (floorText == RocketFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                                TheRocket.transform.SetParent(transform.parent);
                                TheRocket.transform.SetSiblingIndex(999);
                                TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                                // On the landing floor, the item goes at the ball's x and the cup
                                // moves to the opposite side, 30 to 89% of the half-range away,
                                // overriding the alignment made above. The schedule shift runs
                                // only in the ordinary-position branch.
                                if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                                    TheRocket.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                                    // An item right of centre (x > 0) sends the cup left;
                                    // otherwise, including x exactly 0, the cup goes right.
                                    if (TheRocket.transform.localPosition.x > 0) {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    } else {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    }
                                } else {
                                    if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        if (Random.Range(0, 2) == 0) {
                                            TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        } else {
                                            TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        }
                                    }
                                    // Same 12-floor push as on the opening floors, for later
                                    // rockets and for springs at or above this floor.
                                    for (int k = j+1; k < RocketFloorArray.Length; k++) {
                                        RocketFloorArray[k] += 12;
                                    }
                                    for (int k = 0; k < SpringFloorArray.Length; k++) {
                                        if (SpringFloorArray[k] >= RocketFloorArray[j]) {
                                            SpringFloorArray[k] += 12;
                                        }
                                    }
                                }
                            }
                        }
                        // Spring check after rockets, with the same landing-floor case and a
                        // 3-floor push.
                        for (int j = 0; j < SpringFloorArray.Length; j++) {
                            if (floorText == SpringFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                                TheSpring.transform.SetParent(transform.parent);
                                TheSpring.transform.SetSiblingIndex(999);
                                TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                                if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                                    TheSpring.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                                    if (TheSpring.transform.localPosition.x > 0) {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    } else {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    }
                                } else {
                                    if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        if (Random.Range(0, 2) == 0) {
                                            TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        } else {
                                            TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        }
                                    }
                                    for (int k = j+1; k < SpringFloorArray.Length; k++) {
                                        SpringFloorArray[k] += 3;
                                    }
                                    for (int k = 0; k < RocketFloorArray.Length; k++) {
                                        if (RocketFloorArray[k] >= SpringFloorArray[j]) {
                                            RocketFloorArray[k] += 3;
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        // Springs-first order: a spring here pushes rockets at or above this floor
                        // up 3 before the rocket scan below.
                        for (int j = 0; j < SpringFloorArray.Length; j++) {
                            if (floorText == SpringFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                                TheSpring.transform.SetParent(transform.parent);
                                TheSpring.transform.SetSiblingIndex(999);
                                TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                                if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                                    TheSpring.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                                    if (TheSpring.transform.localPosition.x > 0) {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    } else {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    }
                                } else {
                                    if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                        TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        if (Random.Range(0, 2) == 0) {
                                            TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        } else {
                                            TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        }
                                    }
                                    for (int k = j+1; k < SpringFloorArray.Length; k++) {
                                        SpringFloorArray[k] += 3;
                                    }
                                    for (int k = 0; k < RocketFloorArray.Length; k++) {
                                        if (RocketFloorArray[k] >= SpringFloorArray[j]) {
                                            RocketFloorArray[k] += 3;
                                        }
                                    }
                                }
                            }
                        }
                        for (int j = 0; j < RocketFloorArray.Length; j++) {
                            if (floorText == RocketFloorArray[j]) {
                                haveAnItem = true;
                                GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                                TheRocket.transform.SetParent(transform.parent);
                                TheRocket.transform.SetSiblingIndex(999);
                                TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                                if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                                    TheRocket.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                                    if (TheRocket.transform.localPosition.x > 0) {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    } else {
                                        CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                                    }
                                } else {
                                    if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                                        TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                    } else {
                                        if (Random.Range(0, 2) == 0) {
                                            TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        } else {
                                            TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                                        }
                                    }
                                    for (int k = j+1; k < RocketFloorArray.Length; k++) {
                                        RocketFloorArray[k] += 12;
                                    }
                                    for (int k = 0; k < SpringFloorArray.Length; k++) {
                                        if (SpringFloorArray[k] >= RocketFloorArray[j]) {
                                            SpringFloorArray[k] += 12;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Unscheduled floor below the best score: a spring with a SpringRateUnderHigh
                    // percent chance, otherwise a rocket with a RocketRate percent chance on a
                    // second roll.
                    if (!haveAnItem && Random.Range(0, 100) < Tuner.SpringRateUnderHigh) {
                        GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                        TheSpring.transform.SetParent(transform.parent);
                        TheSpring.transform.SetSiblingIndex(999);
                        TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                        if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                            TheSpring.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                            if (TheSpring.transform.localPosition.x > 0) {
                                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                            } else {
                                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                            }
                        } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            if (Random.Range(0, 2) == 0) {
                                TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                            } else {
                                TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                            }
                        }
                    } else if (!haveAnItem && Random.Range(0, 100) < Tuner.RocketRate) {
                        // Fallback rocket: it goes at the ball on the landing floor, and opposite
                        // the cup otherwise.
                        GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                        TheRocket.transform.SetParent(transform.parent);
                        TheRocket.transform.SetSiblingIndex(999);
                        TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                        if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                            TheRocket.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                            if (TheRocket.transform.localPosition.x > 0) {
                                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                            } else {
                                CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                            }
                        } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                            TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                            TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            if (Random.Range(0, 2) == 0) {
                                TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                            } else {
                                TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                            }
                        }
                    }
                } else if (Random.Range(0, 100) < Tuner.RocketRate) {
                    // At or above the best score, the rules match the opening floors: a RocketRate
                    // roll first, then an independent SpringRate roll.
                    GameObject TheRocket = Instantiate(Rocket, transform) as GameObject;
                    TheRocket.transform.SetParent(transform.parent);
                    TheRocket.transform.SetSiblingIndex(999);
                    TheRocket.GetComponentInChildren<Rocket>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupRocket = TheRocket;
                    if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                        TheRocket.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                        if (TheRocket.transform.localPosition.x > 0) {
                            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                        } else {
                            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                        }
                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                        TheRocket.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                        TheRocket.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else {
                        if (Random.Range(0, 2) == 0) {
                            TheRocket.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            TheRocket.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        }
                    }
                } else if (Random.Range(0, 100) < Tuner.SpringRate) {
                    GameObject TheSpring = Instantiate(Spring, transform) as GameObject;
                    TheSpring.transform.SetParent(transform.parent);
                    TheSpring.transform.SetSiblingIndex(999);
                    TheSpring.GetComponentInChildren<Spring>().TheCup = CurrentFloor.GetComponent<FloorData>().Cup;
                    CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().CupSpring = TheSpring;
                    if (howManyFloors == Tuner.rocketFloor && i == Tuner.rocketFloor - 3 || howManyFloors == Tuner.flyFloor && i == Tuner.flyFloor -3) {
                        TheSpring.transform.localPosition = new Vector3(GlassBallInfinity.instance.transform.localPosition.x, transform.localPosition.y + 200, transform.localPosition.z);
                        if (TheSpring.transform.localPosition.x > 0) {
                            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(-90, -30) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                        } else {
                            CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition = new Vector3(Random.Range(30, 90) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.y, CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.z);
                        }
                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x > Screen.width/6f) {
                        TheSpring.transform.localPosition = new Vector3(Random.Range(-90, 0) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else if (CurrentFloor.GetComponent<FloorData>().Cup.transform.localPosition.x < -Screen.width/6f) {
                        TheSpring.transform.localPosition = new Vector3(Random.Range(0, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                    } else {
                        if (Random.Range(0, 2) == 0) {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(-91, -70) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        } else {
                            TheSpring.transform.localPosition = new Vector3(Random.Range(70, 91) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x) / 200, transform.localPosition.y + 200, transform.localPosition.z);
                        }
                    }
                }
            }
            //Check Fall Floor
            if (environmentType == 3) {
                // Fall environment (3): the floor is narrowed to 70% width and marked fallable
                // before its gaps are set.
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.transform.localScale = new Vector3(0.7f, 1f, 1f);
                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable = true;
                //Set whether fall or not
                if (Tuner.instance.EndlessList[bossType].FloorList[bossCount].ifRandomFall) {
                    // With random falling, a floor that follows a double floor (type 3), or is
                    // itself type 5, keeps both sides: LeftRightFallable is 0 and both fall groups
                    // are shown.
                    if (prevCupType == 3 || ThisFloorType == 5) {
                        if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable) {
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                        }
                    } else {
                        if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().fallable) {
                            // One roll from 0 to 99, stored on the cup, picks the gaps from
                            // cumulative thresholds. With DoubleNoFloorRate 10, LeftNoFloorRate 20
                            // and RightNoFloorRate 20: 0–9 removes both sides (3), 10–29 the left
                            // (2), 30–49 the right (1), and 50–99 neither (0). A removed side has
                            // its fall group hidden and its ifLeftFalled or ifRightFalled flag
                            // set.
                            CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate = Random.Range(0, 100);
                            if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate < Tuner.DoubleNoFloorRate) {
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 3;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                            } else if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate < Tuner.DoubleNoFloorRate + Tuner.LeftNoFloorRate) {
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 2;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = false;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                            } else if (CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallableRate < Tuner.DoubleNoFloorRate + Tuner.LeftNoFloorRate + Tuner.RightNoFloorRate) {
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 1;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = false;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                            } else {
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                                CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                            }
                        }
                    }
                } else {
                    // Fixed fall pattern from the boss entry, with the same encoding: 0 none, 1
                    // right side gone, 2 left side gone, 3 both. Any other value leaves the cup's
                    // fall fields and groups as they were after instantiation.
                    if (Tuner.instance.EndlessList[bossType].FloorList[bossCount].fallType == 0) {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 0;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                    } else if (Tuner.instance.EndlessList[bossType].FloorList[bossCount].fallType == 1) {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 1;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = false;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(true);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                    } else if (Tuner.instance.EndlessList[bossType].FloorList[bossCount].fallType == 2) {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 2;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = false;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(true);
                    } else if (Tuner.instance.EndlessList[bossType].FloorList[bossCount].fallType == 3) {
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().LeftRightFallable = 3;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifLeftFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().ifRightFalled = true;
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloorGroup.SetActive(false);
                        CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloorGroup.SetActive(false);
                    }
                }
            }
            //Set Special Floor
            if (ThisFloorType == 8) {
                if(!inBossArea) {
                    // Special object on type 8 floors: a random x over the full range, and a y in
                    // the floor's local space of either 150 or 690 (540 × 0 or 1, plus 150).
                    CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.localPosition = new Vector3(Random.Range(-100, 101) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, 540 * Random.Range(0, 2) + 150, CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                } else {
                    if(Tuner.instance.EndlessList[bossType].FloorList[bossCount].specialIfRandom) {
                        // Inside a boss, the y offset comes from the entry's nextFloor, at 540 per
                        // step above 150. The x is random or taken from specialPlace on the
                        // percentage scale.
                        CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.localPosition = new Vector3(Random.Range(-100, 101) * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, 540 * Tuner.instance.EndlessList[bossType].FloorList[bossCount].nextFloor + 150, CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                    } else {
                        CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.localPosition = new Vector3(Tuner.instance.EndlessList[bossType].FloorList[bossCount].specialPlace * (Screen.width / (Screen.height / 2272f) - CurrentFloor.GetComponent<FloorData>().Cup.GetComponent<RectTransform>().sizeDelta.x)/200, 540 * Tuner.instance.EndlessList[bossType].FloorList[bossCount].nextFloor + 150, CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.localPosition.z);
                    }
                }
                // Detached to the builder's parent, keeping its world position, so it no longer
                // follows the floor's transform; it is placed at sibling index 99.
                CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.SetParent(transform.parent);
                CurrentFloor.GetComponent<FloorData>().SpecialObj.transform.SetSiblingIndex(99);
            }
            if (environmentType == 2) {
                // One wind zone per FloorList index: the zone for the current bossCount is
                // switched on and moved to this floor's world position.
                TheWindZone[bossCount].SetActive(true);
                TheWindZone[bossCount].transform.position = CurrentFloor.transform.position;
            }
            // Moves the builder up after every attachment that used its old position; double
            // floors take a second step.
            transform.Translate(0f, 5.4f, 0f);
            if (ThisFloorType == 3) {
                transform.Translate(0f, 5.4f, 0f);
            }
            //Set Dark Area
            if (environmentType == 1 && bossCount == Tuner.instance.EndlessList[bossType].FloorList.Count - 1) {
                // Dark environment (1), on the section's first floor only, while bossCount is
                // still at the last index. The dark area is placed at the builder's new position,
                // one slot above this floor, and DarkAreaBar's static flags are reset.
                DarkArea.transform.position = transform.position;
                DarkAreaBar.darkAreaExist = true;
                DarkAreaBar.fading = false;
                // LeanTween.alpha with a time of 0 applies the values at once: 245/255 on images 0
                // and 1, and full opacity on image 2.
                LeanTween.alpha(DarkAreaImage[0].GetComponent<RectTransform>(), 245/255.0f, 0);
                LeanTween.alpha(DarkAreaImage[1].GetComponent<RectTransform>(), 245/255.0f, 0);
                LeanTween.alpha(DarkAreaImage[2].GetComponent<RectTransform>(), 1, 0);
            }
            // Numbering happens after building, with the same double-floor rule as the opening: a
            // type 3 floor takes two numbers and shifts the item schedule up by one from the
            // second number.
            CurrentFloor.GetComponent<FloorData>().FloorText.GetComponent<Text>().text = string.Format("{0}", floorText);
            CurrentFloor.GetComponent<FloorData>().FloorPoint = floorText;
            if (ThisFloorType == 3) {
                floorText++;
                CurrentFloor.GetComponent<FloorData>().DoubleFloorText.GetComponent<Text>().text = string.Format("{0}", floorText);
                for (int k = 0; k < SpringFloorArray.Length; k++) {
                    if (SpringFloorArray[k] >= floorText) {
                        SpringFloorArray[k]++;
                    }
                }
                for (int k = 0; k < RocketFloorArray.Length; k++) {
                    if (RocketFloorArray[k] >= floorText) {
                        RocketFloorArray[k]++;
                    }
                }
            }
            floorText++;
            // Remembered for the type 6 demotion and the fall rule on the next floor.
            prevCupType = ThisFloorType;
        }
    }

    /// <summary>
    /// Picks a floor type from independent rolls, in order: a special type 5–8, a double floor 3,
    /// type 4, or plain 2. Each later branch is reached only when the earlier rolls failed.
    /// </summary>
    private int DecideLevel() {
        // Special types need a SpecialCupRate roll and floorText of at least
        // LevelUpPoint[endlessABTestType1][1], the row of thresholds being chosen by
        // endlessABTestType1. Up to threshold [2] the type is always 5, up to [3] it is 5 or 6,
        // and beyond that 5 to 8, since Random.Range excludes its top.
        if (Random.Range(0, 100) < Tuner.SpecialCupRate && floorText >= TechMgr.Datastore.GameDb.LevelUpPoint[TechMgr.Datastore.GameDb.endlessABTestType1][1]) {
            if (floorText <= TechMgr.Datastore.GameDb.LevelUpPoint[TechMgr.Datastore.GameDb.endlessABTestType1][2]) {
                return 5;
            } else if (floorText <= TechMgr.Datastore.GameDb.LevelUpPoint[TechMgr.Datastore.GameDb.endlessABTestType1][3]) {
                return Random.Range(5, 7);
            } else {
                return Random.Range(5, 9);
            }
        } else if (Random.Range(0, 100) < Tuner.DoubleFloorRate * (floorText < TechMgr.Datastore.GameDb.endlessHighestScore ? 2 : 1)) {
            // Double floors are twice as likely below the best score. With DoubleFloorRate 15, the
            // roll must be under 30 there and under 15 above it.
            return 3;
        } else if (Random.Range(0, Tuner.AllFastWheelFloor) < floorText) {
            // The chance of type 4 grows with the floor number, as floorText out of
            // AllFastWheelFloor. With AllFastWheelFloor 200, floor 50 passes on a quarter of
            // rolls, and from floor 200 on every roll passes.
            return 4;
        } else {
            // Fallback when every roll fails.
            return 2;
        }
    }

    /// <summary>
    /// Picks an index into Tuner.instance.EndlessList by how many sections have begun: the first
    /// two from 0–5, the next two from 6–11, the next two from 12–17, and after that any of 0–17.
    /// The list, and createBossCount, therefore need at least 18 entries.
    /// </summary>
    private int DecideBoss() {
        if(howManyBoss < 2) {
            return Random.Range(0,6);
        } else if (howManyBoss < 4) {
            return Random.Range(6,12);
        }else if (howManyBoss < 6) {
            return Random.Range(12,18);
        } else {
            return Random.Range(0,18);
        }
    }
    
    /// <summary>
    /// Fills RocketFloorArray and SpringFloorArray with floor numbers below the best score. Part of
    /// the distance between the current score and the best, scaled by endlessGiftRate, is split
    /// into whole rockets of Tuner.rocketFloor floors, and the remainder into springs of
    /// Tuner.springFloor floors. Each item then gets a random floor from 3 up to the floors left
    /// over. When the current score is not below the best, the arrays are left as they were.
    /// </summary>
    private void decideWhereToButRocketAndSpring() {
        int totalRocketFloors, allowSpringToReplace;
        int rocketCount = 0;
        int springCount = 0;
        if (GlassBallInfinity.gamePoint < TechMgr.Datastore.GameDb.endlessHighestScore) {
            // Three floors are taken off the gap before scaling, and the cast truncates toward
            // zero. Example: a best of 100, gamePoint 0 and endlessGiftRate 0.5 give 97 × 0.5 =
            // 48.5, so 48.
            totalRocketFloors = (int)((TechMgr.Datastore.GameDb.endlessHighestScore - GlassBallInfinity.gamePoint - 3) * TechMgr.Datastore.GameDb.endlessGiftRate);
            // Continuing the example with rocketFloor 20: two rockets, leaving 8 floors, which
            // with springFloor 5 makes one spring.
            rocketCount = totalRocketFloors / Tuner.rocketFloor;
            totalRocketFloors -= rocketCount * Tuner.rocketFloor;

            springCount = totalRocketFloors / Tuner.springFloor;
            // Clamped at zero, because integer division of a negative remainder gives a negative
            // or zero count.
            if (springCount < 0) {
                springCount = 0;
            }
            // Upper bound for item floors: the best score minus 3, minus the floors the items
            // cover. In the example, 100 − 3 − 40 − 5 = 52, so Random.Range(3, 52) draws floors 3
            // to 51.
            allowSpringToReplace = TechMgr.Datastore.GameDb.endlessHighestScore - 3 - (rocketCount * Tuner.rocketFloor) - (springCount * Tuner.springFloor);
            int[] placeTheRocket = new int[rocketCount];
            int[] placeTheSpring = new int[springCount];
            // Floors are drawn independently, so duplicates, and a rocket and a spring on the same
            // floor, can occur; the build code shifts entries apart when one is used.
            for (int i = 0; i < rocketCount; i++) {
                placeTheRocket[i] = Random.Range(3, allowSpringToReplace);
            }
            for (int i = 0; i < springCount; i++) {
                placeTheSpring[i] = Random.Range(3, allowSpringToReplace);
            }
            // Sorting is required: the build code shifts only entries after the matched index,
            // which assumes later indices hold higher floors.
            System.Array.Sort(placeTheRocket);
            System.Array.Sort(placeTheSpring);
            RocketFloorArray = placeTheRocket;
            SpringFloorArray = placeTheSpring;
        }
    }
}
