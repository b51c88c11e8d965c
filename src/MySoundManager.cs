/*
 * Plays the click sound from the AudioSource wired into SoundClick.
 */
using UnityEngine;

public class MySoundManager : MonoBehaviour
{
    public AudioSource SoundClick;

    public void PlaySoundClick()
    {
        SoundClick.Play();
    }
}
