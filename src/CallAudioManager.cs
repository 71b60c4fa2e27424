/*
 * Forwards clip names to the AudioManager singleton, so Inspector-wired events can play sounds.
 */
using UnityEngine;

public class CallAudioManager : MonoBehaviour
{
    public void PlayClip(string clipName)
    {
        AudioManager.Instance.PlayClip(clipName);
    }
}
