/*
 * Plays one of three assigned background clips through the AudioSource on this GameObject, and
 * exposes the first instance as a static handle so other scripts can switch or stop the music.
 * Awake caches the AudioSource, so it must run before any play call.
 */
using UnityEngine;

public class AudioManagerBG : MonoBehaviour
{

    public AudioClip M1Clip;
    public AudioClip M2Clip;
    public AudioClip M3Clip;
    public static AudioManagerBG _instance;
    AudioSource audiosource;
    bool Cry;

    void Awake()
    {
        // Only the first instance to wake is stored; later ones stay active but aren't reachable
        // through _instance.
        if (!_instance)
        {
            _instance = this;
        }
        if (!audiosource)
        {
            audiosource = GetComponent<AudioSource>();
        }

    }
  
	void Update ()
    {
    }

    public void playModeOne()
    {
        // Assigning a clip and calling Play replaces whatever was playing and starts from the
        // beginning.
        audiosource.clip = M1Clip;
        audiosource.Play();
    }
    public void playModeTwo()
    {
        audiosource.clip = M2Clip;
        audiosource.Play();
    }
    public void playModeThree()
    {
        audiosource.clip = M3Clip;
        audiosource.Play();
    }
    public void stopMusic()
    {
        audiosource.Stop();
    }

}
