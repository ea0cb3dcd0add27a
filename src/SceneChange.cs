using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each loader takes a scene name that must match a scene in the build settings, or loading fails
/// at runtime.
/// </summary>
public class SceneChange : MonoBehaviour
{
    // Load the novice level
    public void EasyLevel()
    {
        SceneManager.LoadScene("Novice"); // load the easy maze
    }
    // load the intermediate level
    public void MediumLevel()
    {
        SceneManager.LoadScene("Intermediate");
    }
    // load the hard level
    public void HardLeve()
    {
        SceneManager.LoadScene("Expert");
    }
    // load the extreme level
    public void ExtremeLevel()
    {
        SceneManager.LoadScene("Extreme");
    }
    // load the open level
    public void OpenScene()
    {
        SceneManager.LoadScene("OpenScene");
    }
    // quit the sytem
    public void Quit()
    {
        // Application.Quit has no effect inside the editor, only in a built player.
        Application.Quit(); // close the application
    }
}
