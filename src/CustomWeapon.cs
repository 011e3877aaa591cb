using UnityEngine;

//Shows the chosen skin of a gun
public class CustomWeapon : MonoBehaviour
{
    public int Skin;
    public GameObject[] Skins;

    void Update()
    {
        for (int i = 0; i < Skins.Length; i++)
        {
            Skins[i].SetActive(i == Skin);
        }
    }
}
