using UnityEngine;

public class TripMineDetect : MonoBehaviour
{
	[Range(0, 1)]
	public int MyTeam;//takim bilgi degeri
	public GameObject Emission;
	public Transform SpawnPosition;
	SphereCollider m_Collider;
	bool fired;
	// Use this for initialization
	void Start() 
	{
		m_Collider = GetComponent<SphereCollider>();
		// Radius is 0.5 at SkillLevel 2-3 and 0.6 at 4 or more; lower levels keep the collider's
		// own radius.
		if(transform.root.GetComponent<SkillLevel>().Level>=2)
		{
			m_Collider.radius = 0.5f;
		}
		if(transform.root.GetComponent<SkillLevel>().Level>=4)
		{
			m_Collider.radius = 0.6f;
		}
	}

	void OnTriggerEnter(Collider other) 
	{
		// A hit zone sets it off only on the master client and only for a player on another team,
		// and only once, though several hit zones may enter before the mine is gone.
		if(other.gameObject.GetComponent<Hitmark>() && !fired)
			if(other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PlayerInfo>().TeamNo!=transform.root.GetComponent<ObjeID>().TeamNo && PhotonNetwork.isMasterClient)
			{
				fired = true;
				GetComponent<PhotonView>().RPC("EmitExplosion", PhotonTargets.AllBuffered, PhotonNetwork.AllocateViewID());
			}
		// Colliders tagged Enemy set it off whatever their team, also on the master client only.
		if(other.gameObject.tag=="Enemy" && PhotonNetwork.isMasterClient && !fired)
		{
			fired = true;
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
		nViews[0].viewID = viewID;
		// Destroys the parent, so the whole mine goes and not just this detector.
		if (GetComponent<PhotonView>().isMine)
			PhotonNetwork.Destroy(transform.parent.gameObject);
	}
}
