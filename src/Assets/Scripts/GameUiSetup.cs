/*
 * Applies button sprites to the twelve cut buttons and to the quit, help, shuffle, reset, audio
 * and window-size buttons, sets the title image, then destroys itself. Every child is found by
 * name, so each must keep the exact name used here.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUiSetup : MonoBehaviour
{
    private void Awake()
    {
        var trans = transform;
        var spr = GameSpriteProvider.GetButton();
        // All cut buttons share base index 0. The other buttons use 4, 8 and so on up to 24, each
        // the first sprite of another column in GameSpriteProvider's button grid.
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonUL"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonUC"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonUR"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonRU"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonRC"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonRD"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonDR"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonDC"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonDL"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonLD"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonLC"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("CutButtonLU"), spr, 0);
        UiSpriteUtil.SetupButtonS(trans.Find("QuitButton"), spr, 4);
        UiSpriteUtil.SetupButtonS(trans.Find("HelpButton"), spr, 8);
        UiSpriteUtil.SetupButtonS(trans.Find("ShuffleButton"), spr, 12);
        UiSpriteUtil.SetupButtonS(trans.Find("ResetButton"), spr, 16);
        UiSpriteUtil.SetupButtonS(trans.Find("AudioButton"), spr, 20);
        UiSpriteUtil.SetupButtonS(trans.Find("WinSizeButton"), spr, 24);

        trans.Find("TitleImage").GetComponent<Image>().sprite = GameSpriteProvider.GetTitle(); 

        Destroy(this);
    }
}
