using UnityEngine;
using UnityEngine.SceneManagement;

public class start : MonoBehaviour
{
    /// <summary>
    /// Loads the scene named "Game", which must be in the build settings.
    /// </summary>
    public void startGame(){
        SceneManager.LoadScene("Game");
    }
}
