/*
 * Keeps one of the objects active at a time and shows its name in the text field; NextCamera steps
 * forward and wraps to the first object after the last.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;
    
    private int m_CurrentActiveObject;

    private void OnEnable()
    {
        // Only shows the current object's name; it does not change which objects are active.
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
    {
        // With 3 objects, index 2 gives 3 >= 3, so the next index wraps to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
