/*
 * Loads a scene by its build index, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenSceneBehaviour : MonoBehaviour
{
    public void LoadSceneFromIndex(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
}
