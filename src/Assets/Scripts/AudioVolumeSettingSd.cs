/*
 * Ties a slider to the volume manager: each change is rounded and stored as the volume position.
 * Enabling loads the position into the slider, then unlocks it; disabling saves prefs and locks
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioVolumeSettingSd : MonoBehaviour
{
    [SerializeField] private Slider itsSlider;
    [SerializeField] private AudioVolumeManager itsVolumeManager;


    private void Awake()
    {
        itsSlider.onValueChanged.AddListener((theValue) => { itsVolumeManager.SetVolumePosition(Mathf.RoundToInt(theValue)); });
    }

    public void SetOperationAvail(bool theFlag)
    {
        if (theFlag) {
            itsSlider.value = itsVolumeManager.RefVolumePosition();
        }
        else {
            itsVolumeManager.SavePrefs();
        }
        itsSlider.interactable = theFlag;
    }
}
