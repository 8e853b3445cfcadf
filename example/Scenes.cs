// The two scenes that the scripts load, "Menu 2.0" and "Gameplay", built in code: just the objects that their
// scripts find, are wired to or need, with the public fields set as the inspector would. No art: clips are blank.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code; both static lists are cleared by each builder, so they describe only
/// the scene built last.
/// </summary>
public static class Scenes
{
    // The objects whose showing the screen reports: panels, models and balls
    public static readonly List<GameObject> panels = new List<GameObject>();
    // What else the scene shows, a line each
    public static readonly List<Func<string>> lines = new List<Func<string>>();

    // As many balls as MenuScene's ballCost prices
    private const int ballCount = 9;

    /// <summary>
    /// Keys are the menu container's anchored position, rounded to whole units and written as "x
    /// y". A container resting at (-1300.2, 0.4) reads "-1300 0", the leaderboard; any position not
    /// listed has no page.
    /// </summary>
    private static readonly Dictionary<string, string> pages = new Dictionary<string, string>
    {
        ["0 0"] = "main", ["-1300 0"] = "leaderboard", ["1300 0"] = "settings",
        ["0 -1920"] = "shop", ["-1300 -1920"] = "ball shop", ["1300 -1920"] = "cloth shop"
    };

    public static void Menu()
    {
        // The lists are static and outlive a scene load, so clearing them first drops the previous
        // scene's objects and lines from the report.
        panels.Clear();
        lines.Clear();
        Make("SaveManager").AddComponent<SaveManager>();
        FBManager facebook = Make("FBManager").AddComponent<FBManager>();
        Make("AudioManager").AddComponent<AudioManager>().sounds = new[] { Sound("MainSound", 0.4f, true) };
        Make("AudioManagerSFX").AddComponent<AudioManagerSFX>().sounds = new[] { Sound("Bounce", 1, false), Sound("Coin", 1, false) };

        GameObject canvas = Make("Canvas");
        canvas.AddComponent<CanvasGroup>();
        MenuScene menu = canvas.AddComponent<MenuScene>();
        // The container is made with ui true so that it has a RectTransform and the cast holds;
        // the first report line reads its anchoredPosition3D.
        menu.menuContainer = (RectTransform)Make("MenuContainer", canvas.transform, true).transform;
        Transform container = menu.menuContainer;
        menu.coinsText = Label("Coins", container);
        menu.highscore = Label("Highscore", container);
        menu.ballBuySetText = Label("BuySet", container);
        // The leaderboard text sits inside the menu container but is wired to the FBManager built
        // above.
        facebook.leaderboard = Label("Leaderboard", container);
        // Warm, DeletePanel and AboutUs start hidden, while the ad ButtonBlock and both cloth shop
        // panels below start shown.
        menu.Warm = Panel("Warm", false, container);
        menu.deleteButton = Panel("DeletePanel", false, container);
        menu.aboutUs = Panel("AboutUs", false, container);
        menu.ballPanel = Make("BallPanel", container).transform;
        // Each ball has Icon as child 0 and Lock as child 1; the balls report line reads child 1's
        // Image, so this order must stay.
        for (int i = 0; i < ballCount; i++)
        {
            GameObject ball = Make("Ball" + i, menu.ballPanel, true);
            ball.AddComponent<Button>();
            Make("Icon", ball.transform);
            Make("Lock", ball.transform).AddComponent<Image>();
        }
        // Each switch gets images MusicOn and MusicOff (or SFXOn and SFXOff), and each image holds
        // a Text named Music or SFX whose text is On or Off.
        Switch("AudioButton", "Music", container);
        Switch("SFXButton", "SFX", container);

        UnityAds ads = Make("AdManager").AddComponent<UnityAds>();
        ads.buttonBlock = Panel("ButtonBlock", true, container);
        ads.menuScene = menu;
        // The cloth shop's two panels are children of the shop object itself rather than of the
        // container.
        Cloth_Selector cloth = Make("ClothShop", container).AddComponent<Cloth_Selector>();
        cloth.Warm = Panel("ClothWarm", true, cloth.transform);
        cloth.buyPanel = Panel("BuyPanel", true, cloth.transform);

        lines.Add(() =>
        {
            Vector3 at = menu.menuContainer.anchoredPosition3D;
            // Rounding both coordinates lets small float error still match a page: (1299.6, 0.3)
            // gives "1300 0", which is settings. Any other position, such as one partway through a
            // slide, reads "sliding".
            return pages.TryGetValue((int)Math.Round(at.x) + " " + (int)Math.Round(at.y), out string page) ? "page: " + page : "sliding";
        });
        // Lists every ball by name, adding locked while its Lock image has alpha above 0 and
        // (chosen) while it is scaled above 1 on x. For example, Ball1 at scale 1.2 with a clear
        // lock reads "Ball1 (chosen)".
        lines.Add(() => "balls: " + string.Join(", ", menu.ballPanel.Cast<Transform>().Select(ball => ball.gameObject.name
            + (ball.GetChild(1).GetComponent<Image>().color.a > 0 ? " locked" : "") + (ball.localScale.x > 1 ? " (chosen)" : ""))));
    }

    /// <summary>
    /// When Tut is not 0 this reads SaveManager.Instance, which this method does not create, so a
    /// SaveManager must already exist by then.
    /// </summary>
    public static void Gameplay()
    {
        panels.Clear();
        lines.Clear();
        GameObject fade = Make("Fade");
        fade.AddComponent<CanvasGroup>();
        fade.AddComponent<MenuFading>();
        // Score and CoinsText start at "0"; Max starts empty.
        Text score = Label("Score", null, "0");
        Text max = Label("Max");
        Text coins = Label("CoinsText", null, "0");
        Make("CoinCounter").AddComponent<Animator>();
        // Record is both a report panel and a Text, so the score scripts can show it and write
        // into it.
        GameObject record = Panel("Record");
        Text recordText = record.AddComponent<Text>();
        GameObject gameOverMenu = Panel("GameOverMenu");
        Text total = Label("Total", gameOverMenu.transform);
        GameObject reloadPanel = Panel("ReloadPanel");
        // The bar starts disabled so that its countdown does not begin when the scene loads.
        ReloadBar reloadBar = reloadPanel.AddComponent<ReloadBar>();
        reloadBar.enabled = false;
        reloadBar.bar = Make("Bar", reloadPanel.transform).AddComponent<Image>();

        // GameController and BallSelector both get the parent that holds all nine balls, not a
        // single ball.
        Transform balls = Make("Ball").transform;
        balls.gameObject.AddComponent<BallSelector>();
        for (int i = 0; i < ballCount; i++)
        {
            // Every ball starts at (0, 2) frozen in place and gets its own Score wired to the same
            // shared labels and record panel.
            GameObject ball = Body("Ball" + i, 0, 2, balls);
            ball.tag = "Ball";
            ball.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            Score scoring = ball.AddComponent<Score>();
            scoring.countText = score;
            scoring.Leader = max;
            scoring.recordText = recordText;
            scoring.actualScore = score.gameObject;
            scoring.actualHighscore = max.gameObject;
            scoring.record = record;
            panels.Add(ball);
        }
        // The ball in play: the first during the tutorial, else the active one, as GameController takes it
        GameObject played = balls.GetChild(PlayerPrefs.GetInt("Tut") == 0 ? 0 : SaveManager.Instance.state.activeBall).gameObject;

        GameController controller = Make("GameController").AddComponent<GameController>();
        controller.ballTransform = balls;
        controller.gameOverMenu = gameOverMenu;
        controller.pressToStart = Panel("PressToStart");
        controller.firstTut = Panel("FirstTut");
        controller.secTut = Panel("SecondTut");
        controller.thumbRight = Panel("ThumbRight");
        controller.thumbLeft = Panel("ThumbLeft");
        // NightBack is the only controller panel built shown.
        controller.nightBack = Panel("NightBack", true);
        controller.bodyUp = Make("BodyUp");
        controller.bodyUp.AddComponent<HingeJoint2D>();
        controller.bodyUp.AddComponent<hingeScript>();
        controller.animRight = Make("LegRight").AddComponent<Animator>();
        controller.animLeft = Make("LegLeft").AddComponent<Animator>();
        // Shorts and Shirt are selector parents with two model children each, and the controller
        // animates the parent.
        controller.animShorts = Models<Short_Select>("Shorts", "Short").AddComponent<Animator>();
        controller.handRight = Make("HandRight").AddComponent<Animator>();
        controller.handLeft = Make("HandLeft").AddComponent<Animator>();
        controller.cameraMove = Make("Camera").AddComponent<Animator>();
        controller.body = Models<Body_Select>("Shirt", "Shirt").AddComponent<Animator>();
        // The head and shoe selectors are built but not wired to the controller.
        Models<Head_Select>("Head", "Head");
        Models<Foot_Select>("Shoes", "Shoe");
        controller.DustSprite = Make("Dust").AddComponent<Animator>();
        // FullBody starts kinematic; the report line below says "body: limp" once it stops being
        // kinematic.
        GameObject fullBody = Body("FullBody", 0, 0);
        controller.fullBody = fullBody.AddComponent<Animator>();
        fullBody.GetComponent<Rigidbody2D>().isKinematic = true;
        fullBody.AddComponent<Dismount>();
        lines.Add(() => fullBody.GetComponent<Rigidbody2D>().isKinematic ? "" : "body: limp");
        // Both feet and the perfect zone are aimed at the ball picked above, so picking a
        // different ball after this point would leave them aimed at the old one.
        foreach (string foot in new[] { "FootRight", "FootLeft" })
        {
            GameObject kicker = Make(foot);
            kicker.tag = "Foots";
            kicker.AddComponent<fuerzaBola>().ball = played;
        }
        Make("PerfectZone").AddComponent<perfectTouch>().ball = played;

        // The scenery starts at Background x -3.5 (with a 2 by 1 box collider), Tree at x -2.5 and
        // Cloud at (-2, 4.5); each piece has a scroll script and a repeat script.
        GameObject background = Body("Background", -3.5f, 0);
        background.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        background.AddComponent<ScrollingBackground>();
        background.AddComponent<RepeatBackground>();
        GameObject tree = Body("Tree", -2.5f, 0);
        tree.AddComponent<ScrollTree>();
        tree.AddComponent<RepeatTree>();
        GameObject cloud = Body("Cloud", -2, 4.5f);
        cloud.AddComponent<ScrollClouds>();
        cloud.AddComponent<RepeatClouds>();
        // The coin starts at (1, 2) and shares Background's scroll script; RepeatCoins is its
        // repeat script.
        controller.coin = Body("Coin", 1, 2);
        controller.coin.AddComponent<SpriteRenderer>();
        controller.coin.AddComponent<CoinsPoints>();
        controller.coin.AddComponent<RepeatCoins>();
        controller.coin.AddComponent<ScrollingBackground>();

        GameOver ground = Make("Ground").AddComponent<GameOver>();
        ground.ball = played;
        ground.gameOverMenu = gameOverMenu;
        ground.reloadPanel = reloadPanel;
        ground.reloadScript = reloadBar;
        Make("AdManager").AddComponent<UnityAdsGameplay>().reloadPanel = reloadPanel;
        DataManager data = Make("DataManager").AddComponent<DataManager>();
        // DataManager gets its own DeletePanel and AboutUs, separate from the menu's, along with
        // the Max, CoinsText and Total labels.
        data.deleteButton = Panel("DeletePanel");
        data.aboutUs = Panel("AboutUs");
        data.Leader = max;
        data.Coins = coins;
        data.TotalCoins = total;
    }

    /// <summary>
    /// A null parent leaves the object at the root, and ui true adds a RectTransform when the
    /// object is created.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null, bool ui = false)
    {
        GameObject made = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        made.transform.parent = parent;
        return made;
    }

    /// <summary>
    /// Panels are hidden unless asked otherwise, and every one is added to the report list.
    /// </summary>
    private static GameObject Panel(string name, bool active = false, Transform parent = null)
    {
        GameObject panel = Make(name, parent);
        panel.SetActive(active);
        panels.Add(panel);
        return panel;
    }

    private static Text Label(string name, Transform parent = null, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The position is set after parenting, so it is a world position, not a local one.
    /// </summary>
    private static GameObject Body(string name, float x, float y, Transform parent = null)
    {
        GameObject body = Make(name, parent);
        body.transform.position = new Vector3(x, y, 0);
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    // A parent whose selector shows one of two models
    private static GameObject Models<T>(string name, string model) where T : Component, new()
    {
        GameObject parent = Make(name);
        parent.AddComponent<T>();
        panels.Add(Make(model + 0, parent.transform));
        panels.Add(Make(model + 1, parent.transform));
        return parent;
    }

    // A sound switch: child 0 shows it on, child 1 off, each an image with its text
    private static void Switch(string name, string label, Transform parent)
    {
        Transform button = Make(name, parent).transform;
        // The array order makes On child 0 and Off child 1, as the comment above describes.
        foreach (string state in new[] { "On", "Off" })
        {
            GameObject image = Make(label + state, button);
            image.AddComponent<Image>();
            Label(label, image.transform, state);
        }
    }

    private static Sound Sound(string name, float volume, bool loop)
    {
        // Each clip is blank but named after its sound, so a played sound can be reported by name;
        // pitch stays at 1.
        return new Sound { name = name, clip = new AudioClip { name = name }, volume = volume, loop = loop };
    }
}
