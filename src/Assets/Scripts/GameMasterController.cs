/*
 * Starts and ends a play session. The callback given to GlobalFader.SetStartAction waits 0.1
 * seconds, then calls SetActive(true) on the MouseClickDispatcher, makes the quit, help, audio and
 * window-size buttons interactable and opens the game field. CommandQuit reverses each of those
 * steps before a 0.5 second fade-out.
 */
using UnityEngine;

public class GameMasterController : MonoBehaviour
{
    [SerializeField] private GameFieldController itsGameField;
    [SerializeField] private UiButtonSwitcher itsQuitButton;
    [SerializeField] private UiButtonSwitcher itsHelpButton;
    [SerializeField] private UiButtonSwitcher itsAudioButton;
    [SerializeField] private UiButtonSwitcher itsWinSizeButton;

    private void Awake()
    {
        GlobalFader.SetStartAction(0.5f, () => { StartCoroutine(OpeningSequence()); });
    }

    private System.Collections.IEnumerator OpeningSequence()
    {
        yield return new WaitForSeconds(0.1f);

        GetComponent<MouseClickDispatcher>().SetActive(true);
        itsQuitButton.SetInteractable(true);
        itsHelpButton.SetInteractable(true);
        itsAudioButton.SetInteractable(true);
        itsWinSizeButton.SetInteractable(true);
        itsGameField.OpenGame();
    }

    public void CommandQuit()
    {
        GetComponent<MouseClickDispatcher>().SetActive(false);
        itsQuitButton.SetInteractable(false);
        itsHelpButton.SetInteractable(false);
        itsAudioButton.SetInteractable(false);
        itsWinSizeButton.SetInteractable(false);
        itsGameField.CloseGame();
        GlobalFader.FadeOut(0.5f, () => { StartCoroutine(QuitSequence()); });
    }

    private System.Collections.IEnumerator QuitSequence()
    {
        yield return new WaitForSeconds(0.1f);

        // Application.Quit has no effect in the editor, so only a log line is printed there.
        if (Application.isEditor) {
            print("QUIT");
        }
        else {
            Application.Quit();
        }
    }
}
