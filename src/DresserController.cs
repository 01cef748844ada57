/*
 * Builds a six-digit guess in the shared GuessText preference as dressers named Dresser1, Dresser2
 * or Dresser3 are opened, each adding its own digit. Once six digits are in, the sequence 112223
 * sets isDoorOpened to 1, which the door checks before opening; any other sequence clears the
 * guess and sets it to 0. Opening and closing also swap the sprite, play a clip and update the
 * prompt text. A dresser must be closed with DresserControlClosed before it can add another digit.
 */
using UnityEngine;
using TMPro ;

public class DresserController : MonoBehaviour
{
    public Animator animator;
    public Sprite openSprite;
    public Sprite closedSprite;
    public SpriteRenderer spriteRenderer;
    public bool isOpen;
    public TextMeshProUGUI text;
    public TextMeshProUGUI combinationText;
    public TextMeshProUGUI keyCounter;
    private int count1=0;
    private int count2=0;
    private int count3=0;
    AudioSource audio;
    public AudioClip audioClip;
    public AudioClip audioClip2;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer=GetComponent<SpriteRenderer>();
        // Every dresser clears the shared guess on start, so play begins with an empty string.
        PlayerPrefs.SetString("GuessText","");
        audio = GetComponent<AudioSource>();

        
    }
    public void DresserControl(){
        
        if (isOpen==false){
            string guess=PlayerPrefs.GetString("GuessText");
            audio.clip=audioClip2;
            if(!audio.isPlaying && audio != null)
                audio.Play();
            // Digits are added only while the guess is under six; an object with any other name
            // still opens but adds nothing.
            if (guess.Length<6){
                if (this.gameObject.name=="Dresser1"){
                    count1=count1+1;
                    guess=guess+"1";
                    PlayerPrefs.SetString("GuessText",guess);
                }else if (this.gameObject.name=="Dresser2"){
                    count2=count2+1;
                    guess=guess+"2";
                    PlayerPrefs.SetString("GuessText",guess);
                }else if (this.gameObject.name=="Dresser3"){
                    count3=count3+1;
                    guess=guess+"3";
                    PlayerPrefs.SetString("GuessText",guess);
                } 
                  
            }
            Debug.Log(guess);
            if (guess.Length==6){
                // For example, opening dressers 1, 1, 2, 2, 2, 3 in that order yields "112223".
                if (guess=="112223"){
                PlayerPrefs.SetInt("isDoorOpened",1);
                keyCounter.text="1";
                combinationText.text="You have found the key.";
                }else{
                    // Clearing the guess lets the next six openings start a fresh attempt.
                    guess="";
                    PlayerPrefs.SetString("GuessText",guess);
                    combinationText.text="Try another combination.";
                    PlayerPrefs.SetInt("isDoorOpened",0);
                }
            
            }
            
            // Set even when no digit was added, so each open/close cycle adds at most one digit.
            isOpen=true;
            Debug.Log("Dresser Opened");
            text.text="Press G to close";
            spriteRenderer.sprite=openSprite;
            
        }


    }
    public void DresserControlClosed(){
        
        if (isOpen==true){
            audio.clip= audioClip;
            audio.Play();
            isOpen=false;

            Debug.Log("DresserClosed");
            text.text="Press E to open";
            spriteRenderer.sprite=closedSprite;
            
        }
    }
}
