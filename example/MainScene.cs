// The host's part: the game's Main scene, built in code as Unity would load it (there is no scene file),
// with blank placeholder textures and silent clips. Serialized fields are set before Awake, by reflection,
// and button clicks are wired as the scene's persistent listeners.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the Main scene's tree under one root, sets serialized fields and click listeners, and
/// only then activates the root so each Awake sees its fields. After that, Click and Drag send
/// input through the EventSystem, Step advances frames, Field and Status read the state back, and
/// Dispose destroys the tree.
/// </summary>
public class MainScene : System.IDisposable
{
    /// <summary>
    /// Index i is both the argument CutField gets from that button and the button's slot in the
    /// field's itsCutButton array, so reordering changes which cut a button makes.
    /// </summary>
    private static readonly string[] itsCutButtons = { "CutButtonUL", "CutButtonUC", "CutButtonUR", "CutButtonRU",
        "CutButtonRC", "CutButtonRD", "CutButtonDR", "CutButtonDC", "CutButtonDL", "CutButtonLD", "CutButtonLC", "CutButtonLU" };
    private static readonly string[] itsSizeToggles = { "Size640x480", "Size800x600", "Size1024x768" };
    /// <summary>
    /// Seconds per simulated frame; Step(1f) runs 50 frames.
    /// </summary>
    private const float itsFrameTime = 0.02f;

    private readonly GameObject itsRoot = new GameObject("Main");
    private readonly EventSystem itsEventSystem;


    public MainScene()
    {
        // While the root is inactive, adding components runs no Awake, so every Set below lands
        // before any script wakes.
        itsRoot.SetActive(false);
        var prefabs = Make("Prefabs", itsRoot);
        // Prefabs stays inactive after the root is activated, so the cell template never wakes or
        // updates; only clones made from it do.
        prefabs.SetActive(false);
        var cell = Make("GameCell", prefabs, typeof(GameCellController));
        Make("CellNumber", cell, typeof(SpriteRenderer)).SetActive(false);
        Make("CellBack", cell, typeof(SpriteRenderer)).SetActive(false);

        Set(Make("SpriteProvider", itsRoot, typeof(GameSpriteProvider)), "itsBaseTexture", new Texture2D(512, 512));
        var player = Make("AudioPlayer", itsRoot, typeof(AudioSource), typeof(AudioClipPlayer));
        Set(player, "itsCutClip", new AudioClip { name = "cut" });
        Set(player, "itsCutVolume", 1f);
        Set(player, "itsClearClip", new AudioClip { name = "clear" });
        Set(player, "itsClearVolume", 1f);
        var volume = Make("AudioVolume", itsRoot, typeof(AudioVolumeManager));
        Set(volume, "itsPrefsKey", "AudioVolume");
        Set(volume, "itsDefaultPosition", 800);
        var master = Make("GameMaster", itsRoot, typeof(EventSystem), typeof(MouseClickDispatcher), typeof(GameMasterController));
        // Disabled from the start: Click and Drag reach nothing until
        // MouseClickDispatcher.SetActive(true) enables it.
        itsEventSystem = master.GetComponent<EventSystem>();
        itsEventSystem.enabled = false;
        var field = Make("GameField", itsRoot, typeof(GameFieldController), typeof(GameFieldSetup));
        Set(field, "itsCellPrefab", cell);

        var canvas = Make("Canvas", itsRoot, typeof(GameUiSetup));
        // These buttons start non-interactable; a click reaches one only after its
        // UiButtonSwitcher turns it on.
        foreach (var e in itsCutButtons.Concat(new[] { "QuitButton", "HelpButton", "ShuffleButton", "ResetButton", "AudioButton", "WinSizeButton" })) {
            MakeButton(e, canvas, false);
        }
        Make("TitleImage", canvas, typeof(Image));
        Make("VersionText", canvas, typeof(TextMeshProUGUI), typeof(AppVersion));
        for (int i = 0; i < 6; ++i) {
            Make("CutLine" + i, canvas, typeof(Image), typeof(CutLineAction)).GetComponent<Image>().enabled = false;
        }
        // Find searches inactive objects too, so it works under the still-inactive root; the array
        // keeps the order of itsCutButtons.
        Set(field, "itsCutButton", itsCutButtons.Select(Find<UiButtonSwitcher>).ToArray());
        // Children come in creation order, depth first, so this holds CutLine0 to CutLine5 in
        // order.
        Set(field, "itsCutLine", canvas.transform.GetComponentsInChildren<CutLineAction>(true));
        Set(field, "itsShuffleButton", Find<UiButtonSwitcher>("ShuffleButton"));
        Set(field, "itsResetButton", Find<UiButtonSwitcher>("ResetButton"));
        Set(master, "itsGameField", field.GetComponent<GameFieldController>());
        Set(master, "itsQuitButton", Find<UiButtonSwitcher>("QuitButton"));
        Set(master, "itsHelpButton", Find<UiButtonSwitcher>("HelpButton"));
        Set(master, "itsAudioButton", Find<UiButtonSwitcher>("AudioButton"));
        Set(master, "itsWinSizeButton", Find<UiButtonSwitcher>("WinSizeButton"));

        var help = Make("Help", itsRoot, typeof(HelpManager), typeof(UiTabButton));
        var helpPanel = Make("HelpPanel", help, typeof(Image));
        helpPanel.SetActive(false);
        foreach (var e in new[] { "HelpFrame", "HelpContent", "HelpLabel", "PageLabel1", "PageLabel2", "PageLabel3", "PageLabel4" }) {
            Make(e, helpPanel, typeof(Image));
        }
        // Select is lazy: the four buttons are made when ToArray runs on the next line, and
        // enumerating pages again would make four more. Unlike the other buttons, they start
        // interactable.
        var pages = new[] { "PageButton1", "PageButton2", "PageButton3", "PageButton4" }.Select(e => MakeButton(e, helpPanel, true));
        Set(help, "itsTabButton", pages.ToArray());
        // Find returns the first object of a name, so names looked up later, such as CloseButton,
        // must be unique under the root.
        Set(help, "itsCloseButton", MakeButton("CloseButton", helpPanel, false).GetComponent<UiButtonSwitcher>());
        Set(help, "itsAlphaTexture", new Texture2D(1024, 1024));

        var setting = Make("Setting", itsRoot, typeof(SettingManager), typeof(AudioVolumeSettingSd), typeof(ScreenSizeSelectorTg));
        var settingPanel = Make("SettingPanel", setting, typeof(Image));
        var audioSetting = Make("AudioSetting", settingPanel, typeof(Image));
        var winSizeSetting = Make("WinSizeSetting", settingPanel, typeof(Image));
        Make("AudioLabel", audioSetting, typeof(Image));
        // The slider spans 0 to 1000 in whole steps and starts locked until
        // SetOperationAvail(true) unlocks it.
        var slider = Make("AudioSlider", audioSetting, typeof(Slider)).GetComponent<Slider>();
        (slider.maxValue, slider.wholeNumbers, slider.interactable) = (1000f, true, false);
        foreach (var e in new[] { "Background", "Fill", "Handle" }) {
            Make(e, slider.gameObject, typeof(Image));
        }
        Make("WinSizeLabel", winSizeSetting, typeof(Image));
        // Toggle i pairs with screen size i set below, so the two orders must match.
        var toggles = itsSizeToggles.Select(e => Make(e, winSizeSetting, typeof(Image), typeof(Toggle)).GetComponent<Toggle>()).ToArray();
        foreach (var e in toggles) {
            (e.targetGraphic, e.interactable) = (e.GetComponent<Image>(), false);
            e.graphic = Make("Checkmark", e.gameObject, typeof(Image)).GetComponent<Image>();
        }
        Set(setting, "itsCloseButton", new[] { MakeButton("CloseButtonA", audioSetting, false), MakeButton("CloseButtonW", winSizeSetting, false) }
            .Select(e => e.GetComponent<UiButtonSwitcher>()).ToArray());
        Set(setting, "itsSlider", slider);
        Set(setting, "itsVolumeManager", volume.GetComponent<AudioVolumeManager>());
        Set(setting, "itsSizeToggle", toggles);
        Set(setting, "itsScreenSize", new[] { new Vector2Int(640, 480), new Vector2Int(800, 600), new Vector2Int(1024, 768) });
        settingPanel.SetActive(false);
        audioSetting.SetActive(false);
        winSizeSetting.SetActive(false);

        // Made last, so it is the root's last child and wakes after the others; GlobalFader's
        // Awake keeps this black as its fade colour.
        var fader = Make("Fader", itsRoot, typeof(Image), typeof(GlobalFader), typeof(FaderSpriteSetup));
        fader.GetComponent<Image>().color = new Color(0f, 0f, 0f);

        // The scene's persistent listeners.
        var game = field.GetComponent<GameFieldController>();
        for (int i = 0; i < 12; ++i) {
            // A per-iteration copy: the lambda captures a variable, and the loop's single i would
            // read 12 in every listener by the time a click arrives.
            var cutter = i;
            Find<Button>(itsCutButtons[i]).onClick.AddListener(() => { game.CutField(cutter); });
        }
        Find<Button>("ShuffleButton").onClick.AddListener(game.ShuffleField);
        Find<Button>("ResetButton").onClick.AddListener(game.ResetField);
        Find<Button>("QuitButton").onClick.AddListener(master.GetComponent<GameMasterController>().CommandQuit);
        Find<Button>("HelpButton").onClick.AddListener(help.GetComponent<HelpManager>().OpenHelp);
        Find<Button>("CloseButton").onClick.AddListener(help.GetComponent<HelpManager>().CloseHelp);
        var settingManager = setting.GetComponent<SettingManager>();
        Find<Button>("AudioButton").onClick.AddListener(() => { settingManager.OpenSetting(0); });
        Find<Button>("WinSizeButton").onClick.AddListener(() => { settingManager.OpenSetting(1); });
        Find<Button>("CloseButtonA").onClick.AddListener(settingManager.CloseSetting);
        Find<Button>("CloseButtonW").onClick.AddListener(settingManager.CloseSetting);

        // Wakes each behaviour on an active object under the root, parents before children and in
        // component order.
        itsRoot.SetActive(true);
    }

    /// <summary>
    /// Adds the components in the given order; under an active parent each AddComponent runs Awake
    /// at once, hence the inactive root in the constructor.
    /// </summary>
    public static GameObject Make(string theName, GameObject theParent, params System.Type[] theComponents)
    {
        var go = new GameObject(theName);
        go.transform.SetParent(theParent.transform);
        foreach (var e in theComponents) {
            go.AddComponent(e);
        }
        return go;
    }

    private static Button MakeButton(string theName, GameObject theParent, bool theInteractable)
    {
        var button = Make(theName, theParent, typeof(Image), typeof(Button), typeof(UiButtonSwitcher)).GetComponent<Button>();
        button.interactable = theInteractable;
        return button;
    }

    // Sets a serialized field of the object's component that has it, as Unity's loader does.
    public static void Set(GameObject theObject, string theField, object theValue)
    {
        var flags = BindingFlags.Instance | BindingFlags.NonPublic;
        // Searches the object and its descendants, inactive ones included, for the first behaviour
        // with that non-public instance field; First throws when none has it, and SetValue throws
        // when the value's type does not fit.
        var target = theObject.transform.GetComponentsInChildren<MonoBehaviour>(true).First(e => e.GetType().GetField(theField, flags) != null);
        target.GetType().GetField(theField, flags).SetValue(target, theValue);
    }

    public T Find<T>(string theName) where T : Component
    {
        // Depth first over the whole tree, inactive objects included; the first match by name, or
        // null.
        return itsRoot.transform.GetComponentsInChildren<T>(true).FirstOrDefault(e => e.gameObject.name == theName);
    }

    // Clicks the button or toggle of that name through the EventSystem; false when there is none.
    public bool Click(string theName)
    {
        // True means a control of that name exists, not that the click reached it: a disabled
        // EventSystem or an inactive or non-interactable target drops it silently.
        var target = Find<Selectable>(theName);
        if (target != null) {
            itsEventSystem.Click(target);
        }
        return target != null;
    }

    public void Drag(string theName, float theValue)
    {
        // The slider then clamps and rounds the value, so 1200 becomes 1000 and 412.6 becomes 413.
        itsEventSystem.Drag(Find<Slider>(theName), theValue);
    }

    public void Step(float theSeconds)
    {
        // Starting at half a frame keeps float drift from adding or losing a frame: for 1 s, time
        // runs 0.01, 0.03 up to 0.99, giving 50 frames, and 0.01 s gives none.
        for (var time = itsFrameTime / 2; time < theSeconds; time += itsFrameTime) {
            PlayerLoop.Step(itsFrameTime);
        }
    }

    // The cell levels, top row first.
    public string Field()
    {
        // Only active cells, in child order; row y takes cells 12 - 4y to 15 - 4y, so with 16
        // cells the first line is cells 12 to 15 and the last 0 to 3.
        var cells = Find<Transform>("GameField").GetComponentsInChildren<GameCellController>();
        return string.Concat(Enumerable.Range(0, 4).Select(y => string.Join(" ", cells.Skip(12 - y * 4).Take(4).Select(e => e.RefLevel())) + "\n"));
    }

    public string Status()
    {
        // Names each of the three panels active in hierarchy; the help page shows as the x,y of
        // the HelpContent sprite's rect, or none without a sprite.
        var shown = new[] { "HelpPanel", "AudioSetting", "WinSizeSetting" }.Where(e => Find<Transform>(e).gameObject.activeInHierarchy);
        var page = Find<Image>("HelpContent").sprite;
        return "volume " + AudioListener.volume.ToString("0.0000") + ", screen " + Screen.width + "x" + Screen.height
            + ", shown: " + (shown.Any() ? string.Join(" ", shown) : "none")
            + ", help page " + (page == null ? "none" : page.rect.x + "," + page.rect.y);
    }

    public void Dispose()
    {
        // Marks every descendant object and component destroyed; the player loop drops their
        // behaviours on its next Step.
        Object.Destroy(itsRoot);
    }
}
