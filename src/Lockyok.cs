/*
 * Unlocks and shows the cursor on every frame, overriding any lock.
 */
using UnityEngine;
using ControlFreak2;

public class Lockyok : MonoBehaviour // NO NAMEPSACE
{

	void Start () {
		
	}

	
	void Update () {
		CFScreen.lockCursor = false;
		CFCursor.lockState = CursorLockMode.None;
	}

}
