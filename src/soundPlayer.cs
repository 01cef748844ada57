using UnityEngine;

public class soundPlayer : MonoBehaviour
{
    // Start is called before the first frame update
    AudioSource audioSource;
    public AudioClip clip1;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
            // Only assigns clip1 if nothing is already playing, so a clip started earlier is not
            // cut off.
            if (audioSource != null && !audioSource.isPlaying) {
                audioSource.clip=clip1;
                audioSource.Play();
            }
    }
}
