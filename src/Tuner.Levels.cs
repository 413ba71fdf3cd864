/*
 * Fills two level tables when the Tuner component wakes: LevelList receives 90 hand-built levels
 * and EndlessList 18 segments, each a levelData whose FloorList holds an ordered run of floorData
 * entries. Every entry uses an object initializer that sets only some fields, so any field it
 * leaves out, such as ifRandom, place or fallType, keeps whatever floorData gives it on
 * construction. Each floor is appended to the level added most recently, reached through LINQ
 * Last(), so the statement order is the order of levels and of floors within them. The lists are
 * only built here; each EndlessList segment's floors are reversed once that segment is complete.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Tuner : MonoBehaviour
{
    /// <summary>
    /// Unity calls Awake once per component when its object loads, and for objects loaded with the
    /// scene it runs before any Start, so code that reads these tables from Start onward sees them
    /// filled. The method only appends and never clears either list, so a level's index is however
    /// many levels the list already held when its Add ran. Counted from empty lists, the blocks
    /// below are LevelList[0] to LevelList[89] and EndlessList[0] to [17]. Below, a floor is called
    /// pinned when its entry sets ifRandom false together with an explicit place.
    /// </summary>
    void Awake()
    {
        // instance is set before either list is touched. Awake is not a coroutine and runs to the
        // end without yielding, so once the next frame's code can use instance, both tables are
        // already complete.
        instance = this;
        // LevelList[0] is the smallest block in the method: only the FloorType 0 entry and the
        // FloorType 1 entry, both pinned at place 0. Every LevelList block opens and closes with
        // that same pinned pair, and the floors between them are what change from level to level;
        // here there are none. A newly constructed levelData must already hold a non-null
        // FloorList, because the very next statement adds to it.
        LevelList.Add(new levelData());
        // Last() comes from System.Linq and returns the final element, which is the levelData
        // appended one statement earlier; on an empty list it would throw
        // InvalidOperationException, which the preceding Add rules out. The same Add-then-Last
        // pattern runs through the whole method, so moving a floor statement above its level's Add
        // would attach that floor to the previous level instead.
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[1] places two FloorType 2 floors between the fixed start and end entries, the
        // first use of FloorType 2. These floors set nothing but FloorType, so ifRandom and place
        // keep floorData's initial values, unlike the start and end entries, which force ifRandom
        // false and place 0.
        LevelList.Add(new levelData());
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[2] is the first block with a specialName: three unpinned FloorType 4 floors,
        // the type's first appearance. Every specialName block in the method works the same way.
        // Those at indices 2, 7, 11, 17, 20 and 25 each hold exactly three floors of one FloorType
        // (4, 6, 7, 3, 8 and 5 in that order), and each is the level where that type first enters
        // LevelList.
        LevelList.Add(new levelData() { specialName = "冲刺玻璃杯" });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[3] pins all four middle floors: FloorType 4 at -90 then 90, then FloorType 2
        // at -90 then 90. Because ifRandom is false, each floor takes its listed place, so
        // neighbouring floors differ by 180. The end entry returns to 0.
        LevelList.Add(new levelData());
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[4] is the first boss level, with isBoss true and cocktailType 0. The boss
        // levels are at indices 4, 9, 19, 29, 39, 49, 59, 74 and 89, and their cocktailType values
        // run 0 to 8 in that order. Inserting a block ahead of a boss shifts its index but not its
        // cocktailType. The seven middle floors trace -45, -90, -45, 0 on FloorType 4 and then 45,
        // 90, 45 on FloorType 2, so place moves by exactly 45 from each floor to the next,
        // including from the start entry's 0.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[5] is the first level whose levelData sets environmentType, here 1. Its first
        // middle floor carries darkStartplace. Each level built with environmentType 1 in this
        // method has exactly one floor with darkStartplace, and the flag also appears in the boss
        // levels at 9 and 89, which leave the level environmentType unset. The three FloorType 2
        // floors are unpinned.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[6] keeps the environmentType 1 pattern with darkStartplace on the first middle
        // floor, then alternates FloorType 2 and FloorType 4 over four unpinned floors: 2, 4, 2,
        // 4.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[7] is the specialName block that brings in FloorType 6. Unlike LevelList[2],
        // the first of its three floors is pinned at place 0 and the other two are left unpinned.
        // The specialName blocks at 11, 17, 20 and 25 use the same first-floor pin.
        LevelList.Add(new levelData() { specialName = "跳跃玻璃杯" });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[8] pins all six middle floors. Read in order, the places are 0, 60, 60, 0,
        // -60, -60: FloorType 2 at 0, two FloorType 6 on the positive side, a FloorType 2 back at
        // 0, then two FloorType 6 at -60. The second FloorType 2, the fourth middle floor, carries
        // the level's darkStartplace.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, darkStartplace = true, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[9] is the second boss level, with cocktailType 1. It is one of two levels with
        // darkStartplace where the level sets no environmentType; here the flag sits on its second
        // floor. Three unpinned FloorType 6 floors come first, then eight FloorType 4 floors
        // pinned alternately at -60 and 60, starting at -60 and ending at 60. That gives 11 floors
        // between start and end.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[10] pins seven FloorType 2 floors at -25, -50, -25, 0, 25, 50, 25. Place
        // changes by 25 at each step: down to -50, back through 0, up to 50, then one step back.
        // The last middle floor sits at 25, one step from the end entry's 0.
        LevelList.Add(new levelData());
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -25 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -25 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 25 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 25 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[11] is the specialName block that introduces FloorType 7. Its first floor is
        // pinned at 0 and the other two are unpinned.
        LevelList.Add(new levelData() { specialName = "倾斜玻璃杯" });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[12] has environmentType 1 and ten unpinned middle floors of four types, in the
        // order 2, 4, 2, 7, 7, 2, 2, 2, 6, 6. darkStartplace rides on the first FloorType 7 floor,
        // the fourth middle floor.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[13] sets no level fields. Its nine middle floors start with four unpinned ones
        // (4, 2, 6, 6), then four FloorType 7 floors pinned at -60, 60, -60, 60, then one unpinned
        // FloorType 6.
        LevelList.Add(new levelData());
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[14] is the first level with environmentType 2, and the first whose floors set
        // their own environmentType. All three FloorType 2 floors carry 2, matching the level
        // value. In this method a floor's environmentType only ever takes 2 or 3, while a level's
        // takes 1, 2 or 3.
        LevelList.Add(new levelData() { environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[15] has eight floors, in pairs that alternate between setting environmentType
        // 2 and leaving it out. In order: two FloorType 2 with the field, two without, two
        // FloorType 4 with it, two without.
        LevelList.Add(new levelData() { environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[16] sets environmentType 1 on the level but 2 on its first four FloorType 6
        // floors, so the level and floor values differ within the same block. The fifth floor
        // carries darkStartplace and no floor environmentType. All eight middle floors are
        // FloorType 6.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[17] is the specialName block for FloorType 3, the type's first use. The first
        // floor is pinned at 0 and the other two are unpinned.
        LevelList.Add(new levelData() { specialName = "细长玻璃杯" });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[18] is built with an empty initializer, which has the same effect in C# as the
        // bare constructor. It holds ten pinned middle floors, with FloorType 2 at 0 alternating
        // with FloorType 3. The five FloorType 3 floors swing 90, -90, 90, -90, 90, so the block
        // ends on a FloorType 3 at 90 just before the end entry at 0.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[19] is a boss level with cocktailType 2 and environmentType 1. It has 16
        // middle floors. Three FloorType 3 floors pinned at 0 alternate with unpinned 6, 7 and 7
        // floors. Then four floors set environmentType 2 with fixed wind, followed by three
        // FloorType 2 floors (darkStartplace on the first) and three FloorType 6.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 2, environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        // Each of these four floors sets ifRandomWind false and windToLeft, alternating true,
        // false, true, false. In this method every entry that sets windToLeft also sets
        // ifRandomWind false, and also has environmentType 2 either on the floor itself or on its
        // level.
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[20] is the specialName block for FloorType 8. Like the other pinned
        // specialName blocks, only its first FloorType 8 floor is pinned at 0.
        LevelList.Add(new levelData() { specialName = "Curtain" });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[21] has environmentType 1 and pins twelve FloorType 7 floors alternately at
        // -45 and 45, starting at -45. The third floor, at -45, carries darkStartplace. Because
        // the count is even, the run ends at 45 before the end entry at 0.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, darkStartplace = true, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 45 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[22] is the first level to fix falling. Three FloorType 2 floors each set
        // environmentType 3 and ifRandomFall false, and take fallType 0, 1 and 2 in turn. The
        // fallType values used in this method range from 0 to 3; value 3 first appears in
        // LevelList[29].
        LevelList.Add(new levelData());
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[23] holds ten floors, and all of them set environmentType 3 and ifRandomFall
        // false. For FloorType 2 and then FloorType 6 the pattern is the same: three unpinned
        // floors with fallType 0, then one pinned at 60 with fallType 1 and one pinned at -60 with
        // fallType 2. Those two closing floors in each group are the only pinned middle floors in
        // the block.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 60, environmentType = 3, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -60, environmentType = 3, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60, environmentType = 3, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60, environmentType = 3, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[24] has eight FloorType 4 floors. Each sets environmentType 3 but neither
        // ifRandomFall nor fallType, so every one leaves its fall settings at floorData's initial
        // values.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[25] is the specialName block for FloorType 5, the last type to enter
        // LevelList. The first floor is pinned at 0 and the other two are unpinned.
        LevelList.Add(new levelData() { specialName = "滑动玻璃杯" });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[26] writes the six-floor sequence 5, 8, 3, 6, 2, 2 twice. Both FloorType 8
        // floors set nextFloor 1, the first use of that field. In this method nextFloor,
        // specialIfRandom and specialPlace are set only on FloorType 8 entries. In the second pass
        // the two FloorType 2 floors also fix ifRandomFall false and fallType 0, which the first
        // pass leaves open.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[27] has environmentType 1 and twelve FloorType 4 floors in three groups of
        // four: floor environmentType 2, then floor environmentType 3, then plain. The first plain
        // floor carries darkStartplace. No floor pins place or fall, so the groups differ only in
        // their floor environmentType.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[28] has environmentType 1 and nine unpinned middle floors: 7, 3, 7, 3, 8, 8,
        // 2, 2, 5. darkStartplace is on the very first of them.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[29] is a boss level with cocktailType 3 and 20 middle floors, in segments. It
        // starts with two unpinned FloorType 6 and four FloorType 3 pinned at 0. Next come six
        // floors with environmentType 2, pinned at 75 and -75 and then at -60, 60, -60, 60. It
        // ends with eight floors that set environmentType 3 and ifRandomFall false: the first five
        // use fallType 3, that value's first appearance, and the last three use 0.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 75, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -75, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 60, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -60, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[30] sets environmentType 3 on the level instead of on the floors. All eight
        // floors, four FloorType 6 and then four FloorType 4, fix ifRandomFall false with fallType
        // 0 without setting their own environmentType. In LevelList[22] and [23], by contrast, the
        // floors carry environmentType 3 themselves.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[31] sets no level or floor fields beyond FloorType. Its eight middle floors
        // run 4, 4, 4, 7, 7, 2, 2, 2.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[32] uses the alternating layout of LevelList[18] but sets environmentType 3 on
        // the level, and its FloorType 3 floors also fix ifRandomFall false with fallType 0. It
        // has eight middle floors instead of ten, so it ends on a FloorType 3 at -90 rather than
        // at 90.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 90, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -90, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 90, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -90, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[33] is the only block whose opening FloorType 0 entry sets environmentType,
        // here 3. The first two FloorType 5 floors also set 3, and the first of them fixes
        // fallType 0 as well. The remaining eight floors, two FloorType 8 followed by FloorType 2
        // and 4 alternating three times, carry no environment fields.
        LevelList.Add(new levelData());
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[34] has environmentType 3 and pins eight FloorType 4 floors alternately at 60
        // and -60. Every floor at 60 takes fallType 2 and every floor at -60 takes fallType 1,
        // with ifRandomFall false throughout.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[35] has ten unpinned middle floors with no extra fields: 4, 4, 4, 4, 3, 6, 6,
        // 6, 4, 3.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[36] has eight middle floors. environmentType 3 with ifRandomFall false and
        // fallType 0 is set on single floors rather than on the level: on the first FloorType 3
        // and on both FloorType 5 floors at the end.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[37] has environmentType 3 and pins seventeen FloorType 2 floors from -80 to
        // 80. Place rises by exactly 10 per floor and reaches 0 on the ninth floor. The start
        // entry at 0 sits 80 below the first floor, and the end entry at 0 sits 80 below the last.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -80 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -70 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -30 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -10 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 10 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 30 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 70 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 80 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[38] has eleven middle floors: 7, 7, 8, 8, 5, 6, 6, 5, 6, 6, 5. Four of them
        // set environmentType 3 with ifRandomFall false: three with fallType 0, and the final
        // FloorType 5 with fallType 3.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[39] is a boss level with cocktailType 4 and environmentType 3. It has 19
        // middle floors, and each sets ifRandomFall false. fallType 3 covers the first six floors,
        // the FloorType 7 floors at -50 and 50, and the two FloorType 3 floors after them.
        // fallType 0 covers the FloorType 4 floors pinned at 0, both FloorType 5 floors and the
        // other two FloorType 7 floors. The last three floors are pinned at -80, 80, -80 with
        // fallType 1, 2, 1.
        LevelList.Add(new levelData() { environmentType = 3, isBoss = true, cocktailType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -50, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 50, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -50, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 50, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -80, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 80, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -80, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[40] has environmentType 1 and eight FloorType 7 floors. darkStartplace is on
        // the fifth, and no other field is set.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[41] has thirteen unpinned floors, 7, 2, 3, 3, 6, 7, 4, 4, 6, 5, 3, 3, 7.
        // Together they use every FloorType from 2 to 7, beginning and ending with 7.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[42] has environmentType 1 and chains nine pinned FloorType 8 floors: each
        // floor's specialPlace equals the place of the entry after it. Traced: place 0 with 30,
        // then 30 with -70, -70 with -40, -40 with 90, 90 with -80, -80 with 0, 0 with 80, 80 with
        // -50, and -50 with 0, which matches the end entry's place 0. Editing one place breaks the
        // match unless the previous floor's specialPlace changes with it. darkStartplace is on the
        // fifth floor, at 90.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = 0, nextFloor = 1, specialIfRandom = false, specialPlace = 30 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = 30, nextFloor = 1, specialIfRandom = false, specialPlace = -70 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = -70, nextFloor = 1, specialIfRandom = false, specialPlace = -40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = -40, nextFloor = 1, specialIfRandom = false, specialPlace = 90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = 90, nextFloor = 1, specialIfRandom = false, specialPlace = -80, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = -80, nextFloor = 1, specialIfRandom = false, specialPlace = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = 0, nextFloor = 1, specialIfRandom = false, specialPlace = 80 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = 80, nextFloor = 1, specialIfRandom = false, specialPlace = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandom = false, place = -50, nextFloor = 1, specialIfRandom = false, specialPlace = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[43] has environmentType 1 and ten unpinned floors: 6, 3, 6, 3, 5, 5, 4, 4, 4,
        // 4. darkStartplace is on the fourth, the second FloorType 3.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[44] has ten unpinned floors. FloorType 7 fills every odd position and
        // alternates with 2, 4, 8, 3 and 5 in turn.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[45] has environmentType 1 and ten unpinned floors: 6, 6, 6, 8, 5, 8, 5, 6, 6,
        // 6. darkStartplace is on the third FloorType 6.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[46] pins thirteen FloorType 7 floors on a six-step cycle: -100, -20, 60, 100,
        // 20, -60. The cycle runs twice and is closed with -100. The steps are +80, +80, +40, -80,
        // -80, -40, which sum to zero, so each cycle returns to -100. ±100 are the widest places
        // used anywhere in this method.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[47] has environmentType 1 and ten unpinned floors: 6, 6, 3, 6, 6, 3, 7, 3, 7,
        // 3. darkStartplace is on the first.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[48] has environmentType 1 and nine FloorType 5 floors. darkStartplace is on
        // the sixth; nothing else is set.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[49] is a boss level with cocktailType 5 and environmentType 1, and has 19
        // middle floors. Its first two FloorType 8 floors each fix specialPlace, and each is
        // followed by a FloorType 3 pinned at that same value: 50 then 50, and -70 then -70. The
        // other 15 floors set nothing beyond FloorType, except darkStartplace on the very first.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 5, environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, specialIfRandom = false, specialPlace = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, specialIfRandom = false, specialPlace = -70 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -70 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[50] holds eight unpinned FloorType 3 floors and nothing else.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[51] has eight floors: 6, 6, 7, 6, 6, 7, 6, 6. Only the middle three, the first
        // FloorType 7 and the two FloorType 6 after it, set environmentType 2.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[52] has ten floors. FloorType 8 and 5 alternate for six floors, and the last
        // of those pairs sets environmentType 2. Four plain FloorType 7 floors close the block.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[53] has environmentType 2 and pins ten FloorType 7 floors alternately at 100
        // and -100, each with fixed wind. Every floor at 100 pairs with windToLeft false and every
        // floor at -100 with windToLeft true. Here the wind fields go with the level's
        // environmentType 2, not with a floor environmentType as in LevelList[19].
        LevelList.Add(new levelData() { environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100, ifRandomWind = false, windToLeft = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[54] has fourteen floors: 8, 8, 8, 5, 5, 7, 3, 6, 3, 6, 7, 3, 6, 3.
        // environmentType 2 is set on the first 7-and-3 pair and on the final four floors.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[55] has eleven unpinned floors. The six FloorType 3 floors fill every odd
        // position and alternate with 6, 5, 7, 8 and 4.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[56] has environmentType 2 and eight unpinned floors: 6, 8, 8, 8, 5, 6, 6, 5.
        LevelList.Add(new levelData() { environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[57] pins nine FloorType 6 floors alternately at -50 and 50. With an odd count,
        // the run starts and ends at -50.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[58] is the first level with windZoneZigzag true, set alongside environmentType
        // 2. The levels that set windZoneZigzag are 58, 59, 74, 80, 87 and 89; only 58, 59 and 80
        // also set environmentType 2 on the level. Its nine floors are four FloorType 7, two
        // FloorType 2 and three FloorType 4.
        LevelList.Add(new levelData() { environmentType = 2, windZoneZigzag = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[59] is a boss level with cocktailType 6, environmentType 2 and windZoneZigzag,
        // and has 19 middle floors. After 2, 4, 4 comes a FloorType 3 pinned at 0, then five
        // FloorType 7 pinned at 100, -100, 100, -100, 100 with no wind fields, unlike
        // LevelList[53]. The rest alternates two FloorType 8 with nextFloor 1 against FloorType 5,
        // then 7 and 5 twice, and ends on two FloorType 6.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 6, environmentType = 2, windZoneZigzag = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = -100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandom = false, place = 100 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[60] has sixteen unpinned floors with no extra fields: 2, 2, 6, 3, five
        // FloorType 7, 2, 2, 4, 3, 3, 6, 6.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[61] has eighteen unpinned floors with no extra fields, mixing every FloorType
        // from 2 to 7 and ending on two FloorType 4.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[62] has environmentType 3 and seventeen floors. The first four, FloorType 7,
        // fix fallType 1, 2, 1, 2 without pinning place, unlike LevelList[34], where each fall
        // direction came with a fixed side. The three FloorType 3 floors leave fall open.
        // FloorType 2 then alternates with FloorType 5 floors fixed at fallType 0, followed by two
        // FloorType 7 with fallType 0 and two FloorType 8 with fallType 3.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[63] has environmentType 1 and fifteen FloorType 2 floors in three groups of
        // five. The first group sets floor environmentType 2 with ifRandomWind false and
        // windToLeft false on every floor. The second sets floor environmentType 3. The third is
        // plain and opens with darkStartplace.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 2, ifRandomWind = false, windToLeft = false });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[64] writes the nine-floor sequence 4, 2, 6, 6, 3, 3, 3, 6, 6 twice, giving
        // eighteen unpinned floors with no extra fields.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[65] has environmentType 2 and seventeen unpinned floors: four FloorType 8, two
        // 7, four 5, then 2, 3, 3, 4, 4, 3, 3.
        LevelList.Add(new levelData() { environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[66] has environmentType 3 and fifteen FloorType 3 floors, all pinned at 0 with
        // ifRandomFall false. The first five use fallType 0 and the other ten use fallType 3. Its
        // opening FloorType 0 entry also fixes fallType 3, making it the only start entry in the
        // method that sets fall fields.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[67] has environmentType 1 and fifteen FloorType 8 floors, every one setting
        // nextFloor 1. darkStartplace is on the first. No place or specialPlace is pinned.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, darkStartplace = true, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[68] has environmentType 3 and sixteen floors. The first eight (3, 3, 3, 3, 6,
        // 2, 6, 2) leave fall open. The last eight fix it: 7, 5, 7 with fallType 0, then a
        // FloorType 5 and four FloorType 4 with fallType 3.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[69] has nineteen unpinned floors with no extra fields, covering every
        // FloorType from 2 to 7.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[70] has nineteen unpinned floors covering every FloorType from 2 to 8, and
        // ends with four FloorType 4 in a row.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[71] has environmentType 1 and seventeen unpinned floors. darkStartplace is on
        // the first, a FloorType 2, and the block ends with pairs of 6, 6, 7, 7, 6, 6, 7, 7.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[72] has environmentType 3 but sixteen floors with no fall fields at all: 2, 2,
        // four 4, 8, 7, 8, 7, four 3, 5, 5.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[73] has twenty-two unpinned floors with no extra fields, mixing every
        // FloorType from 2 to 8 and closing with four FloorType 5 and one FloorType 7.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[74] is a boss level with cocktailType 7 and windZoneZigzag, and its 29 middle
        // floors are the most of any LevelList block. The segments are: four FloorType 4 with
        // environmentType 3 and fixed fall (fallType 3, 3, 3, 0); three FloorType 3 with
        // environmentType 2; eight plain floors; five FloorType 6 with environmentType 2; and nine
        // environmentType 3 floors.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 7, windZoneZigzag = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = false, fallType = 3 });
        // Of the nine environmentType 3 floors that close LevelList[74], this FloorType 7 is the
        // only one that sets no fall fields. The four FloorType 5 floors after it all fix fallType
        // 0.
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, ifRandomFall = false, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[75] has seventeen unpinned floors with no extra fields. FloorType 2 appears
        // seven times, mixed with 3, 4, 5 and 6.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[76] has seventeen unpinned floors with no extra fields, built from FloorType
        // 2, 3, 5 and 6.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[77] has environmentType 1 and fifteen unpinned floors. FloorType 7 fills all
        // eight odd positions and alternates with 2, 4, 6, 3, 5, 8, 8. darkStartplace is on the
        // first FloorType 7.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[78] has environmentType 3 and fifteen FloorType 4 floors pinned on a four-step
        // cycle: 60, 0, -60, 0. Each of the first fourteen fixes ifRandomFall false with fallType
        // 3. The fifteenth, at -60, sets no fall fields.
        LevelList.Add(new levelData() { environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 60, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, ifRandomFall = false, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[79] has sixteen floors. Four FloorType 3 floors are pinned at 0, the first
        // three alternating with 6, 7, 7. Then come four floors with environmentType 2, the first
        // FloorType 4 of them pinned at 0. It ends with five floors that set environmentType 3.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 0, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        // These five closing floors set ifRandomFall true rather than false, the only entries in
        // this method to do so, and still give a fallType: 0 on the FloorType 7 and 3 on the four
        // FloorType 3 floors.
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 3, ifRandomFall = true, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = true, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = true, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = true, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3, ifRandomFall = true, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[80] has environmentType 2 and windZoneZigzag, and holds fifteen plain
        // FloorType 7 floors with no other field set.
        LevelList.Add(new levelData() { environmentType = 2, windZoneZigzag = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[81] has nineteen floors. It opens with three FloorType 5 floors pinned at -60,
        // 0 and 60, so place climbs by 60 per floor. Sixteen unpinned floors follow, the last a
        // FloorType 8 with nextFloor 1.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        // This FloorType 8 gives specialPlace 0 together with specialIfRandom true. Every other
        // fixed specialPlace in the method comes with specialIfRandom false, except the two
        // FloorType 8 floors near the end of LevelList[82].
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1, specialIfRandom = true, specialPlace = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[82] has environmentType 1 and seventeen floors. Near the end, two FloorType 8
        // floors set nextFloor 1, specialIfRandom true and specialPlace 40 and then 0, and each is
        // followed by a FloorType 3 pinned at the same value, 40 and then 0. The first of those
        // FloorType 8 floors carries darkStartplace.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1, specialIfRandom = true, specialPlace = 40, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, nextFloor = 1, specialIfRandom = true, specialPlace = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[83] pins fifteen FloorType 6 floors, with place changing by exactly 20 per
        // floor. It climbs from 20 to 80, falls through 0 to -80, and climbs back to -20. The
        // start entry at 0 and the end entry at 0 are each 20 away from their neighbouring floor,
        // so no adjacent pair in the block differs by more than 20.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 80 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -80 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -60 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandom = false, place = -20 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[84] has environmentType 1 and sixteen unpinned floors. darkStartplace is on
        // the first, a FloorType 3. The floors alternate FloorType 3, 7 and 5 around a single
        // FloorType 8 and end with four FloorType 5.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[85] has twenty-two unpinned floors with no extra fields. FloorType 3 appears
        // seven times, and the run ends with 7, 4, 5, 4, 5, 4.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[86] has the same three-group shape as LevelList[63], with FloorType 5 and no
        // wind fields. Five floors set floor environmentType 2, five set 3, and five are plain,
        // the first of those carrying darkStartplace. The level itself has environmentType 1.
        LevelList.Add(new levelData() { environmentType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[87] sets windZoneZigzag without a level environmentType, and has twenty-one
        // floors. The first nine set floor environmentType 3, the next six are plain, and the last
        // six, two FloorType 7 and four FloorType 6, set floor environmentType 2.
        LevelList.Add(new levelData() { windZoneZigzag = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 2, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4, environmentType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[88] has twenty-one floors. Its two FloorType 8 floors with fixed specialPlace
        // are each followed by a FloorType 3 pinned 10 away: specialPlace 40 is followed by place
        // 30, and -70 by -80. The final four floors, 7, 3, 7, 3, set environmentType 2.
        LevelList.Add(new levelData() { });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, specialIfRandom = false, specialPlace = 40 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 30 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, specialIfRandom = false, specialPlace = -70 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -80 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });
        // LevelList[89], the last block, is a boss level with cocktailType 8 and windZoneZigzag,
        // and has 28 middle floors. It opens like LevelList[49]: each FloorType 8 with fixed
        // specialPlace is followed by a FloorType 3 pinned at the same value, 50 then -90. Nine
        // environmentType 2 floors and four plain floors follow, then seven environmentType 3
        // floors. It ends with four FloorType 5 led by darkStartplace.
        LevelList.Add(new levelData() { isBoss = true, cocktailType = 8, windZoneZigzag = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 0, ifRandom = false, place = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, specialIfRandom = false, specialPlace = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 50 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 8, specialIfRandom = false, specialPlace = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -90 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 7, environmentType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        // These seven floors give fallType 0, 1, 2, 3, 0, 3, 0 but leave ifRandomFall at its
        // initial value. Most entries in this method that give a fallType also set ifRandomFall
        // false.
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, fallType = 1 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, fallType = 2 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 6, environmentType = 3, fallType = 3 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, environmentType = 3, fallType = 0 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5, darkStartplace = true });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        LevelList.Last().FloorList.Add(new floorData() { FloorType = 1, ifRandom = false, place = 0 });

        ////Endless
        EndlessList.Add(new levelData() { environmentType = 1 });
        // EndlessList[0] has environmentType 1 and five floors. Like every EndlessList segment, it
        // has no FloorType 0 start entry and no FloorType 1 end entry, and every segment sets
        // environmentType explicitly, 0 included. The floors are written as 2, 2, 3, 3, 3 and
        // stored as 3, 3, 3, 2, 2 once the Reverse below runs.
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        // Reverse is called as a statement, the in-place List form, so each EndlessList segment
        // ends up stored bottom-up relative to the statements that build it: the last floor
        // written becomes index 0. Each segment is followed by its own Reverse after its last Add;
        // a floor added after the call would not be reversed with the others.
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[1] has environmentType 2 and five FloorType 2 floors written at -70, -70, 0,
        // 70, 70. After the Reverse they are stored as 70, 70, 0, -70, -70, so stored index 0 is
        // at 70.
        EndlessList.Add(new levelData() { environmentType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -70 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -70 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 70 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 70 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[2] sets environmentType 0 and pins six FloorType 4 floors, written
        // alternately -75, 75 starting at -75. The Reverse leaves 75 at index 0 and -75 at index
        // 5.
        EndlessList.Add(new levelData() { environmentType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -75 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 75 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -75 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 75 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -75 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 75 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[3] has environmentType 3 and eight FloorType 2 floors, all fixing
        // ifRandomFall false. As written: three unpinned with fallType 0, then -50 with 1, 50 with
        // 2, -50 with 1, 50 with 2, and 0 with 0. After the Reverse, index 0 is the floor at 0
        // with fallType 0, followed by 50 with 2, -50 with 1, 50 with 2, -50 with 1, and then the
        // three unpinned fallType 0 floors.
        EndlessList.Add(new levelData() { environmentType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -50, ifRandomFall = false, fallType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 50, ifRandomFall = false, fallType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = -50, ifRandomFall = false, fallType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 50, ifRandomFall = false, fallType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2, ifRandom = false, place = 0, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[4] pins seven FloorType 3 floors from -90 to 90 in steps of 30 as written.
        // After the Reverse they are stored from 90 down to -90, so index 3 is still at place 0.
        EndlessList.Add(new levelData() { environmentType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -90 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -60 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = -30 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 30 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 60 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandom = false, place = 90 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[5] holds eight FloorType 5 floors with no other fields. The Reverse reorders
        // the objects, but since every entry carries the same settings, the stored contents read
        // the same either way.
        EndlessList.Add(new levelData() { environmentType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[6] has environmentType 1 and pins eight FloorType 5 floors, written
        // alternately -50, 50 starting at -50. After the Reverse, index 0 is at 50 and index 7 at
        // -50.
        EndlessList.Add(new levelData() { environmentType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -50 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 50 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[7] has environmentType 2 and eight plain FloorType 3 floors. As in
        // EndlessList[5], the entries are identical in content, so the Reverse changes nothing
        // observable in their settings.
        EndlessList.Add(new levelData() { environmentType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[8] has environmentType 3 and pins eight FloorType 4 floors alternately at 50
        // and -50. Floors at 50 take fallType 2, and those at -50 take fallType 1, except the last
        // one written, which takes 0. After the Reverse that -50 floor with fallType 0 becomes
        // index 0, followed by 50 with 2 and -50 with 1 in turn.
        EndlessList.Add(new levelData() { environmentType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 50, ifRandomFall = false, fallType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -50, ifRandomFall = false, fallType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 50, ifRandomFall = false, fallType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -50, ifRandomFall = false, fallType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 50, ifRandomFall = false, fallType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -50, ifRandomFall = false, fallType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = 50, ifRandomFall = false, fallType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandom = false, place = -50, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[9] has environmentType 2 and pins nine FloorType 5 floors written as 0, 33,
        // 66, 33, 0, -33, -66, -33, 0. Place moves by 33 per floor. The sequence is not a
        // palindrome, so the Reverse changes it: stored order is 0, -33, -66, -33, 0, 33, 66, 33,
        // 0, dipping negative first.
        EndlessList.Add(new levelData() { environmentType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 33 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 66 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 33 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -33 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -66 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = -33 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5, ifRandom = false, place = 0 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[10] sets environmentType 0 and writes FloorType 2 and 7 alternately four
        // times, starting with 2. The Reverse stores it starting with 7, so index 0 is a FloorType
        // 7 and index 7 a FloorType 2.
        EndlessList.Add(new levelData() { environmentType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[11] has environmentType 1 and six plain FloorType 6 floors, so the Reverse
        // leaves the stored settings unchanged.
        EndlessList.Add(new levelData() { environmentType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[12] sets environmentType 0 and writes 8, 4, 7, 4, 6, 4, 8, 4, 7, 4. After
        // the Reverse it is stored as 4, 7, 4, 8, 4, 6, 4, 7, 4, 8, so FloorType 4 sits on every
        // even index from 0 to 8.
        EndlessList.Add(new levelData() { environmentType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[13] sets environmentType 0 and writes 8, 7, 4, 7, 3, 7, 8, 7, 4, 7. After
        // the Reverse it is stored as 7, 4, 7, 8, 7, 3, 7, 4, 7, 8, so FloorType 7 takes every
        // even index.
        EndlessList.Add(new levelData() { environmentType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[14] has environmentType 3 and ten plain FloorType 7 floors with no fall
        // fields, so every floor leaves ifRandomFall and fallType at floorData's initial values.
        EndlessList.Add(new levelData() { environmentType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[15] has environmentType 1 and writes three 3-and-8 pairs followed by 6, 5,
        // 6, 5, 6, 5, 6: thirteen floors. After the Reverse it is stored as 6, 5, 6, 5, 6, 5, 6,
        // 8, 3, 8, 3, 8, 3, so the FloorType 6 and 5 run comes first.
        EndlessList.Add(new levelData() { environmentType = 1 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 5 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[16] has environmentType 2 and writes three 7-and-8 pairs followed by 4, 6,
        // 4, 6, 4, 6, 4: thirteen floors. After the Reverse it is stored as 4, 6, 4, 6, 4, 6, 4,
        // 8, 7, 8, 7, 8, 7.
        EndlessList.Add(new levelData() { environmentType = 2 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 7 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4 });
        EndlessList.Last().FloorList.Reverse();
        // EndlessList[17] has environmentType 3 and thirteen floors, all fixing ifRandomFall
        // false. As written: FloorType 4 with fallType 0 alternates with FloorType 8 with fallType
        // 3 for six floors, then FloorType 3 and 6 alternate with fallType 3 for seven. After the
        // Reverse, index 0 is a FloorType 3 with fallType 3, and the last index is a FloorType 4
        // with fallType 0.
        EndlessList.Add(new levelData() { environmentType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 4, ifRandomFall = false, fallType = 0 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 8, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 6, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Add(new floorData() { FloorType = 3, ifRandomFall = false, fallType = 3 });
        EndlessList.Last().FloorList.Reverse();
    }
}
