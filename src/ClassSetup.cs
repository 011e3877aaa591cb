/*
 * Each frame, shows the one class object that Class selects (0 Medic, 1 Recon, 2 Eng, 3 Heavy, 4
 * Assault) and hides the other four.
 */
using UnityEngine;

public class ClassSetup : MonoBehaviour
{


    public int Class;//0Medic 1Recon 2Eng 3Heavy 4Assault
    public GameObject Medic;
    public GameObject Recon;
    public GameObject Eng;
    public GameObject Heavy;
    public GameObject Assault;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each check runs on its own every frame, so changing Class at runtime swaps the visible
        // object on the next Update. A value outside 0 to 4 hides all five.
        if (Class == 0)
        {
            Medic.SetActive(true);
        }
        else
        {
            Medic.SetActive(false);
        }

        if (Class == 1)
        {
            Recon.SetActive(true);
        }
        else
        {
            Recon.SetActive(false);
        }

        if (Class == 2)
        {
            Eng.SetActive(true);
        }
        else
        {
            Eng.SetActive(false);
        }

        if (Class == 3)
        {
            Heavy.SetActive(true);
        }
        else
        {
            Heavy.SetActive(false);
        }

        if (Class == 4)
        {
            Assault.SetActive(true);
        }
        else
        {
            Assault.SetActive(false);
        }
    }
}
