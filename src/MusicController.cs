using UnityEngine;

/// <summary>
/// On "UI/music": plays the songs on its AudioSource.
/// </summary>
public class MusicController : MonoBehaviour
{
    public AudioClip MenuSong;

    public void PlayMenuSong()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = MenuSong;
        source.Play();
    }
}
