/*
 * Creates one AudioSource per Sound entry in Awake, copying that entry's settings, and plays a
 * source by matching its name.
 */
using System;
using UnityEngine;

public class AudioMananger : MonoBehaviour
{
    public Sound[] sounds;

    private void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.spatialBlend = s.spatialblend;
            s.source.priority = s.prioriy;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        // With duplicate names, the first entry in the array is the one played.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }
}
