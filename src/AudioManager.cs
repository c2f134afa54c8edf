/*
 * Keeps one persistent audio object that owns an AudioSource for each configured Sound and plays
 * or stops them by name. All sources go through one mixer group. Awake builds the sources, and
 * Start begins the "Theme" track and mutes the mixer if the saved sound preference is "Off".
 */
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine;
using System;
public class AudioManager : MonoBehaviour
{

    public Sound[] sounds;
    public static AudioManager instance;
    public AudioMixerGroup audMixGroup;
    public AudioMixer audioMix;
    string sceneName;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;

        }
        else
        {
            Destroy(gameObject);
            // Returning here stops a duplicate from adding AudioSources before it is destroyed.
            return;
        }
        DontDestroyOnLoad(gameObject);
        

        foreach (Sound s in sounds)
        {
            
               s.source = gameObject.AddComponent<AudioSource>();
                s.source.outputAudioMixerGroup = audMixGroup;
                s.source.clip = s.clip;
                s.source.volume = s.volume;
                s.source.pitch = s.pitch;
                s.source.loop = s.loop;
        }
    
    }

    // Start is called before the first frame update
    void Start()
    {
        
        Play("Theme");
        
        if(PlayerPrefs.GetString("Sound") == "Off")
        {
            // -80 dB is the bottom of the mixer's range, and it silences everything because Awake
            // routed every source to audMixGroup.
            audioMix.SetFloat("volume", -80);
        }
            
    }

    public void Play(string name) 
    {
        // This finds the first Sound with a matching name. An unknown name is logged and the
        // method returns instead of throwing.
        Sound s = Array.Find(sounds,sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("Sound: " + name+" not found(");
            return;
        }
        s.source.Play();
    }
        public void Stop(string name)
        {
            Sound s = Array.Find(sounds, sound => sound.name == name);
            if (s == null)
            {
                Debug.Log("Sound: " + name + " not found(");
                return;
            }
            s.source.Stop();
        }
    }
