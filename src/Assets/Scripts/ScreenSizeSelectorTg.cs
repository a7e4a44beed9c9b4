/*
 * Treats the toggles as a radio group paired by index with screen sizes: switching one on sets
 * that windowed resolution and quietly marks only it on; switching one off does nothing. Enabling
 * marks whichever size equals the current screen, and none if no entry matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenSizeSelectorTg : MonoBehaviour
{
    [SerializeField] private Toggle[] itsSizeToggle;
    [SerializeField] private Vector2Int[] itsScreenSize;


    private void Awake()
    {
        for (int i = 0; i < itsSizeToggle.Length; ++i) {
            var slot = i;
            itsSizeToggle[i].onValueChanged.AddListener((theIsOn) => { SelectSize(slot, theIsOn); });
        }
    }

    private void SelectSize(int theSlot, bool theIsOn)
    {
        if (theIsOn) {
            Screen.SetResolution(itsScreenSize[theSlot].x, itsScreenSize[theSlot].y, false);
            for (int i = 0; i < itsSizeToggle.Length; ++i) {
                itsSizeToggle[i].SetIsOnWithoutNotify(i == theSlot);
            }
        }
    }

    public void SetOperationAvail(bool theFlag)
    {
        for (int i = 0; i < itsSizeToggle.Length; ++i) {
            itsSizeToggle[i].interactable = theFlag;
            if (theFlag) {
                itsSizeToggle[i].SetIsOnWithoutNotify(itsScreenSize[i].x == Screen.width && itsScreenSize[i].y == Screen.height);
            }
        }
    }
}
