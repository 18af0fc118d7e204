/*
 * Builds every scene in code and registers each builder with Host under a scene index and name.
 * Each builder first calls Common, which adds the camera, EventSystem and Buttons, and then
 * creates its own objects and fills the fields the game's components read. Make creates and
 * parents the objects, and gives UI components a RectTransform. Set fills private inspector fields
 * by reflection. Components reach each other through the static Instance fields that their Awake
 * sets as they are added.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The scenes as the editor's scene files would hold them, built in code with the game's own
/// components and their inspector fields. Art is blank.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Same value as TilesManager's default rowHeight of 2, so rows that TilesManager stacks 2
    /// units apart just touch.
    /// </summary>
    public const float RowHeight = 2f;
    /// <summary>
    /// Each row is two slots of this width side by side, 5.625 units in all, centred on x 0.
    /// </summary>
    public const float SlotWidth = 2.8125f;
    /// <summary>
    /// The order must follow Navigation.LEVEL from FORTUNEWHEEL on: FORTUNEWHEEL + i gives indices
    /// 2 to 6, so "More" at i = 2 lands on 4, MORE.
    /// </summary>
    static readonly string[] pages = { "FortuneWheel", "Language", "More", "Purchase", "Stat" };

    /// <summary>
    /// Registers the scenes, and writes each swipe SwipeGesture raises to the log.
    /// </summary>
    public static void Register()
    {
        SwipeGesture.OnSwipe += (direction, rotation, playerRotation) => Debug.Log("swipe " + direction);
        // HOME is 0, the index Session.Start loads first.
        Host.AddScene((int)Navigation.LEVEL.HOME, "Menu", Menu);
        Host.AddScene((int)Navigation.LEVEL.GAMEPLAY, "GamePlay", GamePlay);
        for (int i = 0; i < pages.Length; i++)
        {
            // The loop variable i is shared by all iterations, so each lambda captures this
            // per-iteration copy instead; capturing i would leave every page reading i after the
            // loop ends, which is 5, past the array.
            string name = pages[i];
            Host.AddScene((int)Navigation.LEVEL.FORTUNEWHEEL + i, name, () => Page(name));
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool ui = false)
    {
        // UI objects need a RectTransform, because the code below casts their transform to
        // RectTransform to set anchoredPosition.
        GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // worldPositionStays false keeps the new object at local zero under its parent, rather
        // than keeping its world position.
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        // Only types in UnityEngine.UI, such as Image, Text and RawImage, get a RectTransform.
        // EventSystem is in UnityEngine.EventSystems, so it gets a plain Transform.
        return Make(name, parent, typeof(T).Namespace == "UnityEngine.UI").AddComponent<T>();
    }

    /// <summary>
    /// An object kept out of the scene, that Instantiate copies active.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject go = Make(name);
        Host.MakePrefab(go);
        return go;
    }

    /// <summary>
    /// Sets a private [SerializeField] field, as the inspector does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // GetField with these flags finds only non-public instance fields declared on the runtime
        // type. A wrong name returns null, so SetValue then throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    static AudioClip Clip(string name)
    {
        // The clip carries only a name, enough for the sound fields to be non-null.
        return new AudioClip { name = name };
    }

    /// <summary>
    /// The services kept across scenes, made once; then the camera, EventSystem and Buttons that
    /// every scene has.
    /// </summary>
    static Camera Common()
    {
        // Navigation's Awake sets Instance as soon as AddComponent adds it, so this block runs
        // only for the first scene built. DontDestroyOnLoad keeps the services for every later
        // scene.
        if (Navigation.Instance == null)
        {
            GameObject services = Make("Services");
            Object.DontDestroyOnLoad(services);
            services.AddComponent<Navigation>();
            services.AddComponent<Stat>();
            services.AddComponent<AdExpert>();
            SoundManager sound = services.AddComponent<SoundManager>();
            // The same AudioSource plays the music and, through PlaySound, the one-shot button
            // sounds, so muting it silences both.
            sound.bgSound = services.AddComponent<AudioSource>();
            sound.bgSound.clip = Clip("background");
            sound.button = new[] { Clip("tap"), Clip("drum"), Clip("drum2"), Clip("button") };
            sound.soundOnSprite = new Sprite { name = "soundOn" };
            sound.soundOffSprite = new Sprite { name = "soundOff" };
            FBActionHandler fb = services.AddComponent<FBActionHandler>();
            // A child of the services object, so the friend list outlives scene loads with it.
            fb.friendList = Make("FriendList", services, true);
            services.AddComponent<FacebookUIManager>();
        }
        Camera cam = Make<Camera>("Main Camera");
        // A camera looks along +z by default, so at z -10 it sees the sprites placed at z 0.
        cam.transform.position = new Vector3(0, 0, -10);
        // Session.Click acts only while EventSystem.current exists and is enabled, so every scene
        // needs one.
        Make<EventSystem>("EventSystem");
        Make<Buttons>("Buttons");
        return cam;
    }

    static void ContextMenuUI(GameObject canvas)
    {
        ContextMenu menu = Make<ContextMenu>("ContextMenu", canvas);
        // SoundManager.CheckSound swaps this image's sprite between the sound-on and sound-off
        // sprites.
        menu.UISound = Make<Image>("Sound", menu.gameObject);
    }

    static void Menu()
    {
        Common();
        GameObject canvas = Make("Canvas", null, true);
        ContextMenuUI(canvas);

        PlayButtonAnim play = Make<PlayButtonAnim>("PlayButtonAnim", canvas);
        play.btnPlay = Make<Image>("Play", canvas).gameObject;
        play.score = Make<Text>("Score", canvas);
        play.bestScore = Make<Text>("BestScore", canvas);

        FacebookButtonManager fbButtons = Make<FacebookButtonManager>("FacebookButtons", canvas);
        Set(fbButtons, "fbButton", Make<Image>("Facebook", canvas).gameObject);
        IncentiveService incentive = Make<IncentiveService>("IncentiveService");
        incentive.fbOption = Make("FacebookOptions", canvas, true);
        // Starts hidden.
        incentive.fbOption.SetActive(false);

        MoreMenuSlider slider = Make<MoreMenuSlider>("MoreMenu", canvas);
        slider.panel = (RectTransform)Make("MorePanel", slider.gameObject, true).transform;
        // x 720 puts the panel off to the side. shownPosition is never assigned and stays
        // Vector2.zero, so ShowMoreMenu slides the panel to (0, 0).
        slider.hiddenPosition = new Vector2(720, 0);
        // The panel starts already at the hidden spot, so the first Slide starts from there.
        slider.panel.anchoredPosition = slider.hiddenPosition;

        ForceResizeGameObject resize = Make<ForceResizeGameObject>("ForceResize");
        resize.ui = Make("MenuLayout", canvas, true).transform;
        resize.scaleIPhone4 = new Vector3(0.9f, 0.9f, 1);
        resize.ancorIPhone4 = new Vector3(0, -40, 0);
        resize.scaleIPhone5 = Vector3.one;
        resize.scaleIPad = new Vector3(0.8f, 0.8f, 1);
        resize.ancorIPad = new Vector3(0, -80, 0);

        Make<SwipeGesture>("SwipeGesture");
    }

    static void Page(string name)
    {
        Common();
        // Only the More page has content of its own. The other pages get only the common objects.
        if (name != "More")
            return;
        MoreGamesUi more = Make<MoreGamesUi>("MoreGamesUi");
        Set(more, "holder", Make("Holder", more.gameObject, true).transform);
        // The item is kept out of the scene and handed to MoreGamesUi as itemPrefab.
        GameObject item = Prefab("MoreGameItem");
        Set(item.AddComponent<MoreGameUiItem>(), "image", Make<RawImage>("Image", item));
        Set(more, "itemPrefab", item);
    }

    static void GamePlay()
    {
        Camera cam = Common();
        cam.gameObject.AddComponent<CameraShake>();
        GameObject canvas = Make("Canvas", null, true);
        ContextMenuUI(canvas);

        // The colour arrays come from field initializers, so they can be read right after the
        // component is added, as the bottom bar colour below does.
        ColorBank bank = Make<ColorBank>("ColorBank");
        Make<ColorManager>("ColorManager").startImages = new[] { Make<Image>("Start", canvas) };
        ScoreManager score = Make<ScoreManager>("ScoreManager");
        score.UIScore = Make<Text>("Score", canvas);
        score.UIGameOverScore = Make<Text>("GameOverScore", canvas);
        score.UIGameOverHighScore = Make<Text>("GameOverHighScore", canvas);
        Make<DifficultyManager>("DifficultyManager");
        Make<Manage>("Manage");

        Notification popup = Make<Notification>("Notification", canvas);
        popup.panel = Make("PopUp", popup.gameObject, true);
        popup.title = Make<Text>("Title", popup.panel);
        popup.message = Make<Text>("Message", popup.panel);
        // The popup stays hidden until Notification.OpenPopUp activates its panel.
        popup.panel.SetActive(false);

        GameObject rows = Make("Rows");
        Make<ScreenManager>("ScreenManager").screen = rows;
        ReferenceHolder holder = Make<ReferenceHolder>("ReferenceHolder");
        holder.rowParent = rows.transform;
        holder.rows = new List<GameObject>();
        // The count of 20 matches the loop in TilesManager.Start, which takes 20 rows from
        // ReferenceHolder and stacks them from firstRowY upward.
        holder.rowScript = new RowManager[20];
        holder.totalRow = new List<ColumnId>();
        for (int i = 0; i < 20; i++)
        {
            holder.rowScript[i] = Row(rows, i);
            holder.rows.Add(holder.rowScript[i].gameObject);
        }
        Make<TilesManager>("TilesManager");
        Make<ButtonController>("ButtonController").soundIndex = 1;

        BonusManager bonus = Make<BonusManager>("Bonus");
        bonus.bonus2 = Make("Bonus2");
        // img[0] draws on the Bonus object itself and img[1] draws on bonus2.
        bonus.img = new[] { bonus.gameObject.AddComponent<SpriteRenderer>(), bonus.bonus2.AddComponent<SpriteRenderer>() };
        HitManager hits = Make<HitManager>("HitManager");
        hits.parent = Make("Hits");
        hits.prefab = Prefab("HitEffect");
        hits.prefab.AddComponent<HitEffect>().spRand = hits.prefab.AddComponent<SpriteRenderer>();
        AnimationManager sticks = Make<AnimationManager>("AnimationManager");
        sticks.parent = Make("Sticks");
        sticks.prefab1 = Stick("RightStick");
        sticks.prefab2 = Stick("LeftStick");

        BottomColorController bottom = Make<BottomColorController>("BottomBar", canvas);
        bottom.bottomImg = Make<Image>("Bottom", canvas);
        bottom.bottomImg.color = bank.colors[0];
        // controllerImg and nextColorImg are one Image, starting empty with fillAmount 0.
        bottom.controllerImg = bottom.nextColorImg = Make<Image>("Fill", canvas);
        bottom.controllerImg.fillAmount = 0;
        bottom.left = Make<SpriteRenderer>("BottomLeft");
        bottom.right = Make<SpriteRenderer>("BottomRight");
        NextColorController next = Make<NextColorController>("NextColor", canvas);
        next.left = Make<Image>("NextLeft", canvas);
        next.right = Make<Image>("NextRight", canvas);

        Make("Background", canvas, true).AddComponent<BackGroundManager>();
        StormText storm = Make("StormText", canvas, true).AddComponent<StormText>();
        storm.img = Make<Image>("StormImage", storm.gameObject);

        GameObject bar = Make("ProgressBar", canvas, true);
        Image fill = Make<Image>("Fill", bar);
        fill.fillAmount = 0;
        // The bar starts hidden. Progressbar and ScoreProgresser both get the same fill Image.
        bar.SetActive(false);
        Set(Make<Progressbar>("Progressbar"), "progressImage", fill);
        ScoreProgresser progresser = Make<ScoreProgresser>("ScoreProgresser");
        progresser.progressbarUI = bar;
        progresser.progressImage = fill;
        progresser.UIBestScore = Make<Text>("Best", bar);
        progresser.popupText = Make<Text>("Popup", bar);
        progresser.left = (RectTransform)Make("Left", bar, true).transform;
        progresser.right = (RectTransform)Make("Right", bar, true).transform;
        // The left and right markers sit 200 units on either side of the bar's anchor.
        progresser.left.anchoredPosition = new Vector2(-200, 0);
        progresser.right.anchoredPosition = new Vector2(200, 0);

        Make<StartManager>("StartManager");
        Make<Ajgubi>("Ajgubi");
        Make<Tiles>("Tiles");
    }

    static GameObject Stick(string name)
    {
        GameObject stick = Prefab(name);
        stick.AddComponent<StickManager>().animator = stick.AddComponent<Animator>();
        return stick;
    }

    /// <summary>
    /// A row: child 0 and 1 the left and right slot (child 0 the hit area, child 1 the column with
    /// its shadow and button), child 2 the border.
    /// </summary>
    static RowManager Row(GameObject rows, int index)
    {
        GameObject row = Make("Row" + index, rows);
        for (int side = 0; side < 2; side++)
        {
            GameObject slot = Make(side == 0 ? "Left" : "Right", row);
            // Side 0 gives x -1.40625 and side 1 gives x +1.40625, so the two 2.8125-wide slots
            // meet at x 0.
            slot.transform.localPosition = new Vector3((side - 0.5f) * SlotWidth, 0, 0);
            GameObject hitArea = Make("HitArea", slot);
            // The left hit area is on layer 10 and the right one on 11, so a hit tells which side
            // was tapped.
            hitArea.layer = 10 + side;
            // The collider covers the whole slot, 2.8125 by 2, so slots and rows leave no gap
            // between them.
            hitArea.AddComponent<BoxCollider2D>().size = new Vector2(SlotWidth, RowHeight);
            GameObject column = Make("Column", slot);
            SpriteRenderer shadow = Make<SpriteRenderer>("Shadow", column);
            // The bonus blink works on the shadow sprite.
            shadow.gameObject.AddComponent<BonusIndicator>().spRand = shadow;
            Make<SpriteRenderer>("Button", column).gameObject.AddComponent<ClickListner>();
            // GetChild(1) is the Button just made after Shadow. Both sprites get 2.7125 by 1.9,
            // leaving 0.05 on each side inside the slot.
            shadow.size = column.transform.GetChild(1).GetComponent<SpriteRenderer>().size = new Vector2(SlotWidth - 0.1f, RowHeight - 0.1f);
        }
        BorderColorManager border = Make<BorderColorManager>("Border", row);
        // y -1 puts the border at the bottom edge of the 2-high row.
        border.transform.localPosition = new Vector3(0, -RowHeight / 2, 0);
        border.spLeft = Make<SpriteRenderer>("BorderLeft", border.gameObject);
        border.spRight = Make<SpriteRenderer>("BorderRight", border.gameObject);
        RowCache cache = row.AddComponent<RowCache>();
        // SetReference runs once all three children exist, in the order the summary above gives.
        cache.SetReference();
        cache.borderColorManager = border;
        // RowManager shares the cache and border with RowCache; TilesManager reaches the buttons
        // and border through row.rowCache and row.borderColorManager.
        RowManager manager = row.AddComponent<RowManager>();
        manager.rowCache = cache;
        manager.borderColorManager = border;
        return manager;
    }
}
