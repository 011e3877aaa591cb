/*
 * Holds a color, and RenkDegis caches the first Outline component on this object.
 */
using UnityEngine;

public class Outline : MonoBehaviour
{
    public Color Renk;
    private Outline eskoutline;
    private Outline yenoutline;
    public void RenkDegis()
    {
        yenoutline = gameObject.GetComponent<Outline>();
    }

}
