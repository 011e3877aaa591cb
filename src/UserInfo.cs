using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The row PlayerInfo.WriteInfo makes for each player; it goes under its team's list, whose child
/// count GlobalNetworkControl reads for team balance.
/// </summary>
public class UserInfo : Photon.MonoBehaviour
{
    public Text NameText;
    public Text ClassText;

    [PunRPC]
    public void SetInfo(string name, int classNo, int team)
    {
        NameText.text = name;
        ClassText.text = ClassName(classNo);

        GlobalNetworkControl gnc = FindObjectOfType<GlobalNetworkControl>();
        GameObject list = team == 0 ? gnc.RogueUserInfo : gnc.AgentUserInfo;
        transform.SetParent(list.transform, false);
    }

    static string ClassName(int classNo)
    {
        switch (classNo)
        {
            case 0: return "Medic";
            case 1: return "Recon";
            case 2: return "Engineer";
            case 3: return "Heavy";
            case 4: return "Assault";
        }
        return "";
    }
}
