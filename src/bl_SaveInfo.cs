using UnityEngine;

/// <summary>
/// The player's progress and outfit, on the object named "PlayerInfo" and kept across scenes.
/// </summary>
public class bl_SaveInfo : MonoBehaviour
{
    public string m_UserName;
    public int Coins;
    public int m_AttackLevel, m_ArmorLevel, m_AmmoLevel, m_SkillLevel, m_SecretLevel;
    public int m_SavedClass, m_SavedFace, m_SavedTop, m_SavedTopColor, m_SavedBottom, m_SavedBottomColor, m_SavedAttachment, m_SavedTauntID;
    public int m_MatchesWon, m_MatchesLost, m_Kills, m_Deaths;

    void Awake()
    {
        // A scene loaded again brings a second copy; the one kept from before stays.
        foreach (bl_SaveInfo other in FindObjectsOfType<bl_SaveInfo>())
        {
            if (other != this)
            {
                gameObject.SetActive(false);
                Destroy(gameObject);
                return;
            }
        }
        DontDestroyOnLoad(gameObject);

        // The outfit MasterManager.Save wrote last time.
        m_SavedFace = PlayerPrefs.GetInt("Selected Face");
        m_SavedTop = PlayerPrefs.GetInt("Selected Top");
        m_SavedTopColor = PlayerPrefs.GetInt("Selected TopColor");
        m_SavedBottom = PlayerPrefs.GetInt("Selected Bottom");
        m_SavedBottomColor = PlayerPrefs.GetInt("Selected BottomColor");
        m_SavedAttachment = PlayerPrefs.GetInt("Selected Extra");
        m_SavedClass = PlayerPrefs.GetInt("Selected Class");
        m_SavedTauntID = PlayerPrefs.GetInt("Taunt");
    }
}
