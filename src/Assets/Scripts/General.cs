/*
 * Runs one round of the game and keeps the lasting score and star totals. Start loads the best
 * score and banked stars from PlayerPrefs and shows the menu panels. GameGo resets the score and
 * hides the panels, and ScorePlus and StarCollect count during play. GameStop saves a new best,
 * drains collected stars into the bank, brings the menus back and resets colors and controller
 * indices. scorePlusLock, cleared by BoomMake, allows at most one point per BoomMake call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class General : MonoBehaviour {

    public ScoreBestUI ScoreBestUI;
    public StarsUI StarsUI;
    public Ball Ball;

    public bool play;
    public bool scorePlusLock;

    public Text scoreUIText;
    public Text scoreBestUIText;
    public Text StarsUIText;

    public int score;
    public int scoreBest;
    public int starsGet;
    public int starsBank;

    public LeaderboardUI LeaderboardUI;
    public SoundUI SoundUI;
    public AchievementUI AchievementUI;
    public ShopUI ShopUI;
    public MoveUI MoveUI;
    public RateUI RateUI;
    public MainCamera MainCamera;
    public ScoreUI ScoreUI;

    public AudioSource scorePlusAS;
    public AudioSource starCollectAS;
    public AudioSource gameStopAS;

    public LinksController LinksController;
    public BredsController BredsController;

    public AdMob AdMob;
    public GPG GPG;
    
    void Awake () {

        // Turns off 2D physics contacts among objects on layers 8 and 9, both within each layer
        // and between the two.
        Physics2D.IgnoreLayerCollision (8, 8, true);
        Physics2D.IgnoreLayerCollision (8, 9, true);
        Physics2D.IgnoreLayerCollision (9, 9, true);
    }

    void Start () {

        // score best
        scoreBest = PlayerPrefs.GetInt ("scoreBest");
        scoreBestUIText.text = "Score Best " + scoreBest;

        // stars bank
        starsBank = PlayerPrefs.GetInt ("starsBank");
        StarsUIText.text = "Stars " + starsBank;

        play = false;

        scoreUIText.text = "Score " + score;

        // A new best is saved only if score starts above the loaded value; with score at its
        // default of 0 nothing changes.
        if (score > scoreBest) {
            scoreBest = score;
            scoreBestUIText.text = "Score Best " + scoreBest;
            PlayerPrefs.SetInt ("scoreBest", scoreBest);
        }
        // If starsGet is 0 this only writes starsBank back; any leftover stars start the timed
        // transfer.
        StarsGetTooStarsBank ();
        ShowAll ();

        // Preloads an interstitial ad only for players whose saved best is at least 30.
        if (scoreBest >= 30) {
            AdMob.InterstitialRequest ();
        }
    }

    public void ScorePlus () {

        // Only one point can be scored until BoomMake clears the lock, so repeated calls in
        // between add nothing.
        if (!scorePlusLock) {

            score++;
            scoreUIText.text = string.Empty + score;
            scorePlusLock = true;

            scorePlusAS.Play ();

            // Every tenth point flips the controller index and recolors the camera, ball and score
            // text. Starting from 1, as GameStop leaves it, 1 becomes -1+1 = 0 at score 10, and 0
            // becomes 1 at score 20.
            if (score % 10 == 0) {

                LinksController.i *= -1;
                LinksController.i++;

                BredsController.i = LinksController.i;

                MainCamera.ColorChange ();
                Ball.ColorChange ();
                ScoreUI.ColorChange ();
            }
        }
    }

    public void StarCollect (int howMany) {

        starsGet += howMany;
        starCollectAS.Play ();
    }

    /// <summary>
    /// Moves one star from starsGet to starsBank per call and reschedules itself every 0.15 s. With
    /// 4 stars collected, the bank ticks up at 0, 0.15, 0.3 and 0.45 s, and it is saved on the call
    /// at 0.6 s when starsGet reaches 0.
    /// </summary>
    void StarsGetTooStarsBank () {

        if (starsGet != 0) {

            starsGet--;
            starsBank++;
            StarsUIText.text = "Stars " + starsBank;
            Invoke ("StarsGetTooStarsBank", 0.15f);

        } else {

            PlayerPrefs.SetInt ("starsBank", starsBank);
        }
    }

    public void BoomMake () {

        Ball.boardTouch = 0;
        scorePlusLock = false;
    }

    void ShowAll () {

        ScoreBestUI.Show ();
        StarsUI.Show ();
        LeaderboardUI.Show ();
        SoundUI.Show ();
        AchievementUI.Show ();
        ShopUI.Show ();
        MoveUI.Show ();
        RateUI.Show ();
    }

    void HideAll () {

        ScoreBestUI.Hide ();
        StarsUI.Hide ();
        LeaderboardUI.Hide ();
        SoundUI.Hide ();
        AchievementUI.Hide ();
        ShopUI.Hide ();
        MoveUI.Hide ();
        RateUI.Hide ();
    }

    public void GameGo () {

        // Ignored while a round is running, so repeated taps don't reset the score mid-round.
        if (!play) {
            
            score = 0;
            scoreUIText.text = string.Empty + score;
            play = true;

            HideAll ();
        }
    }

    public void GameStop () {

        play = false;
        scoreUIText.text = "Score " + score;

        // Only a new best is saved and reported. It also spins the rate button, but only once the
        // best reaches 30.
        if (score > scoreBest) {

            scoreBest = score;
            scoreBestUIText.text = "Score Best " + scoreBest;
            PlayerPrefs.SetInt ("scoreBest", scoreBest);

            // report score
            GPG.ScoreReport ();
            // rate
            if (scoreBest >= 30) {
                RateUI.RateUIRotate (scoreBest);
            }
        }
        StarsGetTooStarsBank ();
        ShowAll ();

        gameStopAS.Play ();
        MainCamera.ColorChange ();
        Ball.ColorChange ();
        ScoreUI.ColorChange ();

        // Puts both indices back to 1 so the tenth-point alternation in ScorePlus starts over from
        // the same value.
        LinksController.i = 1;
        BredsController.i = 1;

        GPG.AchievementCheck ();

        // Shows an ad after rounds of 20 points or more. It then requests a new one after rounds
        // of 15 or more when none is loaded.
        if (score >= 20) {
            AdMob.InterstitialShow ();
        }
        if (score >= 15 && !AdMob.interstitial.IsLoaded ()) {
            AdMob.InterstitialRequest ();
        }
    }

    void Update () {

        // Escape ends the current round through the ball while playing, and quits the app from the
        // menu.
        if (Input.GetKeyDown (KeyCode.Escape)) {

            if (play) {
                Ball.BallLost ();

            } else {
                Application.Quit ();
            }
        }
    }
}
