/*
 * Runs configurable actions while the player is inside this trigger: E invokes interactAction and
 * G invokes interactAction2, and the prompt text shows only while the Player-tagged collider is
 * inside.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;

public class interactor : MonoBehaviour
{
    public KeyCode interactKey;
    public UnityEvent interactAction;
    public UnityEvent interactAction2;
    public TextMeshProUGUI text;
    public bool isDresserOpened=false;
    public bool isInRange=false;
    public bool isClicked=false;


    // Start is called before the first frame update
    void Start()
    {
        text.enabled=false;
    }

    // Update is called once per frame
    void Update()
    {
        if(isInRange == true){
            // GetKey is true on every frame the key is held, so actions are invoked repeatedly; E
            // wins if both keys are held.
            if (Input.GetKey(KeyCode.E)){
            interactAction.Invoke();
            }else if (Input.GetKey(KeyCode.G)){
                interactAction2.Invoke();
            }

            
           
           
        }
        
    }

    void OnTriggerEnter2D(Collider2D collision){
        if (collision.gameObject.CompareTag("Player")){
            Debug.Log("Girildi");
            isInRange=true;
            text.enabled=true;
        }
  
    }

    void OnTriggerExit2D(Collider2D collision){
        if (collision.gameObject.CompareTag("Player")){
            Debug.Log("Karakter Çıktı");
            isInRange=false;
            text.enabled=false;
        }
  
    }
}
