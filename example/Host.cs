// The example host: plays Unity's part for BoomTap. It builds the table (scene 0) and the shop (scene 1)
// in code, wiring each script's fields as the scene files would, runs the stand-in's player loop
// at 60 frames a second, and feeds it touches, contacts and button clicks from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Every frame advances the clock by this fixed step, and wait turns seconds into frames with
    /// it: wait 0.5 gives 0.5 / (1/60) = 30 frames.
    /// </summary>
    const float FrameSeconds = 1f / 60;
    /// <summary>
    /// Menu buttons get this as their differenceX or differenceY: positive for leaderboard,
    /// achievements and move, negative for sound and shop.
    /// </summary>
    const float Slide = 300;
    /// <summary>
    /// Set by NewScene when a builder runs; Command uses it to choose which commands are allowed,
    /// and Status uses it to choose what ends the line.
    /// </summary>
    static int scene;
    /// <summary>
    /// Set only when the table is built; Command and Status read general and ball only while scene
    /// is 0.
    /// </summary>
    public static General general;
    public static Ball ball;
    /// <summary>
    /// These are the objects given as the other side of a hit collision, and they carry the tags
    /// "wall" and "board".
    /// </summary>
    static GameObject wall, board;
    /// <summary>
    /// Passed as the collider in the in and out trigger messages; its tag is "boomUIColl".
    /// </summary>
    static Collider2D boomUIColl;
    /// <summary>
    /// Maps click names to a button's image and the action a click runs; Table fills it, and each
    /// rebuild of the table replaces the entries under the same names.
    /// </summary>
    static readonly Dictionary<string, (Image image, Action tap)> buttons = new Dictionary<string, (Image, Action)>();

    // a new start: every object gone, the table loaded and its first frame run
    public static string Start()
    {
        PlayerLoop.Clear();
        // Registered before the load so that scene indexes 0 and 1 build the table and the shop,
        // for this load and for any later LoadScene call.
        SceneManager.builders[0] = Table;
        SceneManager.builders[1] = Shop;
        SceneManager.LoadScene(0);
        // One frame runs before the first status, so the first line already shows what the scripts
        // set up in that frame.
        PlayerLoop.Frame(FrameSeconds);
        return Status();
    }

    // runs one command, then one frame (or the frames of a wait), and returns the status line
    public static string Command(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless; a blank line gives no words,
        // FirstOrDefault yields null, and the default case reports it as unknown.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "0.5" parse the same on any locale; a missing word throws
        // IndexOutOfRangeException and a malformed number throws FormatException, and both are
        // caught below.
        float Number(int k) => float.Parse(words[k], CultureInfo.InvariantCulture);
        // Taken before the command runs, so the allowed commands depend on the scene the command
        // started in.
        bool table = scene == 0;
        int frames = 1;
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait":
                    // Rounded to whole frames, with at least one: wait 0 and wait 0.005 both run 1
                    // frame, and wait 2 runs 120.
                    frames = Math.Max(1, (int)Math.Round(Number(1) / FrameSeconds));
                    break;
                case "tap":
                    // Screen pixels; with the camera's orthographicSize of 6 on the 1280 by 720
                    // screen, tap 640 360 lands at world (0, 0) and tap 0 0 at about (-10.67, -6).
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    Input.mouseButtonDown = true;
                    break;
                case "esc":
                    Input.keyDown = KeyCode.Escape;
                    break;
                case "ball" when table:
                    // Moves the ball only; its velocity is left as it was.
                    ball.ballTran.position = new Vector3(Number(1), Number(2), 0);
                    break;
                case "in" when table:
                    // The message runs the ball's trigger handler with the boom zone's collider,
                    // as if the ball had entered it; out is the matching exit.
                    ball.gameObject.SendMessage("OnTriggerEnter2D", boomUIColl);
                    break;
                case "out" when table:
                    ball.gameObject.SendMessage("OnTriggerExit2D", boomUIColl);
                    break;
                // The guard reads words[1], so hit with no second word throws inside the try and
                // is reported as unknown; the contact point is the ball's current position.
                case "hit" when table && (words[1] == "wall" || words[1] == "board"):
                    ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(words[1] == "wall" ? wall : board, ball.ballTran.position));
                    break;
                case "star" when table:
                    // The count is truncated: star 2.9 collects 2.
                    general.StarCollect((int)Number(1));
                    break;
                case "click" when table && buttons.ContainsKey(words[1]):
                    // as Unity's event system: a button reacts only while its image is a raycast target
                    if (buttons[words[1]].image.raycastTarget)
                        buttons[words[1]].tap();
                    break;
                // The guard accepts only a skin number that some BuyUI holds; the next line looks
                // that BuyUI up again and taps it.
                case "buy" when !table && Object.FindObjectsOfType<BuyUI>().Any(buyUI => buyUI.skinNumb == (int)Number(1)):
                    Object.FindObjectsOfType<BuyUI>().First(buyUI => buyUI.skinNumb == (int)Number(1)).BuyUITap();
                    break;
                default:
                    // Also reached by commands meant for the other scene, such as ball in the
                    // shop.
                    return "unknown command here: " + line;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            return "unknown command here: " + line;
        }
        // The quit flag is checked before each frame, so after Application.Quit a long wait runs
        // no further frames.
        for (int k = 0; k < frames && !Application.quitRequested; k++)
            PlayerLoop.Frame(FrameSeconds);
        return Status();
    }

    // the scene, each enabled Text by its object's name, the FPS label, then the ball and level or the shop's buttons
    static string Status()
    {
        var parts = new List<string> { "scene " + scene };
        // Texts under a BuyUI are skipped because the shop's buttons are listed at the end; a Text
        // with no parent is kept.
        parts.AddRange(Object.FindObjectsOfType<Text>().Where(text => text.enabled && text.transform.parent?.GetComponent<BuyUI>() == null).Select(text => text.gameObject.name + ": " + text.text));
        // GUI.Label stores its last text here, and the text stays until another label replaces it.
        if (GUI.lastLabel != null)
            parts.Add(GUI.lastLabel);
        if (scene == 0)
            parts.Add($"ball {(Vector2)ball.ballTran.position} v {ball.ballRigi.velocity} {ball.ballSpRen.sprite.name} | level {Math.Abs(general.LinksController.i)}");
        else
            parts.Add("buttons " + string.Join(" ", Object.FindObjectsOfType<BuyUI>().Select(buyUI => buyUI.skinImage.enabled ? buyUI.skinImage.sprite.name : "" + buyUI.price)));
        return string.Join(" | ", parts);
    }

    /// <summary>
    /// The new object gets its tag at once, before the component is added.
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component => new GameObject(name) { tag = tag }.AddComponent<T>();

    static T Ui<T>(string name, Transform parent = null) where T : Component
    {
        var gameObject = new GameObject(name);
        var rect = gameObject.AddComponent<RectTransform>();
        if (parent != null)
            rect.SetParent(parent);
        // A RectTransform is always added first; when T is RectTransform that component is
        // returned, otherwise T is added beside it, so Ui<Text> gives a Text on an object that
        // also has a rect.
        return rect as T ?? gameObject.AddComponent<T>();
    }

    // a menu button: its image on the script's object, its icon a child
    static Image MenuButton(Component ui, out Image icon)
    {
        // The icon is a child named after the button with "Icon" appended, such as soundIcon.
        icon = Ui<Image>(ui.gameObject.name + "Icon", ui.transform);
        return ui.gameObject.AddComponent<Image>();
    }

    /// <summary>
    /// Builds the fading labels for the best score and the stars, with their rect and Text filled
    /// in and a difference of 50.
    /// </summary>
    static T Fading<T>(string name) where T : ScoreBestUI
    {
        var ui = Ui<T>(name);
        ui.rectTran = (RectTransform)ui.transform;
        ui.text = ui.gameObject.AddComponent<Text>();
        ui.difference = 50;
        return ui;
    }

    static Transform[] Pieces(string name, int count, Transform parent, out Rigidbody2D[] bodies)
    {
        bodies = new Rigidbody2D[count];
        for (int k = 0; k < count; k++)
        {
            // Each piece takes its parent's tag, so the links of the wall are tagged "wall" and
            // the breds of the board "board".
            bodies[k] = Add<Rigidbody2D>(name + k, parent.gameObject.tag);
            bodies[k].transform.SetParent(parent);
        }
        // The transforms come back in the same order as the bodies, so index k of both arrays is
        // the same piece.
        return bodies.Select(body => body.transform).ToArray();
    }

    // what both scenes hold: the camera, the flash and the skins
    static (MainCamera, Flash, SkinsList) NewScene(int index)
    {
        // Set before any object is created, so Status and Command see the new scene as soon as a
        // builder runs.
        scene = index;
        var mainCamera = Add<MainCamera>("Main Camera");
        mainCamera.camera = mainCamera.gameObject.AddComponent<Camera>();
        mainCamera.camera.orthographicSize = 6;
        // For a tap with z 0, ScreenToWorldPoint returns this z of -10, which is why
        // ExplosionForce2D sets z back to 0 before measuring distances.
        mainCamera.transform.position = new Vector3(0, 0, -10);
        var flash = Add<Flash>("flash");
        flash.flashSpRen = flash.gameObject.AddComponent<SpriteRenderer>();
        var skinsList = Add<SkinsList>("skinsList");
        // Nine sprites named skin0 to skin8; the shop passes this count to its creator as
        // howManyButtons.
        skinsList.skinSprite = Enumerable.Range(0, 9).Select(k => new Sprite { name = "skin" + k }).ToArray();
        return (mainCamera, flash, skinsList);
    }

    static void Table()
    {
        var (mainCamera, flash, skinsList) = NewScene(0);
        var adMob = Add<AdMob>("AdMob");
        general = Add<General>("General");
        general.MainCamera = mainCamera;
        general.AdMob = adMob;
        general.GPG = Add<GPG>("GPG");
        general.GPG.General = general;
        general.scorePlusAS = Add<AudioSource>("scorePlusAS");
        general.starCollectAS = Add<AudioSource>("starCollectAS");
        general.gameStopAS = Add<AudioSource>("gameStopAS");

        ball = general.Ball = Add<Ball>("ball");
        ball.ballTran = ball.transform;
        ball.ballTran.position = new Vector3(0, 1, 0);
        ball.ballRigi = ball.gameObject.AddComponent<Rigidbody2D>();
        ball.ballTrail = ball.gameObject.AddComponent<TrailRenderer>();
        ball.ballTrail.time = 0.5f;
        ball.ballSpRen = ball.gameObject.AddComponent<SpriteRenderer>();
        ball.ballLostPar = ball.gameObject.AddComponent<ParticleSystem>();
        ball.ballTouchPar = Add<ParticleSystem>("ballTouchPar");
        ball.ballTouchParTran = ball.ballTouchPar.transform;
        ball.Flash = flash;
        ball.General = general;
        ball.MainCamera = mainCamera;
        // BallSkin is given the ball's own SpriteRenderer, the one whose sprite name Status
        // prints.
        var ballSkin = ball.gameObject.AddComponent<BallSkin>();
        ballSkin.ballSkinSpRen = ball.ballSpRen;
        ballSkin.SkinsList = skinsList;

        var boom = ball.ExplosionForce2D = Add<ExplosionForce2D>("boom");
        boom.General = general;
        boom.camera = mainCamera.camera;
        boom.ballRigi = ball.ballRigi;
        // With force 10 and radius 8, a tap 4 units from a ball inside the boom zone zeroes its
        // velocity and adds an impulse of 10 × (1 − 4/8) = 5 away from the tap; at 8 units or more
        // the ball is not pushed.
        boom.force = 10;
        boom.radius = 8;
        boom.BoomUIEffect = Ui<BoomUIEffect>("boomUIEffect");
        boom.BoomUIEffect.boomUIEffRect = (RectTransform)boom.BoomUIEffect.transform;
        boom.BoomUIEffect.boomUIEffImage = boom.BoomUIEffect.gameObject.AddComponent<Image>();
        // The effect's image starts hidden.
        boom.BoomUIEffect.boomUIEffImage.enabled = false;

        general.ScoreUI = Add<ScoreUI>("ScoreUI");
        general.ScoreUI.MainCamera = mainCamera;
        general.ScoreUI.scoreUIText = general.scoreUIText = Ui<Text>("score");
        general.ScoreBestUI = Fading<ScoreBestUI>("best");
        general.scoreBestUIText = general.ScoreBestUI.text;
        general.StarsUI = Fading<StarsUI>("stars");
        general.StarsUIText = general.StarsUI.text;

        var leaderboardUI = general.LeaderboardUI = Ui<LeaderboardUI>("leaderboard");
        leaderboardUI.MainCamera = mainCamera;
        leaderboardUI.leaderboardUIRect = (RectTransform)leaderboardUI.transform;
        leaderboardUI.leaderboardUIImage = MenuButton(leaderboardUI, out leaderboardUI.iconImage);
        leaderboardUI.differenceX = Slide;
        var achievementUI = general.AchievementUI = Ui<AchievementUI>("achievements");
        achievementUI.MainCamera = mainCamera;
        achievementUI.achievementUIRect = (RectTransform)achievementUI.transform;
        achievementUI.achievementUIImage = MenuButton(achievementUI, out achievementUI.iconImage);
        achievementUI.differenceX = Slide;
        var soundUI = general.SoundUI = Ui<SoundUI>("sound");
        soundUI.MainCamera = mainCamera;
        soundUI.soundUIRect = (RectTransform)soundUI.transform;
        soundUI.soundUIImage = MenuButton(soundUI, out soundUI.iconImage);
        soundUI.soundOnSpite = new Sprite { name = "soundOn" };
        soundUI.soundOffSprite = new Sprite { name = "soundOff" };
        soundUI.differenceX = -Slide;
        var shopUI = general.ShopUI = Ui<ShopUI>("shop");
        shopUI.Flash = flash;
        shopUI.MainCamera = mainCamera;
        shopUI.shopUIRect = (RectTransform)shopUI.transform;
        shopUI.shopUIImage = MenuButton(shopUI, out shopUI.iconImage);
        shopUI.differenceX = -Slide;
        general.MoveUI = Ui<MoveUI>("move");
        general.MoveUI.moveUIRect = (RectTransform)general.MoveUI.transform;
        general.MoveUI.differenceY = Slide;
        var rateUI = general.RateUI = Ui<RateUI>("rate");
        rateUI.MainCamera = mainCamera;
        rateUI.rateUIImage = rateUI.gameObject.AddComponent<Image>();
        rateUI.gameObject.AddComponent<Rigidbody2D>();
        // The pause script gets no image field; its only image is the one added as its button
        // below.
        var pauseUI = Ui<PauseUI>("pause");

        var links = general.LinksController = Add<LinksController>("links");
        // Both controllers start with i at 1, which Status shows as level 1.
        links.i = 1;
        links.wallTran = Add<Transform>("wall", "wall");
        // Seven links under the wall, named link0 to link6.
        links.linkTran = Pieces("link", 7, links.wallTran, out links.linkRigi);
        var breds = general.BredsController = Add<BredsController>("breds");
        breds.i = 1;
        breds.boardTran = Add<Transform>("board", "board");
        // Eleven breds under the board, named bred0 to bred10.
        breds.bredTran = Pieces("bred", 11, breds.boardTran, out breds.bredRigi);
        // Kept for hit commands, which pass one of them as the collision's other object.
        wall = links.wallTran.gameObject;
        board = breds.boardTran.gameObject;
        boomUIColl = Add<Collider2D>("boomUIColl", "boomUIColl");

        var gav3 = Add<GAV3Controller>("GAv3");
        gav3.GoogleAnalyticsV3 = gav3.gameObject.AddComponent<GoogleAnalyticsV3>();
        Add<ButtonAS>("buttonAS").gameObject.AddComponent<AudioSource>();
        Add<FPSDisplay>("FPS");

        // Leaderboard and achievements call GPG directly, but like the other buttons they respond
        // only while their own menu image is a raycast target.
        buttons["shop"] = (shopUI.shopUIImage, shopUI.ShopUITap);
        buttons["sound"] = (soundUI.soundUIImage, soundUI.SoundUIButtonTap);
        buttons["rate"] = (rateUI.rateUIImage, rateUI.RateUITap);
        buttons["pause"] = (pauseUI.gameObject.AddComponent<Image>(), pauseUI.PauseUITap);
        buttons["leaderboard"] = (leaderboardUI.leaderboardUIImage, general.GPG.LeaderboardShow);
        buttons["achievements"] = (achievementUI.achievementUIImage, general.GPG.AchievementShow);
    }

    static void Shop()
    {
        var (mainCamera, flash, skinsList) = NewScene(1);
        // Named "stars", so Status shows its label as stars: Stars N.
        var starsBank = Ui<StarsBank>("stars");
        starsBank.starsBankText = starsBank.gameObject.AddComponent<Text>();

        var creator = Add<BuyUICreator>("buyUICreator");
        creator.contentTran = Ui<RectTransform>("content");
        creator.instantiatePlaceRect = Ui<RectTransform>("instantiatePlace");
        // One template BuyUI under content is handed to the creator as buyUIZero; its price Text
        // is a child of a BuyUI and so is left out of the status texts.
        var buyUI = Ui<BuyUI>("buyUI", creator.contentTran);
        creator.buyUIZero = buyUI.gameObject;
        creator.buyUIZeroRect = (RectTransform)buyUI.transform;
        // Nine, one per skin sprite.
        creator.howManyButtons = skinsList.skinSprite.Length;
        buyUI.buyAS = Add<AudioSource>("buyAS");
        buyUI.wrongAS = Add<AudioSource>("wrongAS");
        buyUI.Flash = flash;
        buyUI.StarsBank = starsBank;
        buyUI.MainCamera = mainCamera;
        buyUI.SkinsList = skinsList;
        buyUI.BuyUICreator = creator;
        buyUI.skinImage = Ui<Image>("skin", buyUI.transform);
        buyUI.priceText = Ui<Text>("price", buyUI.transform);
    }
}
