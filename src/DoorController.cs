using UnityEngine;
using TMPro;
public class DoorController : MonoBehaviour
{
    public bool isOpen=false;
    public SpriteRenderer SpriteRenderer;
    public Sprite open;
    public Sprite close;
    public TextMeshProUGUI text;
    public GameObject door;
    AudioSource audioSource;
    public AudioClip clip1;
    public AudioClip clip2;

    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer = GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Opens only when a dresser has stored isDoorOpened as 1, which happens on the correct code.
    /// doorControlClose shuts it again.
    /// </summary>
    public void doorControl(){
                
        if(isOpen==false){ 
            if (PlayerPrefs.GetInt("isDoorOpened")==1){
                // The open sound is skipped if another clip is still playing, but the door still
                // opens.
                if (audioSource != null && !audioSource.isPlaying) {
                    audioSource.clip = clip1;
                    audioSource.Play();
                }
                isOpen=true;
                SpriteRenderer.sprite=open;
                // Disabling the door's collider is what lets the player pass through.
                door.GetComponent<Collider2D>().enabled = false;            
            }else{
                text.text="Find key to open the door";
            }
            
        }
        
        
        
        
    }

    public void doorControlClose (){
        if(isOpen==true){
            audioSource.clip = clip2;
            audioSource.Play();
            isOpen=false;
            SpriteRenderer.sprite=close;
            door.GetComponent<Collider2D>().enabled = true;
        }
    }
}
