using UnityEngine;

//Menu preview: shows the gun of the chosen class
public class CustomClass : MonoBehaviour
{
    public int Class;   //0Medic 1Recon 2Eng 3Heavy 4Assault
    public GameObject OurGun;
    public GameObject[] Guns;

    void Awake()
    {
        ShowGun();
    }

    void Update()
    {
        ShowGun();
    }

    void ShowGun()
    {
        for (int i = 0; i < Guns.Length; i++)
        {
            Guns[i].SetActive(i == Class);
        }
        OurGun = Guns[Class];
    }
}
