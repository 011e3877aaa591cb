using UnityEngine;

namespace RootMotion.FinalIK
{
    public class RangeUI : MonoBehaviour
    {
        public GameObject OBJUI;
        
        public GameObject ControlsUI;
        // Start is called before the first frame update
        void Start()
        {
            // Invoke finds these methods by name, so renaming OBJ or Cont silently stops the 2 s
            // and 10 s reveals.
            Invoke("OBJ", 2);
            Invoke("Cont", 10);
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OBJ()
        {
            OBJUI.SetActive(true);
        }

        void Cont()
        {
            ControlsUI.SetActive(true);
        }

    }
}
