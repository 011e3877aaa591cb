using UnityEngine;

public class RemoveSave : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Clears every PlayerPrefs key as soon as this starts.
        PlayerPrefs.DeleteAll();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
