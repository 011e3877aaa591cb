// Stand-in for Photon PUN: a network view; RPCs run here, on this client only.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
    private int id;
    public int ownerId;

    public int viewID
    {
        get { return id; }
        set
        {
            if (id != 0 && PhotonNetwork.views.TryGetValue(id, out PhotonView old) && (object)old == this)
                PhotonNetwork.views.Remove(id);
            id = value;
            if (id != 0)
                PhotonNetwork.views[id] = this;
        }
    }

    public bool isMine => ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient);

    void Awake()
    {
        if (id != 0)
            PhotonNetwork.views[id] = this;
        PhotonNetwork.EnsureHandler();
    }

    void OnDestroy()
    {
        if (id != 0 && PhotonNetwork.views.TryGetValue(id, out PhotonView v) && (object)v == this)
            PhotonNetwork.views.Remove(id);
    }

    public static PhotonView Find(int viewID)
    {
        PhotonView v;
        if (PhotonNetwork.views.TryGetValue(viewID, out v) && v != null)
            return v;
        return null;
    }

    /// <summary>
    /// Runs at once on this client only, whatever the target, while PUN sends through the server
    /// and keeps buffered calls for later joiners; Others and OthersBuffered do nothing here.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered)
            return;
        if (parameters == null)
            parameters = new object[0];
        bool called = false;
        foreach (var mb in GetComponents<UnityEngine.MonoBehaviour>())
        {
            foreach (var m in PhotonNetwork.MethodsNamed(mb.GetType(), methodName))
            {
                if (!m.IsDefined(typeof(PunRPC), true) || !Fits(m.GetParameters(), parameters))
                    continue;
                called = true;
                try
                {
                    m.Invoke(mb, parameters);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
        if (!called)
        {
            string types = string.Join(", ", parameters.Select(p => p == null ? "null" : p.GetType().Name));
            Debug.LogError("PhotonView " + viewID + ": no [PunRPC] method \"" + methodName + "\" fits the args (" + types + ")");
        }
    }

    private static bool Fits(ParameterInfo[] ps, object[] args)
    {
        if (ps.Length != args.Length)
            return false;
        for (int i = 0; i < ps.Length; i++)
        {
            Type t = ps[i].ParameterType;
            if (args[i] == null)
            {
                if (t.IsValueType && Nullable.GetUnderlyingType(t) == null)
                    return false;
            }
            else if (!t.IsInstanceOfType(args[i]))
                return false;
        }
        return true;
    }
}
