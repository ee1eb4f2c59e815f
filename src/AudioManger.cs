using UnityEngine;

public class AudioManger : MonoBehaviour
{
    public static AudioManger Instance;

    public enum SoundName
    {
        MustKill,
    }

    public AudioSource[] sounds;//by SoundName

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(SoundName name)
    {
        sounds[(int)name].Play();
    }
}
