/*
 * Holds Google Play Games settings and static helpers that show achievements, the leaderboard and
 * saved games, unlock achievements from a stored progress value, and save a snapshot built from
 * stored stats. Each Show method either opens its screen when signed in, or raises a matching
 * GameConfigs2015 flag and starts sign-in. The authentication success handler then calls every
 * flagged method again, and each one clears its flag now that sign-in is done. Start loads a
 * collected-item count array from PlayerPrefsX, and OnEnable/OnDisable keep the sign-in handlers
 * attached only while the component is enabled.
 */
using System;
using System.Text;
using UnityEngine;
using Prime31;

public class GSConfig : MonoBehaviour
{
    static GSConfig obj;
    void Awake()
    {
        obj = this;
    }
    public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
   
    public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
    public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
    public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
    public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
    public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
    public static string[] Ach_all = new string[] {
        
    };
    public static bool isSignG = false;
    /// <summary>
    /// Starts as 18 zeros; Start replaces it with the stored array when that array has any
    /// elements.
    /// </summary>
    public static int[] objCollectList = new int[18];

    public static int[] UnlockAchievementLevel = new int[10] { 5, 10, 20, 40, 50, 75, 90, 101, 125, 150 };
    public static int[] UnlockAchievementPowerups = new int[5] { 50, 75, 50, 5, 75 };
    public static int[] UnlockAchievementUseBoosters = new int[5] { 1, 3, 4, 1, 4 };


    void Start()
    {

        Debug.Log("------- GSCOnfig start::" + objCollectList.Length);

        print("------- GSCOnfig start 11::" + objCollectList.Length);
        // A stored array with any elements wins; otherwise the 18-zero default is written under
        // the same key, so later reads find data.
        if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");

            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }

        print("------- GSCOnfig start 22::" + objCollectList.Length);

    }
   
    void Update()
    {

    }
    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so disabling and re-enabling the object does
        // not attach the handlers twice.
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
    }
    void OnDisable()
    {
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
    }

    #region SIGN
   

    void authenticationSucceededEvent(string param)
    {
        // Records sign-in state; the Show methods query PlayGameServices.isSignedIn() directly
        // instead of reading this flag.
        isSignG = true;               
        // Shows what was asked for while signed out.
        if (GameConfigs2015.ShowAchievementsOnSignIn) ShowAchievements();
        if (GameConfigs2015.ShowLeaderBoardsOnSignIn) ShowLeaderBoard();
        if (GameConfigs2015.ShowSavedGamesOnSignIn) ShowSavedGames();
    }

    void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        isSignG = false;
    }

    #endregion
   


    #region GAME FUNCTIONS
    
    public static void CheckAchievments()
    {
        // Checks use equality, so each achievement fires only when UnlockTheme1 equals its exact
        // value: 12 unlocks ACH_3 alone, and 13 unlocks none. Nothing is unlocked unless
        // gameConfigs.ForMobile is set.
        if (gameConfigs.ForMobile)
        {
            if (PlayerPrefs.GetInt("UnlockTheme1") == 3)
            { PlayGameServices.unlockAchievement(ACH_1, true); }
            if (PlayerPrefs.GetInt("UnlockTheme1") == 7)
            { PlayGameServices.unlockAchievement(ACH_2, true); }
            if (PlayerPrefs.GetInt("UnlockTheme1") == 12)
            { PlayGameServices.unlockAchievement(ACH_3, true); }
            if (PlayerPrefs.GetInt("UnlockTheme1") == 16)
            { PlayGameServices.unlockAchievement(ACH_4, true); }
            if (PlayerPrefs.GetInt("UnlockTheme1") == 20)
            { PlayGameServices.unlockAchievement(ACH_5, true); }
        }
    }

    public static void ShowAchievements()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            PlayGameServices.showAchievements();
        }
        else
        {
            // The flag makes authenticationSucceededEvent call this method again after sign-in,
            // and the signed-in branch then clears it.
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }

    public static void ShowLeaderBoard()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
            PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
        }
        else
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }

    public static void checkResqueAndBlockersAchievements()
    {

    }

    public static void ShowSavedGames()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowSavedGamesOnSignIn = false;
            PlayGameServices.showSnapshotList(5, "Saved Game Progress..");
            // Uses the same key that SaveMyDataSavedGames writes, so the loaded snapshot is the
            // one saved there.
            PlayGameServices.loadSnapshot("trainsimSavedKey");
        }
        else
        {
            GameConfigs2015.ShowSavedGamesOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }
    public static void SaveMyDataSavedGames()
    {
        // Joins three stats with underscores, and each stat defaults to 1 when absent:
        // bestDistance 250, totalCoins 40 and totalGems 3 give "250_40_3".
        string savedata = PlayerPrefs.GetInt("bestDistance", 1) + "_" + PlayerPrefs.GetInt("totalCoins", 1) + "_" + PlayerPrefs.GetInt("totalGems", 1);

        byte[] bytes = Encoding.UTF8.GetBytes(savedata);
        // The last argument is a readable description of the same three values, kept apart from
        // the byte payload.
        PlayGameServices.saveSnapshot("trainsimSavedKey", true, bytes, PlayerPrefs.GetInt("bestDistance", 1) + " Best Distance, " + PlayerPrefs.GetInt("totalCoins", 1) + " Coins, " + PlayerPrefs.GetInt("totalGems", 1) + " Total Gems");
    }

    #endregion
}
