using UnityEngine;

/// <summary>
/// Holds a reference to a bullet object and has no behaviour of its own.
/// </summary>
public class BulletIdentity : MonoBehaviour
{
    public GameObject Bullet;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
