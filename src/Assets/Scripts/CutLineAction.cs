/*
 * Flashes a cut-line image for 0.1 seconds per ShowLine call, with the sprite taken from
 * GameSpriteProvider.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutLineAction : MonoBehaviour
{
    private Image itsImage;

    private void Awake()
    {
        itsImage = GetComponent<Image>();
        itsImage.sprite = GameSpriteProvider.GetCutLine();
    }

    public void ShowLine()
    {
        itsImage.enabled = true;
        // Overlapping calls each start their own coroutine, and the earliest one to finish hides
        // the line.
        StartCoroutine(LineSequence());
    }

    private System.Collections.IEnumerator LineSequence()
    {
        yield return new WaitForSeconds(0.1f);

        itsImage.enabled = false;
    }
}
