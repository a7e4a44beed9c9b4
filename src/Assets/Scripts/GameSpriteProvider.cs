/*
 * Cuts every shared sprite out of one atlas texture in Awake and keeps them in static fields,
 * which the static getters hand to the other setup scripts. Until this Awake runs, the getters
 * return null or arrays of nulls. Cells and numbers use 160 pixels per unit and all other sprites
 * use 200. Sprites created with the border argument get 12 pixels on each side.
 */
using UnityEngine;

public class GameSpriteProvider : MonoBehaviour
{
    private static Sprite[] itsNumberSprites = new Sprite[5];
    private static Sprite[] itsButtonSprites = new Sprite[32];
    private static Sprite[] itsTabFrameSprites = new Sprite[5];
    private static Sprite[] itsSliderSprites = new Sprite[3];
    private static Sprite[] itsToggleSprites = new Sprite[2];
    private static Sprite itsCellSprite;
    private static Sprite itsCutLineSprite;
    private static Sprite itsUiFrameSprite;
    private static Sprite itsWinSizeLabelSprite;
    private static Sprite itsAudioLabelSprite;
    private static Sprite itsTitleSprite;
    private static Sprite itsPlaneSprite;

    [SerializeField] private Texture2D itsBaseTexture;

    private void Awake()
    {
        var pivot = new Vector2(0.5f, 0.5f);
        var border = new Vector4(12f, 12f, 12f, 12f);
        var ppu = 160f;    // pixel / texel
        var ppu_knob = 200f;
        // No extra mesh padding around each sprite, and FullRect makes each sprite a plain quad.
        var extrude = 0u;
        var meshType = SpriteMeshType.FullRect;

        // Numbers.
        var rect = new Rect(0f, 256f, 102f, 102f);
        // Five 102-pixel squares side by side from x = 0 at y = 256, one per level 0 to 4; for
        // example, level 3 starts at x = 306.
        for (int i = 0; i < 5; ++i) {
            rect.x = i * 102f;
            itsNumberSprites[i] = Sprite.Create(itsBaseTexture, rect, pivot, ppu, extrude, meshType);
        }
        // Buttons.
        rect.width = 60f;
        rect.height = 60f;
        // An 8 by 4 grid of 60-pixel buttons on a 64-pixel pitch, starting 2 pixels in, stored at
        // index x * 4 + y, where y counts down from the top row at y = 194. Example: x = 1 and y =
        // 2 give index 6 at (66, 66).
        for (int x = 0; x < 8; ++x) {
            rect.x = 2 + x * 64;
            for (int y = 0; y < 4; ++y) {
                rect.y = 194 - y * 64;
                itsButtonSprites[x * 4 + y] = Sprite.Create(itsBaseTexture, rect, pivot, ppu_knob, extrude, meshType);
            }
        }
        // Tab frames.
        rect.width = 28f;
        rect.height = 28f;
        rect.y = 482f;
        // Five 28-pixel tab frames 32 pixels apart, starting at x = 322 and y = 482.
        for (int i = 0; i < 5; ++i) {
            rect.x = 322 + i * 32;
            itsTabFrameSprites[i] = Sprite.Create(itsBaseTexture, rect, pivot, ppu_knob, extrude, meshType, border);
        }
        // Sliders.
        itsSliderSprites[0] = Sprite.Create(itsBaseTexture, 
            new Rect(322, 442, 36, 36), pivot, ppu_knob, extrude, meshType, border);
        // Slots 0 and 1 hold the same sprite object.
        itsSliderSprites[1] = itsSliderSprites[0];
        itsSliderSprites[2] = Sprite.Create(itsBaseTexture, 
            new Rect(364, 444, 32, 32), pivot, ppu_knob, extrude, meshType);
        // Toggles.
        itsToggleSprites[0] = Sprite.Create(itsBaseTexture, 
            new Rect(404, 444, 32, 32), pivot, ppu_knob, extrude, meshType);
        itsToggleSprites[1] = Sprite.Create(itsBaseTexture, 
            new Rect(452, 452, 16, 16), pivot, ppu_knob, extrude, meshType);

        // Others.
        rect.x = 482f;
        rect.y = 482f;
        rect.width = 28f;
        rect.height = 28f;
        // Cell and plane come from the same 28-pixel area and differ only in pixels per unit.
        itsCellSprite = Sprite.Create(itsBaseTexture, rect, pivot, ppu, extrude, meshType, border);
        itsPlaneSprite = Sprite.Create(itsBaseTexture, rect, pivot, ppu_knob, extrude, meshType, border);
        itsCutLineSprite = Sprite.Create(itsBaseTexture, 
            new Rect(482f, 450f, 28f, 28f), pivot, ppu_knob, extrude, meshType, border);
        itsUiFrameSprite = Sprite.Create(itsBaseTexture, 
            new Rect(482f, 418f, 28f, 28f), pivot, ppu_knob, extrude, meshType, border);
        itsWinSizeLabelSprite = Sprite.Create(itsBaseTexture, 
            new Rect(2f, 418f, 220f, 28f), pivot, ppu_knob, extrude, meshType);
        itsAudioLabelSprite = Sprite.Create(itsBaseTexture, 
            new Rect(226f, 418f, 60f, 28f), pivot, ppu_knob, extrude, meshType);
        itsTitleSprite = Sprite.Create(itsBaseTexture, 
            new Rect(2f, 450f, 124f, 60f), pivot, ppu_knob, extrude, meshType);
    }

    /// <summary>
    /// Each array getter returns the live static array, so a change to one element is seen by every
    /// caller.
    /// </summary>
    public static Sprite[] GetNumber()
    {
        return itsNumberSprites;
    }

    public static Sprite[] GetButton()
    {
        return itsButtonSprites;
    }

    public static Sprite[] GetTabFrame()
    {
        return itsTabFrameSprites;
    }

    public static Sprite[] GetSlider()
    {
        return itsSliderSprites;
    }

    public static Sprite[] GetToggle()
    {
        return itsToggleSprites;
    }

    public static Sprite GetCell()
    {
        return itsCellSprite;
    }

    public static Sprite GetCutLine()
    {
        return itsCutLineSprite;
    }

    public static Sprite GetUiFrame()
    {
        return itsUiFrameSprite;
    }

    public static Sprite GetAudioLabel()
    {
        return itsAudioLabelSprite;
    }

    public static Sprite GetWinSizeLabel()
    {
        return itsWinSizeLabelSprite;
    }

    public static Sprite GetTitle()
    {
        return itsTitleSprite;
    }

    public static Sprite GetPlane()
    {
        return itsPlaneSprite;
    }
}
