using System.Collections.Generic;

/// <summary>
/// The saved game, kept by OGDatastore (TechMgr.Datastore.GameDb): campaign progress, the endless
/// record and tuning, and the analytics lists posted with it. A fresh install starts at the current
/// schema (4), so GameMgr.DBPatching leaves it as it is.
/// </summary>
public class GameDb
{
    /// <summary>
    /// Number of campaign levels, one levelList entry each.
    /// </summary>
    private const int LevelCount = 90;

    /// <summary>
    /// Number of endless boss segments (Tuner.EndlessList); BuildInfinity picks bossType 0 to 17.
    /// </summary>
    private const int BossCount = 18;

    /// <summary>
    /// Saves below 4 hold 30 levels and are patched by GameMgr.DBPatching.
    /// </summary>
    public int gameDbSchemaVersion = 4;

    /// <summary>
    /// True until the home screen's first launch has set up the test group and the analytics lists.
    /// </summary>
    public bool preGame = true;

    /// <summary>
    /// The level being played, zero-based.
    /// </summary>
    public int GameLevel;

    /// <summary>
    /// The furthest level reached; every level up to and including it is playable.
    /// </summary>
    public int UnlockedLevel;

    /// <summary>
    /// One entry per liqueur (boss cocktailType 0 to 8): 0 locked, 1 unlocked and its reveal not yet
    /// shown, 2 open.
    /// </summary>
    public int[] LiqueurOpen = new int[9];

    /// <summary>
    /// How often the liqueur collection was opened by the player.
    /// </summary>
    public int intoCollectionTime;

    /// <summary>
    /// Highest vertical position the level menu was ever scrolled to.
    /// </summary>
    public float scrollHighPlace;

    /// <summary>
    /// Test group picked on the first launch, 0 to 3.
    /// </summary>
    public int ABTestType;

    /// <summary>
    /// Endless test group for the special-cup stages: the row of LevelUpPoint used.
    /// </summary>
    public int endlessABTestType1 = 2;

    /// <summary>
    /// Endless test group for the cup speed-up: the entry of the three Speedup arrays used.
    /// </summary>
    public int endlessABTestType2 = 1;

    /// <summary>
    /// Per endless test group (endlessABTestType1), the floors at which the special cups open up:
    /// from [1] on a special cup can come, up to [2] only type 5, up to [3] type 5 or 6, above [3]
    /// types 5 to 8. [0] is the start floor of the stage without special cups.
    /// </summary>
    public int[][] LevelUpPoint = new int[][]
    {
        new int[] { 0, 10, 20, 30 },
        new int[] { 0, 15, 30, 50 },
        new int[] { 0, 20, 40, 70 },
    };

    /// <summary>
    /// Per endless test group (endlessABTestType2), the score up to which the cups keep speeding up
    /// (Tuner.CupSpeedInfinity). Group 0 never speeds up.
    /// </summary>
    public int[] SpeedupLevelLimit = new int[3] { 0, 100, 100 };

    /// <summary>
    /// Per endless test group, the seconds cut from a normal cup's leg at the last landing.
    /// </summary>
    public float[] SpeedupReduceLimit = new float[3];

    /// <summary>
    /// Per endless test group, the seconds cut from a fast wheel cup's leg at the last landing.
    /// </summary>
    public float[] SpeedupReduceFastWheelLimit = new float[3];

    public int endlessHighestScore;

    /// <summary>
    /// Share of the floors below the best score that are handed out as rockets and springs.
    /// </summary>
    public float endlessGiftRate = 0.7f;

    /// <summary>
    /// Per endless boss segment, how often it was built and how often the player died in it.
    /// </summary>
    public int[] createBossCount = new int[BossCount];
    public int[] dieInBossCount = new int[BossCount];

    /// <summary>
    /// Campaign tries over the whole game, counted for each retry session.
    /// </summary>
    public int totalRetryTimeWholeGame;

    public List<gameData> levelList = new List<gameData>();
    public List<retrySession> retrySessionList = new List<retrySession>();
    public List<endlessRetrySession> endlessRetrySessionList = new List<endlessRetrySession>();

    public GameDb()
    {
        BuildAnalyticsList();
    }

    /// <summary>
    /// Gives every campaign level without one its gameData entry, numbered as its index. The session
    /// lists start empty and grow with play.
    /// </summary>
    public void BuildAnalyticsList()
    {
        for (int i = levelList.Count; i < LevelCount; i++)
        {
            levelList.Add(new gameData { levelNumber = i });
        }
    }

    /// <summary>
    /// Analytics of one campaign level.
    /// </summary>
    public class gameData
    {
        public int levelNumber;
        public int passedCount;
        public int retryFirstPass;
        public int retrySubsequentPass;
        /// <summary>
        /// Seconds played before the first pass.
        /// </summary>
        public float timeSpentFirstPass;
        /// <summary>
        /// The attempt number of the first pass.
        /// </summary>
        public int finalBandLevelFirstPass;
        /// <summary>
        /// App time in seconds when the level was first entered.
        /// </summary>
        public int enterLevelAppTime;
    }

    /// <summary>
    /// One campaign try, won or lost.
    /// </summary>
    public class retrySession
    {
        public int retryNumber;
        public int levelNumber;
        public int reachFloorNumber;
        public string reachCupBottom;
        public string reachCupTop;
        public bool isFail;
        /// <summary>
        /// The rubber-banding extra time and size of the try.
        /// </summary>
        public float speed;
        public float cupSize;
    }

    /// <summary>
    /// One endless run.
    /// </summary>
    public class endlessRetrySession
    {
        public int score;
        public bool newHigh;
        public string reachCupBottom;
        public string reachCupTop;
        public int environmentType;
        public int comboCount;
        public int rocketCount;
        public int balloonCount;
        public float giftRate;
    }
}
