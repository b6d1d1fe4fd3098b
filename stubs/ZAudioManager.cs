// Stand-in for the audio asset (Singleton<T> and Z.ZAudioManager): PlaySound writes the clip's name.
using UnityEngine;

public class Singleton<T> where T : new()
{
    static T instance;
    public static T Instance { get { if (instance == null) instance = new T(); return instance; } }
}

namespace Z
{
    public class ZAudioManager
    {
        public void PlaySound(AudioClip clip) { Engine.Out.WriteLine("sound: " + clip.name); }
    }
}
