/*
 * Escape toggles a pause panel. Pausing sets Time.timeScale to 0, which halts scaled time, physics
 * and WaitForSeconds, and the static GameIsPaused exposes the state to other code. Settings swaps
 * the pause panel for the settings panel while the game stays paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseMenu : MonoBehaviour
{
    public static bool GameIsPaused = false;
    public GameObject pauseMenuUI;
    public GameObject settingsMenuUI;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused){
                Resume();
            } else {
                Pause();
            }
        }
    }

    public void Resume () {
        // Hides both panels, so Escape also closes the settings screen.
        pauseMenuUI.SetActive(false);
        settingsMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    void Pause () {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }
    public void MainMenu () {
        // Time.timeScale is global and persists across scene loads, so it is reset before leaving.
        Time.timeScale = 1f;
        GameIsPaused = false;
        SceneManager.LoadScene(0);
    }
    public void QuitGame() {
 
    Debug.Log("QUIT!");
    Application.Quit();

}
    public void Settings() {
        pauseMenuUI.SetActive(false);
        settingsMenuUI.SetActive(true);
    }

    }
