/*
 * Keeps one persistent sound player. The first instance survives scene loads as the static
 * instance, and later copies destroy themselves. Awake gives each Sound its own AudioSource
 * configured from that entry. Play finds a sound by name and plays it, or logs a warning. PlayBack
 * and PlayLoop only set the volume of the first AudioSource on the object, to 0.4 and 0.15.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    public static AudioManager instance;


    void Awake ()
    {
        DontDestroyOnLoad (gameObject);

        if (instance == null)
            instance = this;
        else
        {
            Destroy (gameObject);
            return;
        }

        foreach (Sound s in sounds)
        {
            // Each Sound keeps its own source so several clips can play at once with separate
            // volume, pitch and loop settings.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Start()
    {
        Play("MainSound");
    }


    public void Play (string name)
    {

        // Array.Find returns the first sound with that name, or null when none matches.
        Sound s = Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {
            Debug.LogWarning("No sound found");
            return;
        }

        s.source.Play();
    }

    public void PlayLoop(string name)
    {

        Sound s = Array.Find(sounds, sound => sound.name == name);


        // GetComponent returns the first AudioSource on this object, which is also the component
        // MenuScene enables and disables for music.
        gameObject.GetComponent<AudioSource>().volume = 0.15f;

        if (s == null)
        {
            Debug.LogWarning("No sound found");
            return;
        }
    }
    public void PlayBack(string name)
    {

        Sound s = Array.Find(sounds, sound => sound.name == name);


        gameObject.GetComponent<AudioSource>().volume = 0.4f;
        if (s == null)
        {
            Debug.LogWarning("No sound found");
            return;
        }
    }
}
