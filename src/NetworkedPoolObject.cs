/*
 * Mirrors a pooled object's enable and disable to other clients: once it is marked as handed out,
 * each activation change on the owning client goes out as an RPC through the pool's view, carrying
 * this object's own view ID.
 */
using UnityEngine;

public class NetworkedPoolObject : Photon.MonoBehaviour
{
    private PhotonView m_poolView;

    private bool m_inPool;

    public bool InPool { get { return m_inPool; } set { m_inPool = value; } }

    public void SetObjectPool(ObjectPool objectPool, PhotonView photonView)
    {
        m_poolView = photonView;
    }

    private void OnEnable()
    {
        SetActivState(true);
    }

    private void OnDisable()
    {
        SetActivState(false);
    }

    private void SetActivState(bool activ)
    {

        // m_poolView stays unset until SetObjectPool runs, and the InPool flag is set only by the
        // pool's getters.
        if (m_inPool && m_poolView.isMine)
        {
            m_poolView.RPC("AccseesNetworkObject", PhotonTargets.Others, photonView.viewID, activ);
        }
    }
}
