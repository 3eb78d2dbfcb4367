/*
 * Connects to Google Play Games. Start fills in the achievement and leaderboard IDs and schedules
 * activation and sign-in 0.2 seconds later. The other methods report General.scoreBest to the
 * leaderboard, unlock ten score-threshold achievements and open the platform's leaderboard and
 * achievement screens. Score and achievement reports are sent only while the local user is
 * authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GPG : MonoBehaviour {

    public General General;

    string leaderboard;
    string[] achievement;

    /// <summary>
    /// Set after the first ActivateGPG call, so later calls neither activate nor authenticate
    /// again.
    /// </summary>
    bool activateGPGlock = false;
    /// <summary>
    /// Passes the achievement index from AchievementCheck to AchievementGet, so AchievementGet must
    /// run right after i is set.
    /// </summary>
    int i;

	// Use this for initialization
	void Start () {
        achievement = new string[10];
        achievement[0] = "YOUR_ACHIEVEMENT_ID_0";
        achievement[1] = "YOUR_ACHIEVEMENT_ID_1";
        achievement[2] = "YOUR_ACHIEVEMENT_ID_2";
        achievement[3] = "YOUR_ACHIEVEMENT_ID_3";
        achievement[4] = "YOUR_ACHIEVEMENT_ID_4";
        achievement[5] = "YOUR_ACHIEVEMENT_ID_5";
        achievement[6] = "YOUR_ACHIEVEMENT_ID_6";
        achievement[7] = "YOUR_ACHIEVEMENT_ID_7";
        achievement[8] = "YOUR_ACHIEVEMENT_ID_8";
        achievement[9] = "YOUR_ACHIEVEMENT_ID_9";
        leaderboard = "YOUR_LEADERBOARD_ID";
        // Activation and sign-in happen after a short delay; the authenticate callback only logs
        // the result.
        Invoke("ActivateGPG", 0.2F);
	}

    void ActivateGPG()
    {
        if (!activateGPGlock)
        {
            PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
        activateGPGlock = true;
    }

    public void LeaderboardShow()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);

        // Best score is submitted only for a signed-in user; on success the leaderboard screen is
        // opened again.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(General.scoreBest, leaderboard, (bool success) =>
            {
                if (success)
                {
                    ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                }
                else
                {

                }
            });
        }
    }

    public void ScoreReport()
    {
        if ( Social.localUser.authenticated)
        {
            Social.ReportScore(General.scoreBest, leaderboard, (bool success) =>
            {
                if (success)
                {                    
                }
            });
        }
    }

    public void AchievementShow()
    {
        Social.ShowAchievementsUI();
    }

    public void AchievementCheck()
    {
        // Thresholds add up: every 10 points of best score reaches one more index. For example,
        // scoreBest 35 reports indices 0, 1 and 2, and each call reports all reached ones again.
        if( General.scoreBest >= 10 )
        {
            i = 0;
            AchievementGet();
        }
        if (General.scoreBest >= 20)
        {
            i = 1;
            AchievementGet();
        }
        if (General.scoreBest >= 30)
        {
            i = 2;
            AchievementGet();
        }
        if (General.scoreBest >= 40)
        {
            i = 3;
            AchievementGet();
        }
        if (General.scoreBest >= 50)
        {
            i = 4;
            AchievementGet();
        }
        if (General.scoreBest >= 60)
        {
            i = 5;
            AchievementGet();
        }
        if (General.scoreBest >= 70)
        {
            i = 6;
            AchievementGet();
        }
        if (General.scoreBest >= 80)
        {
            i = 7;
            AchievementGet();
        }
        if (General.scoreBest >= 90)
        {
            i = 8;
            AchievementGet();
        }
        if (General.scoreBest >= 100)
        {
            i = 9;
            AchievementGet();
        }
    }

    void AchievementGet()
    {
        if (Social.localUser.authenticated)
        {
            // In Unity's Social API, progress 100 marks an achievement fully unlocked; the
            // callback only writes a log line.
            Social.ReportProgress(achievement[i], 100, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");

                }
                else
                {
                    Debug.Log("Login failed for some reason");

                }
            });
        }
    }
	
	// Update is called once per frame
	void Update () {

    }
}
