/*
 * Keeps one audio object alive across scenes. On Awake it becomes the shared Instance, gives each
 * configured Sound its own AudioSource on this GameObject and starts the ones flagged to play on
 * awake. After that, PlayClip plays a sound by its name.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    [SerializeField] Sound[] sounds;

    void Awake()
    {
        if( Instance != null && Instance != this)
        {
            Destroy(this);
            return;
        }

        Instance = this;

        DontDestroyOnLoad(this);

        foreach(Sound sound in sounds)
        {
            sound.audioSourceToAssign = gameObject.AddComponent<AudioSource>();

            sound.audioSourceToAssign.clip = sound._audioClip;

            if(sound._playOnAwake)
            {
                sound.audioSourceToAssign.Play();
            }
        }
    }

    public void PlayClip(string clipName)
    {
        // Array.Find returns the first Sound whose name matches, so when names repeat the later
        // entries never play; with no match it returns null and the error below is logged.
        Sound soundToPlay = System.Array.Find(sounds, dummyFind => dummyFind._clipName == clipName);

        if(soundToPlay != null)
        {
            soundToPlay.audioSourceToAssign.Play();
            return;
        }

        Debug.LogError("Trying to play non existing clip: " + clipName);
    }
}
