using UnityEngine;

/// <summary>
/// The game's tuning values. They are static, so every scene and every Tuner reads the same ones.
/// Rates are percentages rolled against Random.Range(0, 100); times are in seconds; ball forces are
/// launch speeds in world units per second under the launch gravity scale of 12, where one floor
/// is 5.4 units high.
/// </summary>
public partial class Tuner
{
    #region Cups

    /// <summary>
    /// Tilt of a tilting cup in degrees. A ball shot from it also flies sideways at force *
    /// tileAngle / 90.
    /// </summary>
    public static float tileAngle = 15f;

    /// <summary>
    /// Scale of the player's cup; below 1 the ball is shrunk to the same scale.
    /// </summary>
    public static float PlayerCupSize = 0.8f;

    /// <summary>
    /// Leg times of a cup across the screen, before the rubber-banding extra time: a normal cup, a
    /// fast wheel cup and a moving cup. Endless mode shortens the first two (CupSpeedInfinity);
    /// campaign levels keep the start times.
    /// </summary>
    public static float PlayerCupTime { get { return GameScene.isInLevelMode ? PlayerCupStartTime : endlessCupTime; } }
    public static float PlayerCupFastTime { get { return GameScene.isInLevelMode ? PlayerCupFastStartTime : endlessCupFastTime; } }
    public static float MovingCupTime = 2f;

    private static float endlessCupTime = PlayerCupStartTime;
    private static float endlessCupFastTime = PlayerCupFastStartTime;

    private const float PlayerCupStartTime = 1.5f;
    private const float PlayerCupFastStartTime = 0.9f;

    /// <summary>
    /// Endless speed-up: seconds cut from a normal and a fast wheel cup's leg per point scored.
    /// </summary>
    private const float SpeedupPerFloor = 0.005f;
    private const float SpeedupFastWheelPerFloor = 0.002f;

    #endregion

    #region Ball

    /// <summary>
    /// Swing time of the hand before a shot.
    /// </summary>
    public static float PunchTime = 0.1f;

    /// <summary>
    /// How long a delay cup holds the ball after the punch.
    /// </summary>
    public static float delayTime = 0.5f;

    /// <summary>
    /// Launch speeds: a normal cup clears one floor, a narrow cup's deeper seat needs a little more,
    /// and a high cup clears two floors.
    /// </summary>
    public static float basicBallForce = 40f;
    public static float narrowBallForce = 44f;
    public static float highBallForce = 54f;

    #endregion

    #region Rubber banding

    /// <summary>
    /// Which ramp of extra leg time a losing player gets, 1 to 3; 0 gives none. The home screen's
    /// first launch sets 3, the ramp every player gets.
    /// </summary>
    public static int rubberBandingType = 3;

    /// <summary>
    /// Per ramp: the attempt at which the extra time reaches its cap, and the cap in seconds.
    /// </summary>
    public static int[] rubberBandingMaxTry = { 0, 10, 5, 5 };
    public static float[] rubberBandingExtraTimeMax = { 0f, 0.3f, 0.3f, 0.6f };

    #endregion

    #region Falling floors

    /// <summary>
    /// Chances that a random falling floor loses both sides, the left side or the right side.
    /// </summary>
    public static int DoubleNoFloorRate = 10;
    public static int LeftNoFloorRate = 20;
    public static int RightNoFloorRate = 20;

    #endregion

    #region Endless

    /// <summary>
    /// Landings in a row that fill the combo ring and earn an extra life.
    /// </summary>
    public static int comboNumber = 5;

    /// <summary>
    /// Floor of the first boss segment for a new player; better players get it up to 15 floors
    /// sooner and shorter rests between bosses.
    /// </summary>
    public static int BossStartAt = 30;

    /// <summary>
    /// Up to this floor a champagne cup never follows a double floor, fast wheel or tilt cup, nor
    /// comes in wind.
    /// </summary>
    public static int unleashTheEvilLevel = 100;

    /// <summary>
    /// Chance of a special cup (types 5 to 8) once LevelUpPoint lets them in, and of a double floor
    /// (twice that below the best score).
    /// </summary>
    public static int SpecialCupRate = 30;
    public static int DoubleFloorRate = 10;

    /// <summary>
    /// A floor is a fast wheel with the chance floor / AllFastWheelFloor, and always from this floor
    /// on.
    /// </summary>
    public static int AllFastWheelFloor = 200;

    /// <summary>
    /// Chances of a rocket or a spring on a floor above the best score, and of a spring on a floor
    /// below it that has no planned gift.
    /// </summary>
    public static int RocketRate = 2;
    public static int SpringRate = 5;
    public static int SpringRateUnderHigh = 3;

    /// <summary>
    /// rocketFloor and springFloor set how far a rocket and a spring (balloon) move the score
    /// (GlassBallInfinity); rocketFloor and flyFloor are the floors their flights build, and the
    /// ball lands on the third built floor from the top.
    /// </summary>
    public static int rocketFloor = 12;
    public static int springFloor = 3;
    public static int flyFloor = 3;

    #endregion

    /// <summary>
    /// Called on every landing in a new endless cup. The cups get faster with the score, up to the
    /// score SpeedupLevelLimit of the player's endless group (GameDb.endlessABTestType2); group 0
    /// keeps its speed. It runs before the landing's score is set, so the cut is worked out from the
    /// score before the landing: a new run's first landing goes back to the full leg times, and a
    /// landing made at score 60 cuts 1.5 - 0.3 = 1.2 s and 0.9 - 0.12 = 0.78 s. The cut reached is
    /// kept in the group's SpeedupReduceLimit and SpeedupReduceFastWheelLimit.
    /// </summary>
    public void CupSpeedInfinity()
    {
        GameDb db = TechMgr.Datastore.GameDb;
        int group = db.endlessABTestType2;
        int floors = Mathf.Min(GlassBallInfinity.gamePoint, db.SpeedupLevelLimit[group]);

        db.SpeedupReduceLimit[group] = floors * SpeedupPerFloor;
        db.SpeedupReduceFastWheelLimit[group] = floors * SpeedupFastWheelPerFloor;

        endlessCupTime = PlayerCupStartTime - db.SpeedupReduceLimit[group];
        endlessCupFastTime = PlayerCupFastStartTime - db.SpeedupReduceFastWheelLimit[group];
    }
}
