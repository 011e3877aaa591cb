using UnityEngine;

/// <summary>
/// Holds data only, a bullseye flag and a hit clip, with no behaviour.
/// </summary>
public class PointMultiplier : MonoBehaviour
{
    public bool Bullseye;
    public AudioClip HitSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
