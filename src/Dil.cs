using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A label with a Turkish and an English text; DilYap shows the one for the chosen language.
/// </summary>
public class Dil : MonoBehaviour
{
    public string Turkce;
    public string English;

    public void DilYap()
    {
        GetComponent<Text>().text = PlayerPrefs.GetString("Language") == "TURKISH" ? Turkce : English;
    }
}
