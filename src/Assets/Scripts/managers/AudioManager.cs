/*
 * Keeps the last awakened manager in Instance; PlayButton plays buttonClip through its object's
 * AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public static AudioManager Instance;
    public AudioClip buttonClip;

    void Awake ()
    {
        Instance = this;
    }

    //звук нажатия на кнопку
    public void PlayButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonClip);
    }
}
