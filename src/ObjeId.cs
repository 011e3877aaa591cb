/*
 * Syncs an owner ID and team number over Photon: the writing client sends both on each
 * serialization pass, and the others read them back in the same order.
 */
using UnityEngine;

public class ObjeID : MonoBehaviour
{
    public int OwnerID;
    public int TeamNo;

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

        if (stream.isWriting)
        {
            stream.SendNext(OwnerID);
            stream.SendNext(TeamNo);
        }
        if (stream.isReading)
        {
            OwnerID = (int)stream.ReceiveNext();
            TeamNo = (int)stream.ReceiveNext();
        }
    }
}
