using UnityEngine;

//Match camera rig: follows the player it is given
public class CameraRig : MonoBehaviour
{
    public enum Shoulder
    {
        Right,
        Left
    }

    public Transform target;
    public Shoulder shoulder;

    void LateUpdate()
    {
        if (target == null)
            return;

        transform.position = target.position;
    }
}
