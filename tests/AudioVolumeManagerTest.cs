/*
 * Drives AudioVolumeManager on a bare GameObject. Positions from 0 to 1000 set
 * AudioListener.volume along a curve that LinearToPosition inverts. SavePrefs stores the position
 * under the key, so a fresh manager with the same key reads it back. An empty key stores nothing
 * and leaves the default of 700.
 */
using UnityEngine;
using Xunit;

// The engine and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AudioVolumeManagerTest
{
    private static AudioVolumeManager Load(string thePrefsKey)
    {
        var go = new GameObject("AudioVolume");
        // Kept inactive while the key and the default are written, so the manager's start-up code
        // reads these values once the object is activated.
        go.SetActive(false);
        go.AddComponent<AudioVolumeManager>();
        MainScene.Set(go, "itsPrefsKey", thePrefsKey);
        MainScene.Set(go, "itsDefaultPosition", 700);
        go.SetActive(true);
        return go.GetComponent<AudioVolumeManager>();
    }

    [Fact]
    public void PositionSetsVolumeOnTheCurveAndSurvivesTheNextStart()
    {
        System.IO.File.Delete("PlayerPrefs.txt");
        var manager = Load("TestVolume");
        manager.SetVolumePosition(0);
        Assert.Equal(0f, AudioListener.volume);
        manager.SetVolumePosition(1000);
        Assert.Equal(1f, AudioListener.volume, 5);
        manager.SetVolumePosition(321);
        Assert.Equal(321, manager.LinearToPosition(AudioListener.volume));

        manager.SavePrefs();
        Assert.Equal(321, Load("TestVolume").RefVolumePosition());
    }

    [Fact]
    public void EmptyKeySavesNothing()
    {
        var manager = Load("");
        Assert.Equal(700, manager.RefVolumePosition());
        manager.SetVolumePosition(123);
        manager.SavePrefs();
        Assert.Equal(-1, PlayerPrefs.GetInt("", -1));
    }
}
