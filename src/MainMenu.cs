/*
 * Menu button handlers: load scene 1 to play, load scene 0 for the main menu, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {


    public void playGame (){

        SceneManager.LoadScene(1);

    }
    public void mainMenu() {

        SceneManager.LoadScene(0);

    }
    public void quitGame() {

        Debug.Log("QUIT!");
        Application.Quit();

    }

}
