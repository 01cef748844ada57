using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
    public GameObject pauseCanvas;
    
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start, so the first Escape press opens the menu.
        pauseCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)){
            pauseGame();
        }
    }

    public void pauseGame(){
        // A timeScale of 0 counts as paused, and any other value counts as running, so one call
        // toggles between the two. Paper notes also set timeScale to 0, so Escape while a note is
        // open resumes time.
        if(Time.timeScale!=0){
            pauseCanvas.SetActive(true);
            Time.timeScale =0;
        }else{
            pauseCanvas.SetActive(false);
            Time.timeScale =1;
        }
        
    }

    public void mainMenu(){
        // Resets time first because timeScale persists across scene loads.
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }
}
