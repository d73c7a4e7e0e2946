/*
 * Loads scene index 1 once the attached VideoPlayer has stopped after playback advanced.
 * sceneIsChanged makes the load happen only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class GameVideoManager : MonoBehaviour
{
    VideoPlayer vidoplayer;

    private int mainMenuSceneNumber=1;
    private bool sceneIsChanged;

    private void Awake()
    {
        vidoplayer = GetComponent<VideoPlayer>();
    }

    private void Update()
    {
        if (!vidoplayer.isPlaying)
        {
            // Checking frame keeps the load from firing before playback has started.
            if (vidoplayer.frame > 0)
            {
                if (sceneIsChanged == true) return;

                sceneIsChanged = true;

                SceneManager.LoadScene(mainMenuSceneNumber);
            }
        }
    }
}
