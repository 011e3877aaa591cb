/*
 * Keeps two kinds of pools: local stacks of plain instances keyed by their holder transform, and
 * networked pools of Photon-instantiated objects keyed by view ID, which every client tracks. The
 * creating client instantiates networked objects, hides them on all clients through ObjeAktifEt,
 * then sends the view IDs so other clients register the same objects. Later requests reuse an
 * inactive object or create and announce a new one. NetworkedPoolObject reports activation changes
 * back through AccseesNetworkObject so remote copies follow. The bullet and muzzle RPCs place a
 * pooled object, show it and start its CustomDestroy timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

public class ObjectPool : Photon.MonoBehaviour
{
    public PhotonView pView;
    public GameObject Bullets;
    public Transform poolHolder;
    public GameObject Others;

    public GameObject sender;

    private GameObject firstActiveGameObject;
    private GameObject firstActiveGameObject2;

    [Serializable]
    public class NetworkObject
    {
        public GameObject gameObject;
        public NetworkedPoolObject poolObject;
    }

    /// <summary>
    /// One stack per holder. CreateNewPool throws if the holder is already present, and GetObject
    /// and PushBackToPool throw if it is absent.
    /// </summary>
    private Dictionary<Transform, Stack<GameObject>> m_localPools = new Dictionary<Transform, Stack<GameObject>>();
    /// <summary>
    /// Receivers' SetPoolList and AddToPoolList write only into m_networkPool, so IDs sent from the
    /// second pool land there on other clients.
    /// </summary>
    private Dictionary<int, NetworkObject> m_networkPool = new Dictionary<int, NetworkObject>();
    private Dictionary<int, NetworkObject> m_networkPool2 = new Dictionary<int, NetworkObject>();

    /// <summary>
    /// Adds 20 impact objects and 10 muzzle objects to m_networkPool under the same holder.
    /// CreateNetworkPool does not use its GameObject argument.
    /// </summary>
    public void PoolOl()
    {
        CreateNetworkPool(Bullets, "ConcreteImpactPhoton", poolHolder ,20);
        CreateNetworkPool(Others, "MuzzlePhoton", poolHolder, 10);
    }
    public void CreateNewPool(GameObject objectToSpawn, Transform poolHolder, int qty)//lokal mermiler için
    {
        m_localPools.Add(poolHolder, new Stack<GameObject>(qty));

        for (int i = 0; i < qty; i++)
        {
            CreateObject(objectToSpawn, poolHolder);
        }
    }

    public void CreateNetworkPool(GameObject objectToSpawn, string pathToObject, Transform poolHolder, int qty)
    {
        for (int i = 0; i < qty; i++)
        {
            CreateNetworkObject(pathToObject, poolHolder);
        }

        // Sends every ID pooled so far, not only this batch. Receivers skip the ones they already
        // hold and only log them.
        pView.RPC("SetPoolList", PhotonTargets.Others, m_networkPool.Keys.ToArray());
    }

    private GameObject CreateNetworkObject(string pathToObject, Transform poolHolder)
    {
        GameObject go = PhotonNetwork.Instantiate(pathToObject, Vector3.zero, Quaternion.identity, 0);
        go.transform.SetParent(poolHolder);
        go.SetActive(false);

        int viewID = go.GetPhotonView().viewID;

        // PhotonTargets.All also runs ObjeAktifEt on this client, so every copy is parented under
        // this component's poolHolder field, not the argument, and is hidden.
        photonView.RPC("ObjeAktifEt" , PhotonTargets.All, viewID);
        // Add throws if this view ID is already pooled.
        m_networkPool.Add(viewID, Get(go));
        m_networkPool[viewID].poolObject.SetObjectPool(this, pView);

        return go;
    }
    [PunRPC]
    void ObjeAktifEt(int viewId)
    {
        PhotonView view = PhotonView.Find(viewId);

        // Skips IDs this client cannot resolve yet and objects without NetworkedPoolObject.
        if (view == null || view.GetComponent<NetworkedPoolObject>() == null)
        {
            return;
        }

        view.gameObject.transform.SetParent(poolHolder);
        view.gameObject.SetActive(false);

    }
    public void CreateNetworkPool2(GameObject objectToSpawn, string pathToObject, Transform poolHolder, int qty)
    {
        for (int i = 0; i < qty; i++)
        {
            CreateNetworkObject2(pathToObject, poolHolder);
        }

        pView.RPC("SetPoolList", PhotonTargets.Others, m_networkPool2.Keys.ToArray());
    }

    private GameObject CreateNetworkObject2(string pathToObject, Transform poolHolder)
    {
        // Unlike CreateNetworkObject, this does no local reparenting, so only the ObjeAktifEt RPC
        // places the object.
        GameObject go = PhotonNetwork.Instantiate(pathToObject, Vector3.zero, Quaternion.identity, 0);

        int viewID = go.GetPhotonView().viewID;

        photonView.RPC("ObjeAktifEt", PhotonTargets.All, viewID);
        m_networkPool2.Add(viewID, Get(go));
        m_networkPool2[viewID].poolObject.SetObjectPool(this, pView);

        return go;
    }

    [PunRPC]
    public void SetPoolList(int[] ids)
    {
        // A found ID is registered if new and hidden either way. An ID that is not found is only
        // logged.
        for (int i = 0; i < ids.Length; i++)
        {
            PhotonView view = PhotonView.Find(ids[i]);

            if (view != null)
            {
                GameObject go = view.gameObject;

                if (!m_networkPool.Keys.Contains(ids[i]))
                {
                    Debug.Log(ids[i] + " found and added.");
                    m_networkPool.Add(ids[i], Get(go));
                }

                else
                {
                    Debug.Log(ids[i] + "already exists.");
                }

                go.SetActive(false);

            }
            else
            {
                Debug.Log(ids[i] + " not found/exists.");
            }
        }
    }

    [PunRPC]
    public void AccseesNetworkObject(int id, bool value)
    {
        // IDs missing from m_networkPool, such as those from the second pool, are only logged.
        if (m_networkPool.Keys.Contains(id))
        {
            m_networkPool[id].gameObject.SetActive(value);
        }
        else
        {
            Debug.Log(id+" : not found.");
        }
    }

    //Burdan aşağısı mermilerin ve vurulma efektlerinin network de kullanılması için.

    [PunRPC]
    public void BulletRPC(int senderView, Vector3 position, Quaternion rotation)
    {
        PhotonView view = PhotonView.Find(senderView);

        if (view == null)
        {
            return;
        }

        // Only objects with CustomDestroy are shown, and sender keeps the last one placed.
        // MuzzleRPC below follows the same steps.
        CustomDestroy customDestroy = view.GetComponent<CustomDestroy>();

        if (customDestroy == null)
        {
            return;
        }

        sender = view.gameObject;
        sender.transform.position = position;
        sender.transform.rotation = rotation;
        sender.SetActive(true);
        customDestroy.InvokeLan();
    }

    [PunRPC]
    public void MuzzleRPC(int senderView, Vector3 position, Quaternion rotation)
    {
        PhotonView view = PhotonView.Find(senderView);

        if (view == null)
        {
            return;
        }

        CustomDestroy customDestroy = view.GetComponent<CustomDestroy>();

        if (customDestroy == null)
        {
            return;
        }

        sender = view.gameObject;
        sender.transform.position = position;
        sender.transform.rotation = rotation;
        sender.SetActive(true);
        customDestroy.InvokeLan();
    }

    //pool objesi oluşturma fonksiyonu
    private GameObject CreateObject(GameObject ObjectToSpawn, Transform poolHolder)
    {
        GameObject CreatedObject = Instantiate(ObjectToSpawn, poolHolder, false);

        m_localPools[poolHolder].Push(CreatedObject);

        CreatedObject.SetActive(false);

        return CreatedObject;
    }

    public GameObject GetNetworkObject(string pathToObject, Transform poolHolder)
    {
        // Each ElementAt walks the dictionary from the start, so the scan is quadratic in pool
        // size. The first inactive object wins: with IDs 1001 to 1020 and only 1001 active, 1002
        // is returned. InPool is set before the caller activates it, so OnEnable sends the RPC.
        for (int i = 0; i < m_networkPool.Count; i++)
        {
            NetworkObject networkObject = m_networkPool.ElementAt(i).Value;

            if (!networkObject.gameObject.activeInHierarchy)
            {
                networkObject.poolObject.InPool = true;
                return networkObject.gameObject;
            }
        }

        // No free object: a new one is created, already hidden everywhere by ObjeAktifEt, then
        // announced so other clients add it. pathToObject and poolHolder are used only on this
        // path.
        GameObject go = CreateNetworkObject(pathToObject, poolHolder);
        go.GetComponent<NetworkedPoolObject>().InPool = true;

        pView.RPC("AddToPoolList", PhotonTargets.Others, go.GetPhotonView().viewID);

        return go;
    }
    public GameObject GetNetworkObject2(string pathToObject, Transform poolHolder)
    {
        for (int i = 0; i < m_networkPool2.Count; i++)
        {
            NetworkObject networkObject = m_networkPool2.ElementAt(i).Value;

            if (!networkObject.gameObject.activeInHierarchy)
            {
                networkObject.poolObject.InPool = true;
                return networkObject.gameObject;
            }
        }

        GameObject go = CreateNetworkObject2(pathToObject, poolHolder);
        go.GetComponent<NetworkedPoolObject>().InPool = true;

        pView.RPC("AddToPoolList", PhotonTargets.Others, go.GetPhotonView().viewID);

        return go;
    }

    [PunRPC]
    public void AddToPoolList(int id)
    {
        PhotonView view = PhotonView.Find(id);

        if (view == null || m_networkPool.ContainsKey(id))
        {
            return;
        }

        Debug.Log(id + " : " + view.gameObject);

        m_networkPool.Add(id, Get(view.gameObject));
    }

    private NetworkObject Get(GameObject gameObject)
    {
        return new NetworkObject
        {
            gameObject = gameObject,
            poolObject = gameObject.GetComponent<NetworkedPoolObject>()
        };
    }

    public GameObject GetObject(GameObject ObjectToSpawn, Transform poolHolder)
    {
        // Grows by one object when empty. An active object popped here is dropped from the stack,
        // and the recursion continues. It ends once a fresh, inactive object is created.
        if (m_localPools[poolHolder].Count == 0)
        {
            CreateObject(ObjectToSpawn, poolHolder);
        }
        GameObject objectToReturn = m_localPools[poolHolder].Pop();

        return (objectToReturn.activeInHierarchy) ? GetObject(ObjectToSpawn, poolHolder) : objectToReturn;
    }

    // hemen havuza geri atma
    public void PushBackToPool(GameObject objectFromPool, Transform poolHolder)
    {
        // Deactivating first lets GetObject's active check accept this object later.
        objectFromPool.SetActive(false);

        m_localPools[poolHolder].Push(objectFromPool);
    }

    // belli zaman sonra havuza geri atma
    public void PushBackAfterTime(GameObject objectFromPool, Transform poolHolder, float time)
    {
        StartCoroutine(WaitForGameObject(objectFromPool, poolHolder, time));
    }

    private IEnumerator WaitForGameObject(GameObject objectFromPool, Transform poolHolder, float time)
    {
        // WaitForSeconds uses scaled time. Deactivating or destroying this GameObject stops the
        // coroutine before the push.
        yield return new WaitForSeconds(time);
        PushBackToPool(objectFromPool, poolHolder);

        objectFromPool.SetActive(false);
    }
}
