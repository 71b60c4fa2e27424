/*
 * Inspector data for one sound: a clip, the name PlayClip looks it up by, and whether it starts on
 * awake.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    /// <summary>
    /// Filled in at runtime by AudioManager.Awake, so it is hidden from the inspector.
    /// </summary>
    [HideInInspector] public AudioSource audioSourceToAssign;

    [SerializeField] AudioClip audioClip;
    [SerializeField] string clipName;
    [SerializeField] bool playOnAwake;

    public AudioClip _audioClip { get { return audioClip; } }
    public string _clipName { get { return clipName; } }
    public bool _playOnAwake { get { return playOnAwake; } }
}
