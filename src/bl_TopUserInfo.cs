using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One scoreboard row; GlobalNetworkControl fills the values and calls CreateUser.
/// </summary>
public class bl_TopUserInfo : MonoBehaviour
{
    public string rank, mname;
    public int kills, deaths, score;
    public Text RankText, NameText, KillsText, DeathsText, ScoreText;

    public void CreateUser()
    {
        RankText.text = rank;
        NameText.text = mname;
        KillsText.text = kills.ToString();
        DeathsText.text = deaths.ToString();
        ScoreText.text = score.ToString();
    }
}
