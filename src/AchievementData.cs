/*
 * Holds the fixed list of achievements, tracks each one's progress toward its goal, and keeps that
 * progress in PlayerPrefs. Setting an Achievement's Progress to or past its Goal calls
 * AwardAchievement, which posts for some titles through AVFacebookUnity and starts the MenuSysData
 * achievement coroutine. LoadAchievements must run before awards can have any effect: it restores
 * saved progress with awarding held back, then marks the data loaded. SaveAchievements writes
 * every entry back under a key built from a shared prefix and the entry's array index.
 */
using UnityEngine;

public class AchievementData {

    /// <summary>
    /// Prefix for every PlayerPrefs key used here; changing it leaves all previously saved progress
    /// unreachable.
    /// </summary>
    const string m_AchievementPrefix = "0xB16B00B5";

    /// <summary>
    /// Array position is part of each save key, so inserting, removing or reordering entries makes
    /// saved progress load into the wrong achievement. Entries that do not set Goal keep the
    /// default of 1, so a single Progress set of 1 or more completes them.
    /// </summary>
    public static Achievement[] Achievements =  // Initialize the Achievements array with your Achievement names
    {
        new Achievement() { Title = "Baby Steps", Description = "Ran 500 Meters", GCID = "babysteps"},
        new Achievement() { Title = "Easy Winnings", Description = "Collected 100 Coins", GCID = "easywinnings"},
        new Achievement() { Title = "Low Scorer", Description = "Scored 25,000 points", GCID = "lowscorer"},
        new Achievement() { Title = "The Kilometer", Description = "Ran 1,000 Meters", GCID = "thekilometer"},
        new Achievement() { Title = "Not Interested", Description = "500m collecting no coins", GCID = "notinterested"},
        new Achievement() { Title = "Low-Paid Wage", Description = "Collected 250 coins", GCID = "lowpaidwage"},
        new Achievement() { Title = "Competitor", Description = "Scored 50,000 points", GCID = "competitor"},
        new Achievement() { Title = "Coin Grinder", Description = "Filled the score multiplier 4x", GCID = "coingrinder"},
        new Achievement() { Title = "Endurance Run", Description = "Ran 2,500 Meters", GCID = "endurancerun"},
        new Achievement() { Title = "Pay Rise", Description = "Collected 500 coins", GCID = "payrise"},
        new Achievement() { Title = "Bad Luck Brian", Description = "Fall into horse poo 50 times.", GCID = "badluckbrian", Goal = 50},
        new Achievement() { Title = "Good Guy Greg", Description = "Miss every enemy for 2,000m", GCID = "goodguygreg"},
        new Achievement() { Title = "Scumbag Steve ", Description = "Hit every enemy for 2,000m", GCID = "scumbagsteve"},
        new Achievement() { Title = "Resurrection", Description = "Resurrected after dying", GCID = "resurrection"},
        new Achievement() { Title = "Early Upgrades", Description = "All level 1 powerups", GCID = "earlyupgrades"},
        new Achievement() { Title = "Qualifying Score", Description = "Scored 100,000 points", GCID = "qualifyingscore"},
        new Achievement() { Title = "Yearly Bonus", Description = "Collected 750 coins", GCID = "yearlybonus"},
        new Achievement() { Title = "Flying Start", Description = "Used a boost", GCID = "flyingstart"},
        new Achievement() { Title = "Dodger", Description = "1,000m collecting no coins", GCID = "dodger"},
        new Achievement() { Title = "High Five", Description = "Collect first 500 coins in a row", GCID = "highfive"},
        new Achievement() { Title = "5K Runs You", Description = "Ran 5,000 meters", GCID = "5krunsyou"},
        new Achievement() { Title = "Quarter Way There", Description = "Scored 250,000 points", GCID = "quarterwaythere"},
        new Achievement() { Title = "Too Young To Die", Description = "Resurrected twice in one run", GCID = "tooyoungtodie"},
        new Achievement() { Title = "Banker's Wage", Description = "Collected 1,000 coins", GCID = "bankerswage"},
        new Achievement() { Title = "Half Way There", Description = "Scored 500,000 points", GCID = "halfwaythere"},
        new Achievement() { Title = "Wonder Gran", Description = "All level 5 powerups", GCID = "wondergran"},
        new Achievement() { Title = "Hen Party", Description = "Unlock one costume", GCID = "henparty"},
        new Achievement() { Title = "One Mil Mark", Description = "Scored 1,000,000 points", GCID = "onemilmark"},
        new Achievement() { Title = "High Roller", Description = "Collected 2,500 coins", GCID = "highroller"},
        new Achievement() { Title = "Fancy Dress", Description = "Unlock two costumes", GCID = "fancydress"},
        new Achievement() { Title = "Party Goer", Description = "Unlock four costumes", GCID = "partygoer"},
        new Achievement() { Title = "Mega Runner", Description = "Run 10,000 meters", GCID = "megarunner"},
        new Achievement() { Title = "Lotto Winner", Description = "Collect 5,000 coins", GCID = "lottowinner"},
        new Achievement() { Title = "Getting Ridiculous", Description = "Score 2,500,000 points", GCID = "gettingridiculous"},
        new Achievement() { Title = "Ridiculous", Description = "Score 5,000,000 points", GCID = "ridiculous"},
        new Achievement() { Title = "AAAAND It's Gone", Description = "1m points without powerups", GCID = "aaaanditsgone"},
        new Achievement() { Title = "Beat That Chuck Norris!", Description = "Score 10,000,000 points", GCID = "beatthatchucknorris"}

    };


    const string m_GameCenterPrefix = "com.torriro.angrygranrun.ach.";
    /// <summary>
    /// Loop counter shared by LoadAchievements and SaveAchievements; being static, it keeps the
    /// last value reached after either loop ends.
    /// </summary>
    static int m_Iterator;
    /// <summary>
    /// Cached Achievements.Length, refreshed at the start of each load and each save.
    /// </summary>
    static int m_AchievementCount;

    // For more detailed achievements
    
    public class Achievement
    {
        public string Title;
        public string Description;
        /// <summary>
        /// Starts at 0 and only changes through the Progress setter.
        /// </summary>
        private int _Progress;

        /// <summary>
        /// Only Bad Luck Brian sets this (to 50); every other entry keeps 1.
        /// </summary>
        public int Goal = 1;

        /// <summary>
        /// Defaults to empty; every entry in Achievements sets its own value.
        /// </summary>
        public string GCID = string.Empty;
        /// <summary>
        /// Below Goal, any value set is stored; once Progress has reached Goal, later sets are
        /// ignored, so each achievement can cross its goal at most once while the app runs.
        /// </summary>
        public int Progress
        {
            get
            {
                return _Progress;
            }
            set
            {
                // Example with Goal 50: at 49, setting 50 stores 50 and calls AwardAchievement; a
                // later set of 51 is dropped and Progress stays 50. Below the goal a lower value
                // is accepted too.
                if (_Progress < Goal)
                {
                    _Progress = value;
                    // This check also runs for sets made by LoadAchievements, where
                    // AwardAchievement's flags keep it from doing anything.
                    if (_Progress >= Goal)
                    {
                        AwardAchievement(this);
                    }
                }
            }

        }

    }

    /// <summary>
    /// Called once per achievement as it crosses its goal: posts a message for four specific
    /// titles, then shows the in-menu achievement display.
    /// </summary>
    static void AwardAchievement(Achievement achievement)
    {
        // Does nothing before the first load finishes or while saved progress is being restored,
        // so achievements earned in earlier sessions do not post or pop up again at startup. An
        // achievement that crosses its goal in that window stays at its goal and is not announced
        // later.
        if (m_HasLoaded == true && loading == false)
        {
            // Titles are matched by exact string, so editing a Title in Achievements stops its
            // post; each message ends with the text returned by AddLink.
            if (achievement.Title == "5K Runs You")
            {
                AVFacebookUnity.Instance.CovertPost("I just got the 5K Runs You achievement for running 5,000m in Angry Gran Run! Earn it yourself at " + AVFacebookUnity.Instance.AddLink());
            }

            if (achievement.Title == "Quarter Way There")
            {
                AVFacebookUnity.Instance.CovertPost("I just got the Quarter Way There achievement for scoring 250,000 points in Angry Gran Run! Earn it yourself at " + AVFacebookUnity.Instance.AddLink());
            }

            if (achievement.Title == "Hen Party")
            {
                AVFacebookUnity.Instance.CovertPost("I just unlocked my first costume in Angry Gran Run! Get one yourself at " + AVFacebookUnity.Instance.AddLink());
            }

            if (achievement.Title == "Banker's Wage")
            {
                AVFacebookUnity.Instance.CovertPost("I just earned a massive 1,000 coins in one run of Angry Gran Run! Earn your own at " + AVFacebookUnity.Instance.AddLink());
            }

            // Started on MenuSysData.Instance because this class is not a MonoBehaviour and cannot
            // run coroutines itself; that instance must exist whenever an achievement completes
            // after loading.
            MenuSysData.Instance.StartCoroutine(MenuSysData.Instance.ShowAchievement());
        }
    }


    /// <summary>
    /// Restores progress only for indexes that have a saved key; the rest keep their current
    /// Progress.
    /// </summary>
    public static void LoadAchievements()
    {
        // Set before any Progress assignment so goals met by saved values do not trigger
        // AwardAchievement's effects.
        loading = true;
        m_AchievementCount = Achievements.Length;

        for (m_Iterator = 0; m_Iterator < m_AchievementCount; m_Iterator++)
        {
            // Retrieve Achievement progress from cached PlayerPrefs
            string key = m_AchievementPrefix + m_Iterator;
            // Example: a value of 50 saved for index 10 restores Bad Luck Brian (Goal 50) as
            // complete, with no post or popup.
            if (PlayerPrefs.HasKey(key))
            {
                // Progress is saved as Int
                Achievements[m_Iterator].Progress = PlayerPrefs.GetInt(key);
            }
        }

        // Only after both flags change can later Progress updates announce achievements.
        loading = false;
        m_HasLoaded = true;
    }

    // Saves Achievements to device
    public static void SaveAchievements()
    {
        // Writes every entry, including those still at 0, so the saved keys cover the whole
        // current array.
        m_AchievementCount = Achievements.Length;

        for (m_Iterator = 0; m_Iterator < m_AchievementCount; m_Iterator++)
        {
            // Store Achievement progress on cached PlayerPrefs
            PlayerPrefs.SetInt(m_AchievementPrefix + m_Iterator, Achievements[m_Iterator].Progress);
        }
        // Writes the pending SetInt values to storage right away instead of waiting for
        // PlayerPrefs to save by itself.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// True once LoadAchievements has finished at least once; until then AwardAchievement does
    /// nothing.
    /// </summary>
    static bool m_HasLoaded = false;
    /// <summary>
    /// True only while LoadAchievements is restoring saved values.
    /// </summary>
    static bool loading = false;
}
