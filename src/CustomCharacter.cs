using UnityEngine;

//Shows the selected outfit parts on a character
public class CustomCharacter : MonoBehaviour
{
    public int SelectedFace;
    public int SelectedTop;
    public int SelectedTopColor;
    public int SelectedBottom;
    public int SelectedBottomColor;
    public int SelectedAttachment;     //0: none

    public bool GlovesOn;
    public bool BandanaOn;
    public bool SunGlassOn;

    //true while the outfit is being edited in the menu
    public bool Check;

    public GameObject[] Faces;
    public GameObject[] Tops;
    public GameObject[] Bottoms;
    public GameObject[] Attachments;   //element 0 stands for none and is never shown
    public GameObject Gloves;
    public GameObject Bandana;
    public GameObject SunGlass;

    /// <summary>
    /// The whole outfit is reapplied every frame, so a change to any Selected or On field shows on
    /// the next frame without a call.
    /// </summary>
    void Update()
    {
        ShowOnly(Faces, SelectedFace);
        ShowOnly(Tops, SelectedTop);
        ShowOnly(Bottoms, SelectedBottom);
        // An attachment of 0 maps to -1, which matches no index, so every attachment is hidden,
        // element 0 included.
        ShowOnly(Attachments, SelectedAttachment > 0 ? SelectedAttachment : -1);

        Gloves.SetActive(GlovesOn);
        Bandana.SetActive(BandanaOn);
        SunGlass.SetActive(SunGlassOn);
    }

    /// <summary>
    /// Activates only the element at selected and hides the rest; null slots are skipped, and an
    /// out-of-range index hides them all.
    /// </summary>
    void ShowOnly(GameObject[] parts, int selected)
    {
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i] != null)
                parts[i].SetActive(i == selected);
        }
    }
}
