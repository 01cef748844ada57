/*
 * Shows a full-screen note when a paper object is opened: it picks sprite1, sprite2 or sprite3 by
 * whether this object is named paper1, paper2 or paper3, puts it on the shared paper1 display,
 * shows the background and text, and freezes game time. close hides them again and sets time scale
 * back to 1. Objects with any other name only play the sound.
 */
using UnityEngine;
using TMPro;

public class PaperController : MonoBehaviour
{
    int interactedPaper = 0;
    public GameObject background;
    public GameObject paper1;
    public TextMeshProUGUI text;
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    AudioSource audioSource;
    public AudioClip ac1;
    public AudioClip ac2;
    // Start is called before the first frame update
    void Start()
    {   
        background.active=false;
        paper1.active=false;
        text.enabled=false;
        audioSource = GetComponent<AudioSource>();

        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void open() {
         // The clip starts only if nothing is sounding on this source, so a press during the
         // previous clip stays silent.
         if (audioSource != null && !audioSource.isPlaying) {
            audioSource.clip = ac1;
            audioSource.Play();
          }   
        
        if (this.gameObject.name=="paper1"){
            paper1.GetComponent<SpriteRenderer>().sprite=sprite1;
            // Time scale 0 halts time-based movement while the note is read; close must be called
            // to undo it.
            Time.timeScale=0;
            background.active=true;
            paper1.active=true;
            text.enabled=true;

        }else if(this.gameObject.name=="paper2"){
            paper1.GetComponent<SpriteRenderer>().sprite=sprite2;
            Time.timeScale=0;
            background.active=true;
            paper1.active=true;
            text.enabled=true;
        }else if(this.gameObject.name=="paper3"){
            paper1.GetComponent<SpriteRenderer>().sprite=sprite3;
            Time.timeScale=0;
            background.active=true;
            paper1.active=true;
            text.enabled=true;
        }
    }

    public void close () {
        if (audioSource != null && !audioSource.isPlaying) {
            audioSource.clip = ac2;
            audioSource.Play();
        }

        if (this.gameObject.name=="paper1"){
            Time.timeScale=1;
            background.active=false;
            paper1.active=false;
            text.enabled=false;

        }else if(this.gameObject.name=="paper2"){
            Time.timeScale=1;
            background.active=false;
            paper1.active=false;
            text.enabled=false;
        }else if(this.gameObject.name=="paper3"){
            Time.timeScale=1;
            background.active=false;
            paper1.active=false;
            text.enabled=false;
        }
    }





}
