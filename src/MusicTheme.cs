/*
 * Adjusts the attached AudioSource. ChangePitch adds a step, 0.05 by default or negative to lower
 * it. ResetPitch restores 1, and ChangeTheme picks downTheme or upTheme.
 */
using UnityEngine;

public class MusicTheme : MonoBehaviour
{
    public AudioClip upTheme, downTheme, talk;

    private AudioSource audioSrc;

    // Start is called before the first frame update
    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }
    public void ChangePitch(float inc = .05f) 
    {
        audioSrc.pitch += inc;
    }

    public void ResetPitch()
    {
        audioSrc.pitch = 1f;
    }

    /// <summary>
    /// Only the clip is assigned here; nothing here starts playback.
    /// </summary>
    public void ChangeTheme(bool down)
    {
        if (down)
        {
            audioSrc.clip = downTheme;
        }
        else
        {
            audioSrc.clip = upTheme;
        }
    }
}
