/*
 * Serializable settings for one named clip; AudioMananger copies them into the AudioSource it
 * stores in source.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [Range(0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;

    [Range(0f, 1f)]
    public float spatialblend;

    [Range(0, 256)]
    public int prioriy;

    public bool loop;
    [HideInInspector]
    public AudioSource source;
}
