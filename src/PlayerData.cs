/*
 * Persists the player's progress and settings in Unity's PlayerPrefs through static properties,
 * and holds the shop's price and upgrade tables as static fields. Each property maps to one
 * PlayerPrefs key: the getter reads the stored value on every access with no caching, and the
 * setter writes the value and then calls PlayerPrefs.Save, so every assignment is committed at
 * once. GameData.LoadSavedData copies a subset of these values into its run-time fields. The
 * tables and prices are plain fields and are not saved.
 */
using System;
using UnityEngine;

/// <summary>
/// All members are static or const, so no instance is needed to use it.
/// </summary>
public class PlayerData
{
    /// <summary>
    /// Key strings are the identity of stored data: changing one makes existing saves read as the
    /// default 0, since the old key is no longer looked up.
    /// </summary>
    public const string FacebookLikeKey = "liktK";
    public const string TwitterLikeKey = "likfK";

    #region FacebookLiked
    public static int FacebookLiked
    {
        get
        {
            // Returns 0 until the setter has stored a value under this key.
            return PlayerPrefs.GetInt(FacebookLikeKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(FacebookLikeKey, value);
            // Save writes every pending PlayerPrefs change, not only this key, so setting several
            // properties in a row saves several times.
            PlayerPrefs.Save();
        }
    }
    #endregion
   
    #region TwitterLiked
    public static int TwitterLiked
    {
        get
        {
            return PlayerPrefs.GetInt(TwitterLikeKey, 0);

        }
        set
        {
            PlayerPrefs.SetInt(TwitterLikeKey, value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region TimesPlayed

    /// <summary>
    /// A read-modify-write such as NumTimesPlayed++ reads storage, adds one and saves at once: a
    /// stored 4 becomes 5 on disk.
    /// </summary>
    public static int NumTimesPlayed
    {
        get
        {
            // The key differs from the property name; the same holds for AskedToRate, which uses
            // "Rated".
            return PlayerPrefs.GetInt("TimesPlayed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TimesPlayed", value);
            PlayerPrefs.Save();
        }
    }

    public static int AskedToRate
    {
        get
        {
            return PlayerPrefs.GetInt("Rated", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Rated", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Sensitivity
    /// <summary>
    /// Returned by the getter when nothing has been saved, so a first run reads 0.5 here while
    /// GameData holds 0 until LoadSavedData copies this in.
    /// </summary>
    private const float DefaultSensitivity = 0.5f;
    public static float Sensitivity
    {
        get
        {
            return PlayerPrefs.GetFloat("Sensitivity", DefaultSensitivity);
        }
        set
        {
            // Logs on every assignment, including repeated sets of the same value.
            Debug.Log("setting sensitivity: " + value);
            PlayerPrefs.SetFloat("Sensitivity", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Music
    /// <summary>
    /// Music and Sound both default to 1.0 on a first run; the setter stores whatever float the
    /// caller passes, with no clamping here.
    /// </summary>
    private const float DefaultMusicLevel = 1.0f;
    public static float Music
    {
        get
        {
            return PlayerPrefs.GetFloat("Music", DefaultMusicLevel);
        }
        set
        {
            
            PlayerPrefs.SetFloat("Music", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Sound
    private const float DefaultSoundLevel = 1.0f;
    public static float Sound
    {
        get
        {
            return PlayerPrefs.GetFloat("Sound", DefaultSoundLevel);
        }
        set
        {
            PlayerPrefs.SetFloat("Sound", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Tutorial
    public static int Tutorial
    {
        get
        {
            // No default is passed, so GetInt returns 0 when the key is absent; the same holds for
            // every getter below that omits one.
            return PlayerPrefs.GetInt("Tutorial");
        }
        set
        {
            PlayerPrefs.SetInt("Tutorial", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Coins
    public static int Coins
    {
        get
        {
            // Holds the spendable balance that GameData.LoadSavedData copies into CoinsToSpend;
            // any int, negative included, is stored as given.
            return PlayerPrefs.GetInt("Coins");
        }
        set
        {
            PlayerPrefs.SetInt("Coins", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region FurthestDistance
    public static int FurthestDistance
    {
        get
        {
            return PlayerPrefs.GetInt("FurthestDistance");
        }
        set
        {
            PlayerPrefs.SetInt("FurthestDistance", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region MostCoins
    public static int MostCoins
    {
        get
        {
            return PlayerPrefs.GetInt("MostCoins");
        }
        set
        {
            PlayerPrefs.SetInt("MostCoins", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region TotalDistance
    public static int TotalDistance
    {
        get
        {
            return PlayerPrefs.GetInt("TotalDistance");
        }
        set
        {
            PlayerPrefs.SetInt("TotalDistance", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region BestScore
    public static float BestScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestScore");
        }
        set
        {
            // The cast truncates toward zero: setting 1234.9 stores 1234, and the getter then
            // returns 1234.0, so only whole numbers round-trip.
            PlayerPrefs.SetInt("BestScore", (int)value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region TotalCoins
    public static int TotalCoins
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCoins");
        }
        set
        {
            PlayerPrefs.SetInt("TotalCoins", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region TimeSlow
    // Time Slow definition
    public static int[] TimeSlowPrices = new int[] { 50, 150, 450, 600, 1000, 0 };
    /// <summary>
    /// Both TimeSlow tables have six entries at matching positions: the last price is 0 and the
    /// last length repeats the fifth, 10.0.
    /// </summary>
    public static float[] TimeSlowLengths = new float[] { 5.0f, 6.0f, 7.0f, 8.0f, 10.0f, 10.0f };

    /// <summary>
    /// Stores the upgrade level as whatever int is given; nothing here checks it against the
    /// six-entry tables above.
    /// </summary>
    public static int TimeSlow
    {
        get
        {
            return PlayerPrefs.GetInt("TimeSlow");
        }
        set
        {
            PlayerPrefs.SetInt("TimeSlow", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Sprint
    // Sprint definition
    public static int[] SprintPrices = new int[] { 50, 150, 450, 600, 1000, 0 };
    /// <summary>
    /// Same shape as the TimeSlow tables but with int distances; the fifth and sixth entries are
    /// both 500.
    /// </summary>
    public static int[] SprintDistances = new int[] { 100, 200, 300, 400, 500, 500 };

	public static int Sprint
    {
        get
        {
            return PlayerPrefs.GetInt("Sprint");
        }
        set
        {
            PlayerPrefs.SetInt("Sprint", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Invincibility
    // Invincibility definition
    public static int[] InvincibilityPrices = new int[] { 50, 150, 450, 600, 1000, 0 };
    public static int[] InvincibilityDistances = new int[] { 100, 200, 300, 400, 500, 500 };

    public static int Invincibility
    {
        get
        {
            return PlayerPrefs.GetInt("Invincibility");
        }
        set
        {
            PlayerPrefs.SetInt("Invincibility", value);
            PlayerPrefs.Save();
		}
    }
    #endregion
    #region CoinMultiplier
    // Coin Multiplier definition
    public static int[] CoinMultiplierPrices = new int[] { 50, 150, 450, 600, 1000, 0 };
    /// <summary>
    /// Each amount is a factor above 1.0, rising by 0.03 per step from 1.03 to 1.15, with the last
    /// value repeated.
    /// </summary>
    public static float[] CoinMultiplierAmounts = new float[] { 1.03f, 1.06f, 1.09f, 1.12f, 1.15f, 1.15f };

    public static int CoinMultiplier
    {
        get
        {
            return PlayerPrefs.GetInt("CoinMultiplier");
        }
        set
        {
            PlayerPrefs.SetInt("CoinMultiplier", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Magnet
    // Magnet definition
    public static int[] MagnetPrices = new int[] { 50, 150, 450, 600, 1000, 0 };
    public static float[] MagnetLengths = new float[] { 5.0f, 6.0f, 7.0f, 8.0f, 10.0f, 10.0f };

    public static int Magnet
    {
        get
        {
            return PlayerPrefs.GetInt("Magnet");
        }
        set
        {
            PlayerPrefs.SetInt("Magnet", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region TripleValue
    // Triple Value definition
    public static int[] TripleValuePrices = new int[] { 50, 150, 450, 600, 1000, 0 };
    /// <summary>
    /// The five upgrade families share the price list 50, 150, 450, 600, 1000, 0 but hold it in
    /// separate arrays; the arrays are public and mutable, so editing one changes only that family,
    /// and edits last while the app runs.
    /// </summary>
    public static int[] TripleValueDistances = new int[] { 100, 200, 300, 400, 500, 500 };

    public static int TripleValue
    {
        get
        {
            return PlayerPrefs.GetInt("TripleValue");
        }
        set
        {
            PlayerPrefs.SetInt("TripleValue", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region DoubleJump
    // Double Jump definition
    public static int DoubleJumpPrice = 25;

    public static int DoubleJump
    {
        get
        {
            return PlayerPrefs.GetInt("DoubleJump");
        }
        set
        {
            PlayerPrefs.SetInt("DoubleJump", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Resurrection
    // Resurrection definition
    public static int ResurrectionPrice = 400;
    /// <summary>
    /// Consumable prices are static fields, not const, so they can be reassigned at run time; the
    /// permanent prices below read them only once, when the class initializes.
    /// </summary>
    public static int SuperResurrectionPrice = 1500;

    public static int Resurrection
    {
        get
        {
            return PlayerPrefs.GetInt("Resurrection");
        }
        set
        {
            PlayerPrefs.SetInt("Resurrection", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region SuperResurrection
    public static int SuperResurrection
    {
        get
        {
            return PlayerPrefs.GetInt("SuperResurrection");
        }
        set
        {
            PlayerPrefs.SetInt("SuperResurrection", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region Boost
    // Boost definition
    public static int BoostPrice = 400;
    /// <summary>
    /// SuperBoostPrice feeds PermaSuperBoostPrice below, so it must stay declared before that
    /// field.
    /// </summary>
    public static int SuperBoostPrice = 1000;

    public static int Boost
    {
        get
        {
            return PlayerPrefs.GetInt("Boost");
        }
        set
        {
            PlayerPrefs.SetInt("Boost", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region SuperBoost
    public static int SuperBoost
    {
        get
        {
            return PlayerPrefs.GetInt("SuperBoost");
        }
        set
        {
            PlayerPrefs.SetInt("SuperBoost", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region PermaDoubleJump
    // Permanant definition
    public static int PermaDoubleJumpPrice = (DoubleJumpPrice * 60);

    /// <summary>
    /// PermaDoubleJumpPrice above is computed once from DoubleJumpPrice: 25 * 60 = 1500. Static
    /// initializers run in textual order, so DoubleJumpPrice must stay declared before it or the
    /// product would use 0, and later changes to DoubleJumpPrice do not update it.
    /// </summary>
    public static int PermaDoubleJump
    {
        get
        {
            return PlayerPrefs.GetInt("PermaDoubleJump");
        }
        set
        {
            PlayerPrefs.SetInt("PermaDoubleJump", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region PermaBoost
    /// <summary>
    /// 400 * 25 gives 10000, fixed when the class initializes; the same ordering rule holds for
    /// BoostPrice.
    /// </summary>
    public static int PermaBoostPrice = (BoostPrice * 25);

    public static int PermaBoost
    {
        get
        {
            return PlayerPrefs.GetInt("PermaBoost");
        }
        set
        {
            PlayerPrefs.SetInt("PermaBoost", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region PermaSuperBoost
    /// <summary>
    /// 1000 * 15 gives 15000.
    /// </summary>
    public static int PermaSuperBoostPrice = (SuperBoostPrice * 15);

    public static int PermaSuperBoost
    {
        get
        {
            return PlayerPrefs.GetInt("PermaSuperBoost");
        }
        set
        {
            PlayerPrefs.SetInt("PermaSuperBoost", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
    #region PermaResurrection
    public static int PermaResurrection
    {
        get
        {
            return PlayerPrefs.GetInt("PermaResurrection");
        }
        set
        {
            PlayerPrefs.SetInt("PermaResurrection", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    // Boost amounts
    public static int BoostDistance = 1000;
    /// <summary>
    /// Like the prices, these distances are plain fields that are not stored in PlayerPrefs, so
    /// run-time changes to them are lost when the app restarts.
    /// </summary>
    public static int SuperBoostDistance = 2500;

    #region SkinSelection

    // Granny Prices
    public const int SkinBPrice = 2500;
    /// <summary>
    /// Skin prices are const, so their values are compiled into every place that uses them, unlike
    /// the static price fields above, which can be reassigned.
    /// </summary>
    public const int SkinCPrice = 2500;
    public const int SkinDPrice = 2500;
    public const int SkinEPrice = 2500;

    public const int SkinFPrice = 7500;
    public const int SkinGPrice = 7500;

    public const int SkinHPrice = 5000;
    public const int SkinIPrice = 5000;
    public const int SkinJPrice = 5000;

    /// <summary>
    /// Reads 0 when nothing is saved; the setter stores any int, and nothing here checks it against
    /// the available skins.
    /// </summary>
    public static int SkinSelected
    {
        get
        {
            return PlayerPrefs.GetInt("SkinSelected");
        }
        set
        {
            PlayerPrefs.SetInt("SkinSelected", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Each unlock flag is an int that reads 0 until its setter runs, and each is a separate key,
    /// so unlocking one skin never affects another.
    /// </summary>
    public static int SkinAUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinAUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinAUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinBUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinBUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinBUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinCUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinCUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinCUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinDUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinDUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinDUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinEUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinEUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinEUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinFUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinFUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinFUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinGUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinGUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinGUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinHUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinHUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinHUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinGirlUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinGirlUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinGirlUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinNinjaUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinNinjaUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinNinjaUnlocked", value);
            PlayerPrefs.Save();
        }
    }
    #endregion
}
