/*
 * When the Player-tagged collider enters this trigger the shared dresser guess is cleared, and on
 * leaving the combination prompt is reset, so each visit starts fresh.
 */
using UnityEngine;
using TMPro;

public class interactArea : MonoBehaviour
{
    public TextMeshProUGUI combinationText;
    private void OnTriggerEnter2D(Collider2D collision){
        if(collision.gameObject.CompareTag("Player")){
            PlayerPrefs.SetString("GuessText","");
            Debug.Log("Enter");
        }
        
    }
    private void OnTriggerExit2D(Collider2D collision){
        if(collision.gameObject.CompareTag("Player")){
            combinationText.text="Find true combination to get key.";
            Debug.Log("Exit");
        }
    }
}
