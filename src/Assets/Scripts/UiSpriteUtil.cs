/*
 * Skins UI controls from sprite arrays. A button takes four consecutive sprites from theIndex
 * (normal, highlighted, pressed, disabled) and switches to sprite swapping. The slider's
 * Background, Fill and Handle children take entries 0 to 2. Each toggle under a panel, inactive
 * ones included, takes entry 0 for its target graphic and entry 1 for its check.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiSpriteUtil
{
    public static void SetupButtonS(Transform theButton, Sprite[] theSprites, int theIndex)
    {
        var button = theButton.GetComponent<Button>();
        var state = new SpriteState();
        state.highlightedSprite = theSprites[theIndex + 1];
        state.pressedSprite = theSprites[theIndex + 2];
        state.disabledSprite = theSprites[theIndex + 3];
        theButton.GetComponent<Image>().sprite = theSprites[theIndex];
        button.transition = Selectable.Transition.SpriteSwap;
        button.spriteState = state;
    }

    public static void SetupSliderT(Transform theSlider, Sprite[] theSprites)
    {
        theSlider.Find("Background").GetComponent<Image>().sprite = theSprites[0];
        theSlider.Find("Fill").GetComponent<Image>().sprite = theSprites[1];
        theSlider.Find("Handle").GetComponent<Image>().sprite = theSprites[2];
    }

    public static void SetupTogglesT(Transform thePanel, Sprite[] theSprites)
    {
        foreach (var e in thePanel.GetComponentsInChildren<Toggle>(true)) {
            ((Image)e.targetGraphic).sprite = theSprites[0];
            ((Image)e.graphic).sprite = theSprites[1];
        }
    }
}
