using UnityEngine;

public class LoseScene : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Frees the cursor the game locked, so the lose screen buttons can be clicked.
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
	}
	
}
