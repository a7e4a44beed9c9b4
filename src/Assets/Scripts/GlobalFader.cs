/*
 * Fades one full-screen image's alpha linearly and runs a callback when each fade ends. The
 * instance that woke last is kept statically, and the static FadeIn and FadeOut act on it. Awake
 * covers the screen and Start fades in with the time and action left by SetStartAction, which must
 * therefore be called before that Start. A new fade replaces a running one, starting from the
 * alpha shown, and the replaced action never runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalFader : MonoBehaviour
{
    private static GlobalFader itsInstance;
    private static float itsStartTime;
    private static System.Action itsStartAction;

    private Image itsImage;
    private Color itsDefaultColor;
    private float itsFromAlpha;
    private float itsToAlpha;
    private float itsFadeTime;
    private float itsElapsed = -1f;    // negative while no fade runs
    private System.Action itsAction;


    private void Awake()
    {
        itsInstance = this;
        itsImage = GetComponent<Image>();
        itsDefaultColor = itsImage.color;
        // The screen starts covered.
        itsImage.color = new Color(itsDefaultColor.r, itsDefaultColor.g, itsDefaultColor.b, 1f);
        itsImage.enabled = true;
    }

    private void Start()
    {
        // Every Awake has run by now, whichever order they came in.
        FadeIn(itsStartTime, itsStartAction);
    }

    private void Update()
    {
        if (itsElapsed < 0f) {
            return;
        }
        itsElapsed += Time.deltaTime;
        // With a zero fade time, elapsed over 0 is infinite and clamps to 1, so the fade ends on
        // its first Update; a 0.5 s fade after ten 0.02 s frames has rate 0.4.
        var rate = Mathf.Clamp01(itsElapsed / itsFadeTime);
        var color = itsImage.color;
        color.a = itsFromAlpha + (itsToAlpha - itsFromAlpha) * rate;
        itsImage.color = color;
        if (1f <= rate) {
            // Fade done: ready for the next one before the action runs.
            var action = itsAction;
            itsElapsed = -1f;
            itsAction = null;
            itsImage.enabled = 0f < itsToAlpha;
            action?.Invoke();
        }
    }

    private void StartFade(Color theColor, float theAlpha, float theTime, System.Action theAction)
    {
        // A hidden image counts as alpha 0, so FadeOut after a finished FadeIn rises from 0.
        itsFromAlpha = itsImage.enabled ? itsImage.color.a : 0f;
        itsToAlpha = theAlpha;
        itsFadeTime = theTime;
        itsElapsed = 0f;
        itsAction = theAction;
        itsImage.color = new Color(theColor.r, theColor.g, theColor.b, itsFromAlpha);
        itsImage.enabled = true;
    }

    public static void SetStartAction(float theTime, System.Action theAction)
    {
        itsStartTime = theTime;
        itsStartAction = theAction;
    }

    public static void FadeOut(float theTime, System.Action theAction)
    {
        FadeOut(theTime, itsInstance.itsDefaultColor, theAction);
    }

    public static void FadeOut(float theTime, Color theColor, System.Action theAction)
    {
        itsInstance.StartFade(theColor, 1f, theTime, theAction);
    }

    public static void FadeIn(float theTime, System.Action theAction)
    {
        itsInstance.StartFade(itsInstance.itsImage.color, 0f, theTime, theAction);
    }
}
