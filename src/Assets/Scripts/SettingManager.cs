/*
 * Opens one of two setting sub-panels inside a shared panel, with type 0 for audio and type 1 for
 * window size. OpenSetting activates the panel and the chosen sub-panel, calls
 * SetOperationAvail(true) on the matching component and enables that sub-panel's close button.
 * CloseSetting undoes each step and sets the type back to -1. Awake only assigns sprites and finds
 * components by child name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by setting type, so entry 0 belongs to the audio sub-panel and entry 1 to window
    /// size.
    /// </summary>
    [SerializeField] private UiButtonSwitcher[] itsCloseButton = new UiButtonSwitcher[2];

    private GameObject itsPanel;
    private GameObject[] itsSubPanel = new GameObject[2];
    private int itsSettingType = -1;
    private AudioVolumeSettingSd itsAudioVolumeSetting;
    private ScreenSizeSelectorTg itsWinSizeSelector;


    private void Awake()
    {
        var button = GameSpriteProvider.GetButton();
        var uiframe = GameSpriteProvider.GetUiFrame();
        var panel = transform.Find("SettingPanel");
        var panel0 = panel.Find("AudioSetting");
        var panel1 = panel.Find("WinSizeSetting");

        itsPanel = panel.gameObject;
        itsSubPanel[0] = panel0.gameObject;
        itsSubPanel[1] = panel1.gameObject;

        // Setup subpanel0.
        panel.GetComponent<Image>().sprite = GameSpriteProvider.GetPlane();
        panel0.GetComponent<Image>().sprite = uiframe;
        panel0.Find("AudioLabel").GetComponent<Image>().sprite = GameSpriteProvider.GetAudioLabel();
        UiSpriteUtil.SetupSliderT(panel0.Find("AudioSlider"), GameSpriteProvider.GetSlider());
        UiSpriteUtil.SetupButtonS(panel0.Find("CloseButtonA"), button, 28);
        
        // Setup subpanel1.
        panel1.GetComponent<Image>().sprite = uiframe;
        panel1.Find("WinSizeLabel").GetComponent<Image>().sprite = GameSpriteProvider.GetWinSizeLabel();
        UiSpriteUtil.SetupButtonS(panel1.Find("CloseButtonW"), button, 28);
        UiSpriteUtil.SetupTogglesT(panel1, GameSpriteProvider.GetToggle());

        // Get components functions.
        itsAudioVolumeSetting = GetComponent<AudioVolumeSettingSd>();
        itsWinSizeSelector = GetComponent<ScreenSizeSelectorTg>();
    }

    /// <summary>
    /// theType must be 0 or 1, since it indexes both itsSubPanel and itsCloseButton, and any other
    /// value throws.
    /// </summary>
    public void OpenSetting(int theType)
    {
        itsSettingType = theType;
        itsPanel.SetActive(true);
        itsSubPanel[itsSettingType].SetActive(true);
        switch (itsSettingType) {
            case 0:
                itsAudioVolumeSetting.SetOperationAvail(true);
                break;
            case 1:
                itsWinSizeSelector.SetOperationAvail(true);
                break;
        }
        itsCloseButton[itsSettingType].SetInteractable(true);
    }

    /// <summary>
    /// Valid only after OpenSetting, because itsSettingType indexes the arrays and is -1 otherwise.
    /// </summary>
    public void CloseSetting()
    {
        itsCloseButton[itsSettingType].SetInteractable(false);
        switch (itsSettingType) {
            case 0:
                itsAudioVolumeSetting.SetOperationAvail(false);
                break;
            case 1:
                itsWinSizeSelector.SetOperationAvail(false);
                break;
        }
        itsPanel.SetActive(false);
        itsSubPanel[itsSettingType].SetActive(false);
        // -1 means no setting panel is open.
        itsSettingType = -1;
    }
}
