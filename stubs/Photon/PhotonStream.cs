// Stand-in for Photon PUN: the stream OnPhotonSerializeView writes to or reads from.
using System.Collections.Generic;

public class PhotonStream
{
    private readonly bool write;
    private readonly List<object> data;
    private int readIndex;

    public PhotonStream(bool write, object[] incomingData)
    {
        this.write = write;
        data = incomingData == null ? new List<object>() : new List<object>(incomingData);
    }

    public bool isWriting => write;
    public bool isReading => !write;
    public int Count => data.Count;

    /// <summary>
    /// No direction check here, unlike PUN, which logs an error when writing to a reading stream.
    /// </summary>
    public void SendNext(object obj)
    {
        data.Add(obj);
    }

    public object ReceiveNext()
    {
        return data[readIndex++];
    }

    public object[] ToArray()
    {
        return data.ToArray();
    }
}
