/*
 * Main-menu commands: starts the game or the tutorial scene depending on a saved flag, quits the
 * app, and switches which of three menu canvases is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenuSetAndCommands : MonoBehaviour
{
    [Header("Scene index")]
    int gamePlaySceneIndex = 2;
    int tutorialSceneIndex= 3;
    [Header("Canavases")]
    [SerializeField] GameObject mainMenu;
   [SerializeField] GameObject settingMenu;
   [SerializeField] GameObject shop;
    private void Awake()
    {
        // Both submenus start hidden; mainMenu is left as it is set in the scene.
        settingMenu.SetActive(false);
        shop.SetActive(false);
    }
    public void Play()
    {
        // PlayerPrefs.GetInt returns 0 when "Tutorial" was never saved, so a first launch loads
        // scene 3; only a stored 1 loads gameplay scene 2.
        if (PlayerPrefs.GetInt("Tutorial")==1)
        {
            SceneManager.LoadScene(gamePlaySceneIndex);
        }
        else
        {
            SceneManager.LoadScene(tutorialSceneIndex);
        }
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Setting()
    {
        mainMenu.SetActive(false);
        settingMenu.SetActive(true);
    }
    public void RetrunToMainMenu()
    {
        // Hides both submenus, so the same call works when returning from either settings or the
        // shop.
        shop.SetActive(false);
        settingMenu.SetActive(false);
        mainMenu.SetActive(true);
    }
    public void Shop()
    {
        mainMenu.SetActive(false);
        shop.SetActive(true);
    }
}
