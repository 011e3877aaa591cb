/*
 * Sets off a grenade Timer seconds after it spawns. Only the master client allocates a view ID and
 * sends a buffered RPC. Each client then spawns the explosion with the grenade's owner and team.
 */
using UnityEngine;

public class Grenade : MonoBehaviour
{
	
	public GameObject Emission;
	public Transform SpawnPosition;
	public float Timer;
	// Use this for initialization
	void Start()
	{
		Invoke("Emit",Timer);
	}
	void Emit()
	{
		if(PhotonNetwork.isMasterClient)
		{
			GetComponent<PhotonView>().RPC("EmitExplosion", PhotonTargets.AllBuffered, PhotonNetwork.AllocateViewID());
		}
	}
	[PunRPC]
	public void EmitExplosion(int viewID)
	{
		GameObject impactGO = Instantiate(Emission, SpawnPosition.position, SpawnPosition.rotation);
		impactGO.GetComponent<ObjeID>().OwnerID = transform.root.GetComponent<ObjeID>().OwnerID;
		impactGO.GetComponent<ObjeID>().TeamNo = transform.root.GetComponent<ObjeID>().TeamNo;
		PhotonView[] nViews = impactGO.GetComponentsInChildren<PhotonView>();
		// Giving every client's copy the same ID makes the explosion's first PhotonView one shared
		// networked object.
		nViews[0].viewID = viewID;
		if (GetComponent<PhotonView>().isMine)
			PhotonNetwork.Destroy(gameObject);
	}
}
