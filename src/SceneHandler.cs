/*
 * Button handlers that load the Menu or Game scene by name, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneHandler : MonoBehaviour
{
    public void mainMenu() {
        SceneManager.LoadScene("Menu");
    }

    public void quit() {
        Application.Quit();
    }
    public void playAgain() {
        SceneManager.LoadScene("Game");
    }
}
