// Stand-in for Photon PUN: the MonoBehaviour bases that give scripts their photonView.
namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }

    public class PunBehaviour : Photon.MonoBehaviour
    {
    }
}
