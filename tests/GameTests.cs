/*
 * Plays the 4 by 4 field through MainScene clicks and timed steps. Console output is captured to
 * see which clips play, and a fixed random seed makes shuffles repeat. Most cases step past the
 * opening fade and reset the field to all twos, then check the field text, button states, sprites
 * and flash images.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of the field, clicked through the host's Main scene.
public class GameTests : System.IDisposable
{
    /// <summary>
    /// Field text after a reset: four rows of four cells, each 2.
    /// </summary>
    private const string itsAllAtTwo = "2 2 2 2\n2 2 2 2\n2 2 2 2\n2 2 2 2\n";

    private readonly StringWriter itsOutput = new StringWriter();
    private readonly MainScene itsScene;

    public GameTests()
    {
        // Clip playback shows up as "play ..." lines on the console, so this writer collects them
        // for the checks below.
        System.Console.SetOut(itsOutput);
        Random.InitState(7);
        itsScene = new MainScene();
    }

    public void Dispose()
    {
        itsScene.Dispose();
    }

    private void Click(string theName)
    {
        itsScene.Click(theName);
        // A 0.02 s frame leaves the click's later timed effects, such as the cut line flash and
        // the clear clip, still ahead.
        itsScene.Step(0.02f);
    }

    private bool Shown(string theImage)
    {
        return itsScene.Find<Image>(theImage).enabled;
    }

    [Fact]
    public void StartOpensTheGameAfterTheFade()
    {
        // At 0.1 s the start fade still holds the buttons, so the cut below changes nothing and
        // the field is still all twos.
        itsScene.Step(0.1f);
        Click("CutButtonUL");
        Assert.Equal(itsAllAtTwo, itsScene.Field());

        itsScene.Step(1f);
        Assert.True(itsScene.Find<Button>("CutButtonUL").interactable);
        Assert.True(itsScene.Find<Button>("QuitButton").interactable);
        Assert.NotEqual(itsAllAtTwo, itsScene.Field());
        Assert.Equal(Application.version, itsScene.Find<TMPro.TextMeshProUGUI>("VersionText").text);
        Assert.Same(GameSpriteProvider.GetButton()[0], itsScene.Find<Image>("CutButtonUL").sprite);
        Assert.Same(GameSpriteProvider.GetButton()[4], itsScene.Find<Image>("QuitButton").sprite);
        Assert.False(Shown("Fader"));
    }

    [Fact]
    public void CutMovesTheTwoLinesBesideItAndFlashesItsCutLine()
    {
        itsScene.Step(1f);
        Click("ResetButton");
        Click("CutButtonUL");
        // The UL cut adds 1 down the first column and takes 1 from the second, so 2 2 becomes 3 1
        // in every row.
        Assert.Equal("3 1 2 2\n3 1 2 2\n3 1 2 2\n3 1 2 2\n", itsScene.Field());
        Assert.Contains("play cut", itsOutput.ToString());
        // The flash is on 0.08 s after the click and off by 0.12 s.
        itsScene.Step(0.06f);
        Assert.True(Shown("CutLine0"));
        itsScene.Step(0.04f);
        Assert.False(Shown("CutLine0"));

        Click("ResetButton");
        Click("CutButtonRU");
        Assert.Equal("3 3 3 3\n1 1 1 1\n2 2 2 2\n2 2 2 2\n", itsScene.Field());
        Assert.True(Shown("CutLine3"));
    }

    [Fact]
    public void SolvingPlaysTheClearClipLater()
    {
        itsScene.Step(1f);
        Click("ResetButton");
        Click("CutButtonUL");
        Click("CutButtonDL");
        Assert.Equal(itsAllAtTwo, itsScene.Field());
        // The clear clip waits: it has not played 0.12 s after the solving cut, and it has played
        // by 0.22 s.
        itsScene.Step(0.1f);
        Assert.DoesNotContain("play clear", itsOutput.ToString());
        itsScene.Step(0.1f);
        Assert.Contains("play clear", itsOutput.ToString());
    }

    [Fact]
    public void ShuffleChangesTheFieldSilently()
    {
        itsScene.Step(1f);
        Click("ResetButton");
        Click("ShuffleButton");
        Assert.NotEqual(itsAllAtTwo, itsScene.Field());
        Assert.DoesNotContain("play", itsOutput.ToString());
    }

    [Fact]
    public void ResetPutsEveryCellBackAtTwo()
    {
        itsScene.Step(1f);
        Click("ResetButton");
        Assert.Equal(itsAllAtTwo, itsScene.Field());
    }

    [Fact]
    public void QuitRefusesClicksAndEndsTheApplication()
    {
        var quit = false;
        Application.quitting += () => { quit = true; };
        itsScene.Step(1f);
        var field = itsScene.Field();
        Click("QuitButton");
        Assert.False(itsScene.Find<Button>("ResetButton").interactable);
        // Forcing the button back on shows that the quit state itself ignores clicks, not only the
        // disabled button.
        itsScene.Find<Button>("ResetButton").interactable = true;
        Click("ResetButton");
        Assert.Equal(field, itsScene.Field());
        Assert.False(quit);

        // The application quits only after a further second.
        itsScene.Step(1f);
        Assert.True(quit);
    }

    [Fact]
    public void FiveCutsAlongOneLineGiveBackTheField()
    {
        itsScene.Step(1f);
        var field = itsScene.Field();
        for (int i = 0; i < 5; ++i) {
            // Five cuts along one line must bring every cell back, so the change a cut makes
            // returns to the start after five repeats.
            Click("CutButtonLD");
        }
        Assert.Equal(field, itsScene.Field());
    }
}
