/*
 * Smooths remote copies of a networked rigidbody. The owner streams position, rotation and
 * velocity. Other clients extrapolate along that velocity from the time of receipt and lerp toward
 * the result, and snap straight to the received pose when they drift 15 units or more away.
 */
using UnityEngine;

public class MovementSync : Photon.MonoBehaviour
{

    private Rigidbody rigid = null;
    private Vector3 correctPlayerPos = Vector3.zero;
    private Quaternion correctPlayerRot = Quaternion.identity;
    private Vector3 currentVelocity;
    private float updateTime = 0f;

    Vector3 currentlocalposition = Vector3.zero;
    Quaternion currentlocalrotation = Quaternion.identity;

    void Awake()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void Start()
    {
        // Sets Photon's global send and serialize rates to 60 per second.
        PhotonNetwork.sendRate = 60;
        PhotonNetwork.sendRateOnSerialize = 60;
    }

    public void FixedUpdate()
    {
        if (!photonView.isMine)
        {
            // Extrapolates from the last received state. For example, position (0,0,0) with
            // velocity (2,0,0) received 0.1 s ago gives a target of (0.2,0,0). The lerp factor
            // deltaTime*5 (0.02*5 = 0.1) closes 10% of the gap per step.
            Vector3 syncEndPosition = correctPlayerPos + currentVelocity * (Time.time - updateTime);
            // The snap distance is measured against the received position, not the extrapolated
            // one.
            float dist = Vector3.Distance(transform.position, correctPlayerPos);
            if (dist < 15f)
            {
                transform.position = Vector3.Lerp(transform.position, syncEndPosition, Time.deltaTime * 5);
                transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 5);
            }
            else
            {
                transform.position = correctPlayerPos;
                transform.rotation = correctPlayerRot;
            }
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation);
            stream.SendNext(rigid.velocity);

        }
        else
        {
            this.correctPlayerPos = (Vector3)stream.ReceiveNext();
            this.correctPlayerRot = (Quaternion)stream.ReceiveNext();
            this.currentVelocity = (Vector3)stream.ReceiveNext();
            this.updateTime = Time.time;
        }
    }
}
