using UnityEngine;

/// <summary>
/// Holds no state or behaviour; Start does nothing.
/// </summary>
public class CameraFPS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

}
