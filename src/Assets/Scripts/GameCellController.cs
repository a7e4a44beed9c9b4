/*
 * Drives one board cell with a level from 0 to 4, shown as a number sprite and a gray back that
 * gets lighter as the level rises. Number sprites are shared by all cells through SetupClass,
 * which must run before the first SetLevel. A level of -1 marks a cell whose child renderers have
 * not been found yet: SetLevel finds them on first use, and ChangeLevel ignores such a cell.
 */
using UnityEngine;

public class GameCellController : MonoBehaviour
{
    private SpriteRenderer itsNumberRenderer;
    private SpriteRenderer itsBackRenderer;

    private int itsLevel = -1;

    private static Sprite[] itsNumberSprites;
    private static readonly Color[] itsColorTable = 
        { new Color(0.6000f, 0.6000f, 0.6000f), new Color(0.6666f, 0.6666f, 0.6666f), new Color(0.7333f, 0.7333f, 0.7333f), 
          new Color(0.8000f, 0.8000f, 0.8000f), new Color(0.8666f, 0.8666f, 0.8666f) };

    public void ChangeLevel(int theValue)
    {
        if (0 <= itsLevel) {
            // Change level.
            SetLevel((itsLevel + theValue) % 5);
        }
    }

    public void SetLevel(int theLevel)
    {
        if (itsLevel < 0) {
            // Setup components.
            var transform = this.transform;
            var number = transform.Find("CellNumber");
            var back = transform.Find("CellBack");
            itsNumberRenderer = number.GetComponent<SpriteRenderer>();
            itsBackRenderer = back.GetComponent<SpriteRenderer>();
            number.gameObject.SetActive(true);
            back.gameObject.SetActive(true);
        }

        itsLevel = theLevel;
        itsNumberRenderer.sprite = itsNumberSprites[itsLevel];
        itsBackRenderer.color = itsColorTable[itsLevel];
    }

    public int RefLevel()
    {
        return itsLevel;
    }

    public static void SetupClass(Sprite[] theSprites)
    {
        itsNumberSprites = theSprites;
    }
}
