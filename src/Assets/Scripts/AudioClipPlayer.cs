/*
 * Plays the cut and clear one-shot sounds through static calls, each with its own inspector-set
 * clip and volume.
 */
using UnityEngine;

public class AudioClipPlayer : MonoBehaviour
{
    [SerializeField] private AudioClip itsCutClip;
    [SerializeField] private float itsCutVolume;
    [SerializeField] private AudioClip itsClearClip;
    [SerializeField] private float itsClearVolume;

    private static AudioClipPlayer itsPlayerInstance;
    private static AudioSource itsAudio;

    private void Awake()
    {
        // The last instance to run Awake serves all static calls, so PlayCut and PlayClear need
        // one to have woken first.
        itsPlayerInstance = this;
        itsAudio = GetComponent<AudioSource>();
    }

    public static void PlayCut()
    {
        itsAudio.PlayOneShot(itsPlayerInstance.itsCutClip, itsPlayerInstance.itsCutVolume);
    }

    public static void PlayClear()
    {
        itsAudio.PlayOneShot(itsPlayerInstance.itsClearClip, itsPlayerInstance.itsClearVolume);
    }
}
