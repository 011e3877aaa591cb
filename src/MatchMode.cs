/*
 * Runs one client's side of a Photon match: the start countdown, the team ticket, kill and score
 * counters, detecting the end of the match, the end-of-match rewards and leaving the room. Update
 * drives it every frame. It first handles the FFA/TDM countdown, then calls OyunAyarla, which
 * refreshes the UI, syncs the counters and pays out rewards once. The master client owns the
 * counters. OnPhotonSerializeView streams them into the private sync fields on other clients, and
 * those clients copy them back into the public fields. When a team's tickets reach zero, KillEnd
 * on the master sends EndMatch as a buffered RPC, and each client then decides victory or defeat
 * from its own myTeam.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MatchMode : Photon.PunBehaviour
{
    public Text TotalCoins;
    public MatchType TypeOfMatch;

    [Header("Master Details")]
    public bool MatchStarted = false;
    bool SyncMatchStart;
    public bool MatchEnded = false;
    public bool MatchWon = false;
    public Objective OBJ1;
    public GameObject OBJ1UI;
    [HideInInspector]
    public MessageDisplayer message;

    public Text StartText;
    public GameObject OyunBasladi;

    [Header("Match Details")]
    [HideInInspector]
    public int myTeam;
    [HideInInspector]
    public bool Connected;
    /// <summary>
    /// Remaining tickets per team; the Range attribute only shapes the inspector slider, so code
    /// may push the value outside 0–100 (OyunAyarla clamps negatives to zero on the master).
    /// </summary>
    [Range(0, 100)]
    public int Team1_Tickets;
    [Range(0, 100)]
    public int Team2_Tickets;
    /// <summary>
    /// Starting ticket counts; used as the slider maximum and by UISetup to derive the opposing
    /// team's kills from the tickets lost.
    /// </summary>
    public int Team1_TotalTickets = 50;
    public int Team2_TotalTickets = 50;
    public int Team1_Score;
    public int Team2_Score;
    public int Team1_Kills;
    public int Team2_kills;
    /// <summary>
    /// Last counters received from the master through OnPhotonSerializeView. Non-master clients
    /// copy them into the public fields in OyunAyarla. On the master they are overwritten with its
    /// own counters every frame.
    /// </summary>
    int T1Killsync;
    int T2Killsync;
    int T1Ticketsync;
    int T2Ticketsync;
    public ObscuredInt FakeT1Tickets;
    public ObscuredInt FakeT2Tickets;

    public ObscuredInt FakeT1Kills;
    public ObscuredInt FakeT2Kills;

    public ObscuredInt FakeT1Tickets2;
    public ObscuredInt FakeT2Tickets2;

    public ObscuredInt FakeT1Kills2;
    public ObscuredInt FakeT2Kills2;

    public ObscuredInt FakeT1Tickets3;
    public ObscuredInt FakeT2Tickets3;

    public ObscuredInt FakeT1Kills3;
    public ObscuredInt FakeT2Kills3;
    /// <summary>
    /// Seconds left before an FFA or TDM match starts. Only the master decrements it; other clients
    /// receive it through the stream, so all clients switch to MatchStarted when the master's value
    /// reaches zero.
    /// </summary>
    public float CountDown = 60;

    [Header("UI Setup")]
    public Text Team1Ticket;
    public Text Team2Ticket;
    public Slider Team1TicketSl;
    public Slider Team2TicketSl;
    public Text Team1Score;
    public Text Team2Score;
    public Text Team1Kills;
    public Text Team2Kills;
    public GameObject TimerUI;
    public Text Timer;
    public GameObject GameEndUI;
    public GameObject SecuredUI;
    [Header("MatchEndSetup")]
    public Text TotalXP;
    public Text Team1KillsEnd;
    public Text Team2KillsEnd;
    public Text Team1ScoreEnd;
    public Text Team2ScoreEnd;
    public GameObject Victory;
    public GameObject Defeat;

    public GameObject HypeMusic;

    [Header("Setup")]
    public bool Team1Joined;
    public bool Team2Joined;
    /// <summary>
    /// Set once the end-of-match block in OyunAyarla has run, so stats are posted, coins are added
    /// and ShiftScene is scheduled only once.
    /// </summary>
    bool assignedStats;
    public string OfflineRoomName = "Shooting Range";
    /// <summary>
    /// Filled once in Start; Update's coin label reads this cached value, while the other labels
    /// read PlayerPrefs again each time.
    /// </summary>
    string Language = string.Empty;

    void Start()
    {
        // Offline matches have no countdown, so they count as started immediately.
        if (TypeOfMatch == MatchType.Offline)
        {
            MatchStarted = true;
        }

        if (PlayerPrefs.GetString("Language") == "TURKISH")
        {
            Language = "TURKISH";
        }
    }

    void Update()
    {

        // Copies the ticket totals and remaining tickets into the ObscuredInt fields every frame.
        FakeT1Tickets = Team1_TotalTickets;
        FakeT2Tickets = Team2_TotalTickets;

        FakeT1Kills = Team1_Tickets;
        FakeT2Kills = Team2_Tickets;

        FakeT1Tickets2 = Team1_TotalTickets;
        FakeT2Tickets2 = Team2_TotalTickets;

        FakeT1Kills2 = Team1_Tickets;
        FakeT2Kills2 = Team2_Tickets;

        FakeT1Tickets3 = Team1_TotalTickets;
        FakeT2Tickets3 = Team2_TotalTickets;

        FakeT1Kills3 = Team1_Tickets;
        FakeT2Kills3 = Team2_Tickets;

        // OurPlayer is only read once the network control reports the local player as spawned.
        if (GetComponent<GlobalNetworkControl>().spawned)
        {
            if (Language == "TURKISH")
            {
                TotalCoins.text = "+" + GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned.ToString() + " ALTIN";
            }
            else
            {
                TotalCoins.text = "+" + GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned.ToString() + " coins";
            }

        }


        if (TypeOfMatch == MatchType.Offline)
        {
            // Puts Photon in offline mode and, if not already in a room, creates a local one with
            // a random suffix from 0 to 99 (for example "Shooting Range42"); XP then follows the
            // local player's score every frame.
            PhotonNetwork.offlineMode = true;
            if (!PhotonNetwork.inRoom)
                PhotonNetwork.CreateRoom(OfflineRoomName + UnityEngine.Random.Range(0, 100));

            GetComponent<GlobalNetworkControl>().masterManager.XP = GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<Score>().MyScore;
        }

        if (TypeOfMatch == MatchType.FFA || TypeOfMatch == MatchType.TDM)
        {
            if (PhotonNetwork.isMasterClient)
            {
                // The countdown only runs on the master, and only while at least two players are
                // counted; with fewer players it shows the waiting text instead.
                if (GetComponent<GlobalNetworkControl>().playerCount >= 2)
                {
                    CountDown -= Time.deltaTime;
                }
                else
                {
                    if (PlayerPrefs.GetString("Language") == "TURKISH")
                    {
                        StartText.text = "DIGER <color=#ff0000ff>OYUNCULAR</color> BEKLENIYOR..";
                    }
                    else
                    {
                        StartText.text = "WAITING OTHER <color=#ff0000ff> PLAYERS TO JOIN</color>";
                    }
                }
            }

            if (GetComponent<GlobalNetworkControl>().spawned)
            {
                // Once CountDown is at or below zero, this branch re-applies the started state
                // every frame: the start text is hidden and the OyunBasladi object and music are
                // shown.
                if (CountDown <= 0)
                {
                    MatchStarted = true;
                    StartText.gameObject.SetActive(false);
                    OyunBasladi.gameObject.SetActive(true);
                    HypeMusic.SetActive(true);
                }
                else
                {
                    if (!StartText.gameObject.activeSelf)
                    {
                        StartText.gameObject.SetActive(true);
                    }

                    // Remaining seconds are shown only in the last 30 seconds; the (int) cast
                    // truncates, so 29.7 displays as 29.
                    if (CountDown < 30)
                    {
                        if (PlayerPrefs.GetString("Language") == "TURKISH")
                        {
                            StartText.text = "KAPILAR <color=#ff0000ff>" + (int)CountDown + " SANIYE </color> SONRA AÇILCAK";
                        }
                        else
                        {
                            StartText.text = "DOORS GET UNLOCKED IN <color=#ff0000ff>" + (int)CountDown + " SECONDS </color>";
                        }
                    }
                }
            }
        }
        OyunAyarla();
    }

    /// <summary>
    /// Called at the end of every Update. While Connected is true, it refreshes the UI, reconciles
    /// counters between master and clients, checks whether the match has ended and runs the
    /// one-time end-of-match payout.
    /// </summary>
    void OyunAyarla()
    {
        if (Connected)
        {
            UISetup();
            if (TypeOfMatch == MatchType.FFA)
            {
                PhotonNetwork.offlineMode = false;

                // The master publishes its counters into the sync fields, then clamps negative
                // tickets to zero so that KillEnd's equality test can fire. For example, an
                // objective capture that takes 100 from 50 leaves -50, which becomes 0.
                if (PhotonNetwork.isMasterClient)
                {
                    T1Killsync = Team1_Kills;
                    T2Killsync = Team2_kills;
                    T1Ticketsync = Team1_Tickets;
                    T2Ticketsync = Team2_Tickets;

                    if (Team1_Tickets < 0)
                    {
                        Team1_Tickets = 0;
                    }

                    if (Team2_Tickets < 0)
                    {
                        Team2_Tickets = 0;
                    }
                }
                else
                {
                    // Non-master clients take the values most recently received from the master's
                    // stream.
                    Team1_Kills = T1Killsync;
                    Team2_kills= T2Killsync;
                    Team1_Tickets = T1Ticketsync;
                    Team2_Tickets = T2Ticketsync;
                }

                KillEnd();

                // Shows the objective while the match is running and hides its UI once the
                // objective reports End.
                if (!MatchEnded && MatchStarted)
                {
                    KillEnd();
                    if (OBJ1.End)
                    {
                        OBJ1UI.SetActive(false);
                    }
                    else
                    {
                        OBJ1.gameObject.SetActive(true);
                        OBJ1UI.SetActive(true);
                    }

                }
            }
            // TDM and ZM use the same master/client reconciliation as FFA, but without an
            // objective.
            if (TypeOfMatch == MatchType.TDM || TypeOfMatch == MatchType.ZM)
            {
                PhotonNetwork.offlineMode = false;

                if (PhotonNetwork.isMasterClient)
                {
                    T1Killsync = Team1_Kills;
                    T2Killsync = Team2_kills;
                    T1Ticketsync = Team1_Tickets;
                    T2Ticketsync = Team2_Tickets;

                    if (Team1_Tickets < 0)
                    {
                        Team1_Tickets = 0;
                    }

                    if (Team2_Tickets < 0)
                    {
                        Team2_Tickets = 0;
                    }
                }
                else
                {
                    Team1_Kills = T1Killsync;
                    Team2_kills = T2Killsync;
                    Team1_Tickets = T1Ticketsync;
                    Team2_Tickets = T2Ticketsync;
                }

                KillEnd();
            }

            // Runs once after EndMatch has set MatchEnded, and only while assignedStats is still
            // false.
            if (MatchEnded && !assignedStats)
            {
                if (GetComponent<GlobalNetworkControl>().spawned)
                {
                    GetComponent<GlobalNetworkControl>().Controls.SetActive(false);
                    GetComponent<GlobalNetworkControl>().ScoreboardGoster();

                    GameEndUI.SetActive(true);
                    // Winners get 40 coins and losers 25. A ZM win zeroes kills, deaths and score
                    // instead of adding a match won; a loss always adds to the matches lost before
                    // the stats are posted.
                    if (MatchWon)
                    {
                        if (TypeOfMatch == MatchType.ZM)
                        {
                            GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().Kills = 0;
                            GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().Deaths = 0;
                            GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().ScoreEarned = 0;
                        }
                        else
                        {
                            GetComponent<GlobalNetworkControl>().masterManager.SaveInfo.m_MatchesWon = GetComponent<GlobalNetworkControl>().masterManager.SaveInfo.m_MatchesWon + 1;
                        }
                        GetComponent<GlobalNetworkControl>().masterManager.PostInfo();

                        GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned = GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned + 40;

                        GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinGuncelle();
                    }
                    else
                    {
                        if (TypeOfMatch == MatchType.ZM)
                        {
                            GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().ScoreEarned = 0;
                        }

                        GetComponent<GlobalNetworkControl>().masterManager.SaveInfo.m_MatchesLost = GetComponent<GlobalNetworkControl>().masterManager.SaveInfo.m_MatchesLost + 1;
                        GetComponent<GlobalNetworkControl>().masterManager.PostInfo();

                        GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned = GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned + 25;

                        GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinGuncelle();
                    }
                    // TDM end screens show the kill panels; FFA end screens show the score panels.
                    if (TypeOfMatch == MatchType.TDM)
                    {
                        Team1KillsEnd.transform.parent.gameObject.SetActive(true);
                        Team2KillsEnd.transform.parent.gameObject.SetActive(true);
                        Team1ScoreEnd.transform.parent.gameObject.SetActive(false);
                        Team2ScoreEnd.transform.parent.gameObject.SetActive(false);
                    }
                    if (TypeOfMatch == MatchType.FFA)
                    {
                        Team1KillsEnd.transform.parent.gameObject.SetActive(false);
                        Team2KillsEnd.transform.parent.gameObject.SetActive(false);
                        Team1ScoreEnd.transform.parent.gameObject.SetActive(true);
                        Team2ScoreEnd.transform.parent.gameObject.SetActive(true);
                    }

                    if (PlayerPrefs.GetString("Language") == "TURKISH")
                    {
                        TotalXP.text = "+" + GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned.ToString() + " ALTIN";
                    }
                    else
                    {
                        TotalXP.text = "+" + GetComponent<GlobalNetworkControl>().OurPlayer.GetComponent<PlayerInfo>().CoinsEarned.ToString() + " coins";
                    }

                    SecuredUI.SetActive(false);

                    // Leaves the room after 10 seconds through ShiftScene; the save and the InGame
                    // reset happen right away.
                    Invoke("ShiftScene", 10);
                    GetComponent<GlobalNetworkControl>().masterManager.Save();
                    GetComponent<GlobalNetworkControl>().masterManager.InGame = false;
                    // Set last, so this block does not run again on the following frames.
                    assignedStats = true;
                }
                else
                {
                    // If the match ends before the local player has spawned, the client leaves at
                    // once without rewards.
                    Debug.Log("Maç Bitti BUG");
                    ShiftScene();
                }
            }
        }
        else
        {
            // Without a connection, online matches keep MatchEnded false so the end-of-match block
            // cannot run.
            if (TypeOfMatch != MatchType.Offline)
            {
                MatchEnded = false;
            }
        }
    }

    /// <summary>
    /// Runs on every client, including clients that join later, because KillEnd sends it as
    /// AllBuffered. The result depends on myTeam: team 0 loses when Team1_Tickets is 0 and team 1
    /// loses when Team2_Tickets is 0. If both are zero, the second check runs last and decides the
    /// outcome.
    /// </summary>
    [PunRPC]
    void EndMatch()
    {
        MatchEnded = true;

        if (Team1_Tickets == 0)
        {
            if (myTeam == 0)
            {
                Defeat.SetActive(true);
                Victory.SetActive(false);
                MatchWon = false;
            }
            else
            {
                Victory.SetActive(true);
                Defeat.SetActive(false);
                MatchWon = true;
            }
        }

        if (Team2_Tickets == 0)
        {

            if (myTeam == 1)
            {
                Defeat.SetActive(true);
                Victory.SetActive(false);
                MatchWon = false;
            }
            else
            {
                Victory.SetActive(true);
                Defeat.SetActive(false);
                MatchWon = true;
            }
        }
    }

    /// <summary>
    /// Same as ShiftScene, but first records a lost match and posts the stats before leaving.
    /// </summary>
    public void ShiftLeave()
    {

        // Sets each per-player custom property to null before destroying this player's networked
        // objects and disconnecting.
        ExitGames.Client.Photon.Hashtable myCustomProperty = new ExitGames.Client.Photon.Hashtable();
        myCustomProperty["Name"] = null;
        myCustomProperty["SelectedTeam"] = null;
        myCustomProperty["Kills"] = null;
        myCustomProperty["Deaths"] = null;
        myCustomProperty["ScoreEarned"] = null;
        PhotonNetwork.player.SetCustomProperties(myCustomProperty);

        GetComponent<GlobalNetworkControl>().masterManager.SaveInfo.m_MatchesLost = GetComponent<GlobalNetworkControl>().masterManager.SaveInfo.m_MatchesLost + 1;
        GetComponent<GlobalNetworkControl>().masterManager.PostInfo();

        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
        PhotonNetwork.Disconnect();
    }

    public void ShiftScene()
    {
        ExitGames.Client.Photon.Hashtable myCustomProperty = new ExitGames.Client.Photon.Hashtable();
        myCustomProperty["Name"] = null;
        myCustomProperty["SelectedTeam"] = null;
        myCustomProperty["Kills"] = null;
        myCustomProperty["Deaths"] = null;
        myCustomProperty["ScoreEarned"] = null;
        PhotonNetwork.player.SetCustomProperties(myCustomProperty);
        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
        PhotonNetwork.Disconnect();
    }

    void UISetup()
    {
        // Copies the current counters into the HUD sliders and texts, and into the end-screen
        // texts.
        Team1TicketSl.value = Team1_Tickets;
        Team1TicketSl.maxValue = Team1_TotalTickets;
        Team2TicketSl.value = Team2_Tickets;
        Team2TicketSl.maxValue = Team2_TotalTickets;
        Team1Ticket.text = Team1_Tickets.ToString();
        Team1Score.text = Team1_Score.ToString();
        Team1Kills.text = Team1_Kills.ToString();
        Team2Ticket.text = Team2_Tickets.ToString();
        Team2Score.text = Team2_Score.ToString();
        Team2Kills.text = Team2_kills.ToString();
        Team1KillsEnd.text = Team1_Kills.ToString();
        Team2KillsEnd.text = Team2_kills.ToString();
        Team2ScoreEnd.text = Team2_Score.ToString();
        Team1ScoreEnd.text = Team1_Score.ToString();
        // Kills are derived from the tickets the other team has lost. For example, a total of 50
        // with 38 left gives Team2_kills 12. These values appear on the labels on the next call.
        Team2_kills = Team1_TotalTickets - Team1_Tickets;
        Team1_Kills = Team2_TotalTickets - Team2_Tickets;
    }

    /// <summary>
    /// Called every frame from OyunAyarla; only the master acts here.
    /// </summary>
    void KillEnd()
    {
        if (PhotonNetwork.isMasterClient)
        {
            if (Team1_Tickets == 0 || Team2_Tickets == 0)
            {
                photonView.RPC("EndMatch", PhotonTargets.AllBuffered);

            }
            else
            {
                // While neither team is at zero, this cancels every pending Invoke on this
                // behaviour.
                CancelInvoke();
            }
        }
    }

    /// <summary>
    /// RPC that increments the player count the master uses to gate the countdown.
    /// </summary>
    [PunRPC]
    void UpdatePlayerCount()
    {
        GetComponent<GlobalNetworkControl>().playerCount++;
    }

    /// <summary>
    /// The write and read orders must match exactly. CountDown is only in the stream for FFA and
    /// TDM, so both ends need the same TypeOfMatch. Received counters go into the sync fields, not
    /// the public ones.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            if (TypeOfMatch == MatchType.FFA || TypeOfMatch == MatchType.TDM)
            {
                stream.SendNext(CountDown);
            }
            stream.SendNext(Team1_Kills);
            stream.SendNext(Team2_kills);
            stream.SendNext(Team1_Tickets);
            stream.SendNext(Team2_Tickets);
        }
        else if (stream.isReading)
        {
            if (TypeOfMatch == MatchType.FFA || TypeOfMatch == MatchType.TDM)
            {
                CountDown = (float)stream.ReceiveNext();
            }
            T1Killsync = (int)stream.ReceiveNext();
            T2Killsync = (int)stream.ReceiveNext();
            T1Ticketsync = (int)stream.ReceiveNext();
            T2Ticketsync = (int)stream.ReceiveNext();
        }
    }
}
