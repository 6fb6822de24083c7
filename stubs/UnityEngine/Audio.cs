// Stand-in for the Unity engine's audio and resources (not the engine itself): the audio device
// prints what it plays; Resources.Load finds the files under Resources/ beside the program.
using System;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float minDistance = 1.0f;
        public bool loop;
        public AudioClip clip;
        public float volume = 1.0f;

        public void Play() { Console.WriteLine("audio: " + name + " plays " + clip.name + (loop ? " (loop)" : "")); }
        public void Stop() { Console.WriteLine("audio: " + name + " stops"); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("audio: " + name + " plays " + clip.name); }
    }

    public static class Resources
    {
        // Null when there is no such file.
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, file + ".*").Length == 0) return null;
            return new AudioClip { name = file };
        }
    }
}
