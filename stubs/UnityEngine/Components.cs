// Stand-in for the Unity engine, not the real one: SpriteRenderer keeps its colour and whether it
// shows, and nothing is drawn; AudioSource.PlayOneShot prints "sound NAME" in place of a speaker.
using System;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }
}
