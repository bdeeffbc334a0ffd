using UnityEditor;
using UnityEditor.SceneManagement;
using UnityEngine;

public class ExitGameBehaviour : MonoBehaviour 
{

	public void Quit()
    {
        EditorApplication.isPlaying = false;
    }
}
