using UnityEngine;

public enum Surface
{
	Metal,Rock,Ground,Wood
}
/// <summary>
/// Marks a collider's material; it holds only TypeOfSurface and has no behaviour.
/// </summary>
public class SurfaceType : MonoBehaviour {
	public Surface TypeOfSurface;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

}
