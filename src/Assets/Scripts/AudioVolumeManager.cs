using UnityEngine;

public class AudioVolumeManager : MonoBehaviour
{
    [SerializeField] private string itsPrefsKey;
    [SerializeField] private int itsDefaultPosition;

    private int itsCurrentPosition;

    private void Awake()
    {
        if (0 < itsPrefsKey.Length) {
            // With an empty key PlayerPrefs is never read. Either way the position is held within
            // 0 to 1000.
            itsCurrentPosition = Mathf.Clamp(PlayerPrefs.GetInt(itsPrefsKey, itsDefaultPosition), 0, 1000);
        }
        else {
            itsCurrentPosition = Mathf.Clamp(itsDefaultPosition, 0, 1000);
        }
        SetAudioVolume(itsCurrentPosition);
    }

    public void SetVolumePosition(int thePosition)
    {
        itsCurrentPosition = Mathf.Clamp(thePosition, 0, 1000);
        SetAudioVolume(itsCurrentPosition);
    }

    /// <summary>
    /// Calculates volume position value corresponding a linear volume value.
    /// </summary>
    /// <remarks>
    /// The return value point is available for SetVolumePosition().
    /// </remarks>
    /// <param name="theLinearPosition">nominator of AudioListener.volume value.</param>
    /// <returns>a volume position value.</returns>
    public int LinearToPosition(float theLinearPosition)
    {
        // This is the inverse of SetAudioVolume, scaled to 0..1000. Example: a volume of 0.5 gives
        // log101(51) ≈ 0.852, so 852.
        return Mathf.RoundToInt(Mathf.Log(theLinearPosition * 100f + 1f, 101f) * 1000f);
    }

    public int RefVolumePosition()
    {
        return itsCurrentPosition;
    }

    /// <summary>
    /// Save last position to the player preference file if key is specified.
    /// </summary>
    public void SavePrefs()
    {
        if (0 < itsPrefsKey.Length) {
            PlayerPrefs.SetInt(itsPrefsKey, itsCurrentPosition);
        }
    }

    /// <summary>
    /// Set the volume of the audio listener.
    /// </summary>
    /// <param name="thePosition">volume position. range = (0, 1000).</param>
    private void SetAudioVolume(int thePosition)
    {
        // Exponential curve from position to volume: 0 gives 0, 1000 gives 1, and 500 gives
        // (101^0.5 - 1) / 100 ≈ 0.0905.
        AudioListener.volume = Mathf.Clamp01((Mathf.Pow(101f, thePosition * 0.001f) - 1f) / 100f);
    }
}
