using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Hides the menu and lets time run again, since a menu that is off no longer pauses the game.
    /// </summary>
    public void MenuOff()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
