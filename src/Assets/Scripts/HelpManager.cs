/*
 * Shows a four-page help panel between fade transitions. Opening calls GlobalFader.FadeOut with
 * OpenHelpStep1 as its callback, which builds the help sprites on first use, shows the panel and
 * fades in with OpenHelpStep2 to enable the close button. Closing disables that button first, then
 * fades out to CloseHelpStep1, which hides the panel and fades back in. Page choices from the
 * UiTabButton delegate are recorded even before the sprites exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : MonoBehaviour
{
    private readonly float itsFadeTime = 0.25f;
    private readonly Color itsFadeColor = new Color(68 / 255f, 68 / 255f, 68 / 255f, 1f);

    [SerializeField] private Texture2D itsAlphaTexture;
    [SerializeField] private UiButtonSwitcher itsCloseButton;

    private GameObject itsPanel;
    private Image itsContent;
    private Sprite[] itsHelpContents;
    private int itsCurrentPage = 0;


    private void Awake()
    {
        var panel = transform.Find("HelpPanel");
        var spr = GameSpriteProvider.GetTabFrame();

        itsPanel = panel.gameObject;
        panel.GetComponent<Image>().sprite = GameSpriteProvider.GetPlane();
        panel.Find("HelpFrame").GetComponent<Image>().sprite = GameSpriteProvider.GetUiFrame();
        UiSpriteUtil.SetupButtonS(panel.Find("PageButton1"), spr, 0);
        UiSpriteUtil.SetupButtonS(panel.Find("PageButton2"), spr, 0);
        UiSpriteUtil.SetupButtonS(panel.Find("PageButton3"), spr, 0);
        UiSpriteUtil.SetupButtonS(panel.Find("PageButton4"), spr, 0);
        UiSpriteUtil.SetupButtonS(panel.Find("CloseButton"), GameSpriteProvider.GetButton(), 28);
        itsContent = panel.Find("HelpContent").GetComponent<Image>();
        // PageMove gets the page index, which must be 0 to 3 to index itsHelpContents.
        GetComponent<UiTabButton>().SetDelegate(PageMove);
    }

    private void PageMove(int thePage)
    {
        itsCurrentPage = thePage;
        // Before MakeSprites has run, only the page number is kept, and MakeSprites later shows
        // that page.
        if (itsHelpContents != null) {
            itsContent.sprite = itsHelpContents[thePage];
        }
    }

    private void MakeSprites()
    {
        var pivot = new Vector2(0.5f, 0.5f);
        var ppu = 100f;    // pixel / texel
        var meshType = SpriteMeshType.FullRect;
        itsHelpContents = new Sprite[4];
        // All help sprites come from a white copy of the alpha texture, and the field is then
        // cleared so this component no longer holds the source.
        var base_tex = AlphaTextureUtil.MakeWhiteTexture(itsAlphaTexture);
        itsAlphaTexture = null;

        // Make content image objects.
        for (int y = 0; y < 2; ++y) {
            for (int x = 0; x < 2; ++x) {
                var slot = y * 2 + x;
                // A 2 by 2 grid of 500 by 480 areas: slot 0 at (6, 544), slot 1 at (518, 544),
                // slot 2 at (6, 64) and slot 3 at (518, 64), so page 0 is the upper left.
                var rect = new Rect(6 + x * 512, 544 - y * 480, 500, 480);
                itsHelpContents[slot] = Sprite.Create(base_tex, rect, pivot, ppu, 0, meshType);
            }
        }
        itsContent.sprite = itsHelpContents[itsCurrentPage];

        // Make label image objects.
        var panel = transform.Find("HelpPanel");
        var labelRect = default(Rect);
        // Labels lie along the bottom 60 rows: the help title at x = 514 with width 508, and the
        // four page labels 120 wide and 128 apart from x = 4.
        labelRect.Set(2+512, 2, 508, 60);
        panel.Find("HelpLabel").GetComponent<Image>().sprite = Sprite.Create(base_tex, labelRect, pivot, ppu, 0, meshType);
        labelRect.Set(2+  0+2, 2, 120, 60);
        panel.Find("PageLabel1").GetComponent<Image>().sprite = Sprite.Create(base_tex, labelRect, pivot, ppu, 0, meshType);
        labelRect.Set(2+128+2, 2, 120, 60);
        panel.Find("PageLabel2").GetComponent<Image>().sprite = Sprite.Create(base_tex, labelRect, pivot, ppu, 0, meshType);
        labelRect.Set(2+256+2, 2, 120, 60);
        panel.Find("PageLabel3").GetComponent<Image>().sprite = Sprite.Create(base_tex, labelRect, pivot, ppu, 0, meshType);
        labelRect.Set(2+384+2, 2, 120, 60);
        panel.Find("PageLabel4").GetComponent<Image>().sprite = Sprite.Create(base_tex, labelRect, pivot, ppu, 0, meshType);

    }

    public void OpenHelp()
    {
        GlobalFader.FadeOut(itsFadeTime, itsFadeColor, OpenHelpStep1);
    }

    private void OpenHelpStep1()
    {
        // A non-null itsHelpContents marks the sprites as built; a second MakeSprites would find
        // itsAlphaTexture already cleared.
        if (itsHelpContents == null) {
            MakeSprites();
        }
        itsPanel.SetActive(true);
        GlobalFader.FadeIn(itsFadeTime, OpenHelpStep2);
    }

    private void OpenHelpStep2()
    {
        itsCloseButton.SetInteractable(true);
    }

    public void CloseHelp()
    {
        // The close button is switched off before fading, the reverse of OpenHelpStep2.
        itsCloseButton.SetInteractable(false);
        GlobalFader.FadeOut(itsFadeTime, itsFadeColor, CloseHelpStep1);
    }

    private void CloseHelpStep1()
    {
        itsPanel.SetActive(false);
        GlobalFader.FadeIn(itsFadeTime, null);
    }

}
