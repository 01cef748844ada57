using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    AudioSource audioSource;
    // Start is called before the first frame update
    public void Start()
    {
        // Start plays the clip once, and Update below restarts it whenever it stops, so the music
        // loops.
        audioSource = GetComponent<AudioSource>();
        if (audioSource != null && !audioSource.isPlaying) {
            audioSource.Play();
        }
    }

    // Update is called once per frame
    public void Update()
    {
     if (!audioSource.isPlaying) {
            audioSource.Play();
        }   
    }
}
