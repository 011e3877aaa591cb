using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The daily chest on the menu. "_timer" holds "Standby" until the first claim, then the time of
/// the last claim; the chest can be opened again a day later.
/// </summary>
public class DailyReward : MonoBehaviour
{
    public GameObject Chest;
    public Text TimeText;

    private bool claimable;

    public void ChestKontrol()
    {
        TimeSpan left = TimeLeft();
        claimable = left <= TimeSpan.Zero;
        Chest.SetActive(claimable);
        TimeText.text = claimable ? "" : string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }

    TimeSpan TimeLeft()
    {
        string timer = ObscuredPrefs.GetString("_timer");
        DateTime last;
        if (timer == "Standby" || !DateTime.TryParse(timer, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out last))
        {
            return TimeSpan.Zero;
        }
        return last.AddDays(1) - DateTime.UtcNow;
    }

    void Update()
    {
        // Keeps the countdown moving and shows the chest once the day is over.
        if (!claimable)
        {
            ChestKontrol();
        }
    }

    /// <summary>
    /// The chest's button.
    /// </summary>
    public void ChestAc()
    {
        if (!claimable)
        {
            return;
        }
        GetComponent<OyunMenu>().DailyRewardGet();
        ObscuredPrefs.SetString("_timer", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        ObscuredPrefs.Save();
        ChestKontrol();
    }
}
