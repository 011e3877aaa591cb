using UnityEngine;

/// <summary>
/// Holds the camera object and Camera references.
/// </summary>
public class GlobalVars : MonoBehaviour {

    public GameObject cam;
    public Camera Mcamera;

	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {

	}
}
