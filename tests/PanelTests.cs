/*
 * Opens each settings panel through MainScene clicks and steps a second after each one so fades
 * finish. Results are read from Status, which names the shown panel, the help page, the volume and
 * the screen size. Help, audio and window size are each opened, used and closed. The audio case
 * also checks that a new scene keeps the volume.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The help, audio volume and window size panels, clicked through the host's Main scene.
public class PanelTests : System.IDisposable
{
    private MainScene itsScene = new MainScene();

    public PanelTests()
    {
        // The first second lets the start fade finish before any panel button is clicked.
        itsScene.Step(1f);
    }

    public void Dispose()
    {
        itsScene.Dispose();
    }

    private string Click(string theName)
    {
        itsScene.Click(theName);
        itsScene.Step(1f);
        return itsScene.Status();
    }

    [Fact]
    public void HelpFadesToGreyAndShowsItsPages()
    {
        itsScene.Click("HelpButton");
        itsScene.Step(0.1f);
        var fader = itsScene.Find<Image>("Fader");
        Assert.True(fader.enabled);
        // At 0.1 s the fader is already on, with its red channel at 68/255.
        Assert.Equal(68 / 255f, fader.color.r, 5);
        itsScene.Step(1f);
        Assert.Contains("shown: HelpPanel, help page 6,544", itsScene.Status());
        Assert.True(itsScene.Find<Button>("CloseButton").interactable);
        var content = itsScene.Find<Image>("HelpContent").sprite;
        Assert.Equal(new Color32(255, 255, 255, 255), content.texture.GetPixels32()[0]);

        Assert.EndsWith("help page 518,544", Click("PageButton2"));
        Assert.EndsWith("help page 6,64", Click("PageButton3"));
        Assert.EndsWith("help page 518,64", Click("PageButton4"));
        Assert.Contains("shown: none", Click("CloseButton"));
        Assert.False(fader.enabled);

        // Reopening help keeps the last page shown and the same content texture.
        Assert.EndsWith("help page 518,64", Click("HelpButton"));
        Assert.Same(content.texture, itsScene.Find<Image>("HelpContent").sprite.texture);
    }

    [Fact]
    public void AudioSliderSetsTheVolumeAndTheNextStartKeepsIt()
    {
        System.IO.File.Delete("PlayerPrefs.txt");
        Assert.Contains("shown: AudioSetting", Click("AudioButton"));
        var slider = itsScene.Find<Slider>("AudioSlider");
        Assert.True(slider.interactable);
        Assert.Equal(itsScene.Find<AudioVolumeManager>("AudioVolume").RefVolumePosition(), slider.value);
        itsScene.Drag("AudioSlider", 500f);
        // Position 500 gives (√101 − 1) / 100 ≈ 0.0905, the middle of the curve, and 1500 gives
        // full volume 1.
        Assert.Equal((Mathf.Pow(101f, 0.5f) - 1f) / 100f, AudioListener.volume, 5);
        itsScene.Drag("AudioSlider", 1500f);
        Assert.Equal(1f, AudioListener.volume, 5);
        itsScene.Drag("AudioSlider", 500f);
        Assert.Contains("shown: none", Click("CloseButtonA"));
        Assert.False(slider.interactable);

        itsScene.Dispose();
        itsScene = new MainScene();
        // The new scene starts at the 500 position dragged before closing, so its status begins
        // with volume 0.0905.
        Assert.StartsWith("volume 0.0905", itsScene.Status());
    }

    [Fact]
    public void SizeToggleSetsTheScreenSize()
    {
        // Starting at 800x600 makes that toggle the one shown on.
        Screen.SetResolution(800, 600, false);
        Assert.Contains("shown: WinSizeSetting", Click("WinSizeButton"));
        Assert.True(itsScene.Find<Toggle>("Size800x600").isOn);
        Assert.Contains("screen 1024x768", Click("Size1024x768"));
        Assert.False(itsScene.Find<Toggle>("Size800x600").isOn);
        Assert.Contains("shown: none", Click("CloseButtonW"));
    }
}
