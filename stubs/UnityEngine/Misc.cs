// Stand-in for the Unity engine: PlayerPrefs in memory, Debug, audio that makes no sound, renderers and blank assets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    // the device
    public static class Handheld
    {
        /// <summary>
        /// Only logs a line here, while Unity's Handheld.Vibrate makes the device vibrate.
        /// </summary>
        public static void Vibrate() => Debug.Log("vibrate");
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // plays in real time; a source with no clip plays until it is stopped
    public class AudioSource : Component
    {
        public AudioClip clip;
        bool playing, paused;
        float played;

        public bool isPlaying => playing && !paused;

        public void Play()
        {
            playing = true;
            paused = false;
            played = 0;
        }

        public void Stop() => playing = paused = false;
        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        internal void Advance(float seconds)
        {
            if (isPlaying && clip != null && (played += seconds) >= clip.length)
            {
                playing = false;
            }
        }
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Plain fields that drive no particles here, while Unity's startSpeed and emissionRate
        /// change what the particle system emits.
        /// </summary>
        public float startSpeed;
        public float emissionRate;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
