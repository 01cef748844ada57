/*
 * Loads the outro scene when any collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ender : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D collision){
        SceneManager.LoadScene("outro");
    }
}
