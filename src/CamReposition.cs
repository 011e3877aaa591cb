/*
 * Turns this object with the mouse every frame, using a separate, slower sensitivity while the
 * followed player's AnimStates says Aiming. Yaw is unlimited, but pitch is clamped, and both are
 * eased toward their targets. Savele stores the three settings in PlayerPrefs, though Start reads
 * back only the aim sensitivity.
 */
using ControlFreak2;
using UnityEngine;

//Turns the camera pivot with the mouse; the Camera is its child
public class CamReposition : MonoBehaviour
{
    public float Sensitivity = 1;
    public float smoothness;        //0: no easing
    public float AimSensitivity = 0.5f;

    const float MinPitch = -60;
    const float MaxPitch = 60;

    CameraRig rig;
    float yaw, pitch;
    float smoothYaw, smoothPitch;

    void Start()
    {
        rig = GetComponent<CameraRig>();
        AimSensitivity = PlayerPrefs.GetFloat("AIMSensitivity", AimSensitivity);

        Vector3 angles = transform.eulerAngles;
        yaw = smoothYaw = angles.y;
        // eulerAngles.x comes back in 0..360, so 350 becomes -10 here; without this a slight
        // upward tilt would sit far outside the -60..60 clamp.
        pitch = smoothPitch = angles.x > 180 ? angles.x - 360 : angles.x;
    }

    void Update()
    {
        AnimStates states = rig.target != null ? rig.target.GetComponent<AnimStates>() : null;
        float sensitivity = states != null && states.Aiming ? AimSensitivity : Sensitivity;

        yaw += CF2Input.GetAxis("Mouse X") * sensitivity;
        pitch = Mathf.Clamp(pitch - CF2Input.GetAxis("Mouse Y") * sensitivity, MinPitch, MaxPitch);

        // This is the share of the remaining gap closed each frame: smoothness 0.1 at 0.02 s per
        // frame gives 0.2. Lerp caps t at 1, so a smoothness below one frame's time snaps straight
        // to the target.
        float t = smoothness > 0 ? Time.deltaTime / smoothness : 1;
        smoothYaw = Mathf.Lerp(smoothYaw, yaw, t);
        smoothPitch = Mathf.Lerp(smoothPitch, pitch, t);

        transform.rotation = Quaternion.Euler(smoothPitch, smoothYaw, 0);
    }

    public void Savele()
    {
        PlayerPrefs.SetFloat("Sensitive", Sensitivity);
        PlayerPrefs.SetFloat("Smoothnesh", smoothness);
        PlayerPrefs.SetFloat("AIMSensitivity", AimSensitivity);
        PlayerPrefs.Save();
    }
}
