/*
 * Destroys or deactivates its own object after a delay. Awake, InvokeLan or ZombiYokEt schedule
 * DestroyNow. DestroyNow then picks one of four routes from the Offline, Pooled and DestroyUnq
 * flags: a local Destroy, PhotonNetwork.Destroy, or a buffered RPC that deactivates or destroys
 * the object on every client.
 */
using UnityEngine;
using Photon;

public class CustomDestroy : Photon.MonoBehaviour
{
    /// <summary>
    /// Delay in seconds before DestroyNow runs, used by Awake and InvokeLan.
    /// </summary>
    [SerializeField] private float m_TimeOut = 1.0f;

    [SerializeField] private bool m_DetachChildren = false;
    public bool Pooled;
    public bool Offline;
    public bool DestroyUnq;

    

    

    private void Awake()
    {
        if (!Offline)
        {
            // Online, only the owning client starts the timer. Pooled objects get no timer here.
            if (!Pooled && GetComponent<PhotonView>().isMine)
            {
                Invoke("DestroyNow", m_TimeOut);
            }
        }
        else
        {
            if (!Pooled)
            {
                Invoke("DestroyNow",m_TimeOut);
            }
        }
    }

    public void InvokeLan()
    {
        if (GetComponent<PhotonView>().isMine)
        {
            Invoke("DestroyNow", m_TimeOut);    
            
        }
    }

    public void ZombiYokEt()
    {
        if (GetComponent<PhotonView>().isMine)
            Invoke("DestroyNow", 5);    
    }

    void DestroyNow()
    {
        if (m_DetachChildren)
        {
            transform.DetachChildren();
        }

        if (Offline)
        {
            Destroy(gameObject);
        }
        else
        {
            // With DestroyUnq set, the owner's buffered RPC makes each client destroy its own copy
            // locally instead of going through PhotonNetwork.Destroy.
            if (!DestroyUnq)
            {
                if (!Pooled)
                {
                    if (GetComponent<PhotonView>().isMine)
                    {
                        PhotonNetwork.Destroy(gameObject);
                    }
                }
                else
                {
                    // Pooled online objects are hidden on all clients, not destroyed. AllBuffered
                    // also replays this to players who join later.
                    gameObject.GetComponent<PhotonView>().photonView.RPC("SetActive",PhotonTargets.AllBuffered);
                }
            }
            else
            {
                if (GetComponent<PhotonView>().isMine)
                {
                    gameObject.GetComponent<PhotonView>().photonView.RPC("SetDestroy",PhotonTargets.AllBuffered);
                }
               
            }
        }
    }

    [PunRPC]
    public void SetActive()
    {
        gameObject.SetActive(false);
    }

    [PunRPC]
    public void SetDestroy()
    {
        Destroy(gameObject);
    }
}
