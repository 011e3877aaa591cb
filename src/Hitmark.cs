using UnityEngine;

/// <summary>
/// Hit zone; TripMineDetect reads the hit player's team through HealthScript.
/// </summary>
public class Hitmark : MonoBehaviour {
	public Health HealthScript;//Control Health PlayerInformation
	public float DamageMultiplier;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

}
