// Stand-in for Photon PUN: the one local player.
using ExitGames.Client.Photon;

public class PhotonPlayer
{
    /// <summary>
    /// Fixed at 1 here; in PUN the server assigns each player's ID.
    /// </summary>
    public readonly int ID = 1;
    public string NickName = "";
    public Hashtable CustomProperties = new Hashtable();

    public string name
    {
        get { return NickName; }
        set { NickName = value; }
    }

    public bool IsLocal => true;

    public bool isMasterClient => PhotonNetwork.isMasterClient;

    public void SetCustomProperties(Hashtable props)
    {
        foreach (var pair in props)
        {
            if (pair.Value == null)
                CustomProperties.Remove(pair.Key);
            else
                CustomProperties[pair.Key] = pair.Value;
        }
    }
}
