/*
 * Serializable pairing of a name with an FMOD Studio event path and its event instance.
 */
using UnityEngine;
using FMOD.Studio;

[System.Serializable]
public struct Sound
{
    public string name;
    public SoundData data;
}

[System.Serializable]
public struct SoundData
{
    public string eventString;
    [HideInInspector] public EventInstance eventInstance;
}
