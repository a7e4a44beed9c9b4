using UnityEngine;
using UnityEngine.UI;

public class UiButtonSwitcher : MonoBehaviour
{
    public void SetInteractable(bool theFlag)
    {
        // The button may sit in a panel that was never active: no Awake is relied on.
        GetComponent<Button>().interactable = theFlag;
    }
}
