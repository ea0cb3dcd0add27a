/*
 * On pointer click, loads the path of SceneManager.GetSceneAt(0), the first currently loaded
 * scene, replacing all loaded scenes.
 */
using UnityStandardAssets.SceneUtils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{    
    public void OnPointerClick(PointerEventData data)
    {
        SceneManager.LoadScene (SceneManager.GetSceneAt(0).path);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
