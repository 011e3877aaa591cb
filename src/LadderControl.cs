/*
 * Each frame, while the attached Health reports alive and isClimbing is set, pins the object's x,
 * z and rotation to LadderPos; otherwise climbing is switched off.
 */
using UnityEngine;

public class LadderControl : MonoBehaviour
{
    public Transform LadderPos;
    public bool isClimbing;
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(GetComponent<Health>().alive)
        {
            if (isClimbing)
            {
                Vector3 temp = transform.position;

                // Only x and z are copied, so y keeps its current value.
                temp.x = LadderPos.transform.position.x;
                temp.z = LadderPos.transform.position.z;
                transform.position = temp;

                transform.rotation = LadderPos.rotation;
            }
        }
        else if (!GetComponent<Health>().alive)
        {
            isClimbing = false;
        }
    }
}
