/*
 * Gives each configured Sound its own AudioSource in Awake, copying clip, volume and pitch, so
 * Play can look a sound up by name and start it.
 */
using UnityEngine;
using System;

public class Audiomanger : MonoBehaviour
{
    public Sound[] sounds;

    void Awake()
    {
        foreach (Sound s in sounds) {
        s.source = gameObject.AddComponent<AudioSource>();
        s.source.clip = s.clip;
        s.source.volume = s.volume;
        s.source.pitch = s.pitch;
        }
    }

    public void Play(string name) {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();

       // Playing the pokeball sound also stops the array's sixth entry.
       if (s.name == "pokeball") {
       sounds[5].source.Stop();
       }
    }
    
}

[System.Serializable]
public class Sound 
{
    public string name;

    public AudioClip clip;
    [Range(0f,1f)]
    public float volume;
    [Range(0f,1f)]
    public float pitch;


    [HideInInspector]
    public AudioSource source;
}
