/* Stand-in for the Unity engine's audio: there is no sound device, so a source prints
 * "<object> plays <clip>" when a clip starts. Clips are blank placeholders with a name.
 */
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume;
        public float pitch;
        public float spatialBlend;
        public int priority;
        public bool loop;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(gameObject.name + " plays " + clip.name);
        }
    }
}
