using UnityEngine;

/// <summary>
/// On "UI/sfx": plays a sound effect once, loaded by its name.
/// </summary>
public class SFX : MonoBehaviour
{
    public void Play(string name)
    {
        GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>(name));
    }
}
