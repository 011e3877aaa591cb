/*
 * Runs a capture point and its countdown timer; the master's values are authoritative. Living
 * players inside the trigger add completion: team 1 adds to Completion and team 0 adds to
 * Completion2. A side that reaches 100 removes 100 tickets from Team1 or Team2 in MatchMode and
 * ends the objective, and an expired timer adds to Team2_Score. Non-master clients copy the
 * streamed values every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objective : Photon.MonoBehaviour
{
    public Color IconColor;
    public Vector2 IconSize = new Vector2(7, 7);
    public Transform IconTarget = null;
    public AudioSource AudioPlayerUI;
    public AudioClip CapturingSFX;
	public MatchMode Match_Settings;
	
    [SerializeField]
    [Header("UI Setup")]
    public Slider ProgressionSlider;
    public Slider ProgressionSlider2;
    [Range(0, 100)]
    public float Completion;
    /// <summary>
    /// Values received through OnPhotonSerializeView; non-master clients copy them in Update.
    /// </summary>
    float SyncCompletion;
    public float Completion2;
    float SyncCompletion2;
    /// <summary>
    /// Keep the timer score and the capture deduction to a single application each.
    /// </summary>
    bool addedScoreT;
    bool addedScoreCT;

    public Text minUI;
    public Text secUI;
    [Header("Time Detail")]
    public float Min = 6;
    public float Sec = 60;
    float syncMin;
    float syncSec;
    bool Syncend;
    bool SyncTimerEnd;
    public bool TimerEnded;
    public bool End;

    void Start()
    {
    }

    void Update()
    {

        // The master publishes its state into the sync fields; other clients overwrite theirs with
        // the received state.
        if (PhotonNetwork.isMasterClient)
        {
            syncMin = Min;
            syncSec = Sec;
            SyncTimerEnd = TimerEnded;
            SyncCompletion = Completion;
            SyncCompletion2 = Completion2;
            Syncend = End;
        }
        else
        {
            Min = syncMin;
            Sec = syncSec;
            End = Syncend;
            Completion = SyncCompletion;
            Completion2 = SyncCompletion2;
            TimerEnded = SyncTimerEnd;
        }

        // The sliders show what is left to capture, so a Completion of 30 displays as 70.
        ProgressionSlider.value = 100-Completion;
		ProgressionSlider2.value = 100-Completion2;
        minUI.text = Mathf.Round(Min).ToString();
        secUI.text = Mathf.Round(Sec).ToString();
        if (!End)
        {
            Timer();
        }
		
		
        if (!Match_Settings.MatchEnded)
        {
            // Completion reaching 100 deducts from Team1_Tickets and Completion2 deducts from
            // Team2_Tickets. Both checks share addedScoreCT, so only the first to reach 100
            // applies.
            if (Completion >= 100 && !addedScoreCT)
            {
                Match_Settings.Team1_Tickets = Match_Settings.Team1_Tickets - 100;
                addedScoreCT = true;
                End = true;
            }

            if (Completion2 >= 100 && !addedScoreCT)
            {
                Match_Settings.Team2_Tickets = Match_Settings.Team2_Tickets - 100;
                addedScoreCT = true;
                End = true;
            }
        }
    }

    /// <summary>
    /// Each living player inside the trigger adds the step time, so one player needs about 100
    /// seconds to reach 100 and two players need about half that. The collider must also carry a
    /// Health component.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.GetComponent<PlayerInfo>() && !other.gameObject.GetComponent<Health>().deadoralive)
        {
            if (other.gameObject.GetComponent<PlayerInfo>().TeamNo == 0)
            {
                Completion2 += Time.deltaTime;
            }
            else if (other.gameObject.GetComponent<PlayerInfo>().TeamNo == 1)
            {
                Completion += Time.deltaTime;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!End)
        {
            if (other.gameObject.GetComponent<PlayerInfo>())
            {
                if (other.gameObject.GetComponent<PlayerInfo>().TeamNo == 0)
                {
                }
            }
        }
    }

    /// <summary>
    /// Counts Sec down; while Min is above zero, Sec falling to 1 or less decrements Min and resets
    /// Sec to 60. Starting from 6 and 60, this lasts about 6×59+60 = 414 seconds. After that,
    /// TimerEnded is set and the next call awards the score.
    /// </summary>
    void Timer()
    {
        if (TimerEnded && !addedScoreT)
        {
            Match_Settings.Team2_Score++;
            addedScoreT = true;
            End = true;
        }

        if (Min == 0 && Sec <= 0)
        {
            TimerEnded = true;
            Sec -= Time.deltaTime;
        }
        else if (Min > 0)
        {
            Sec -= Time.deltaTime;
            if (Sec <= 1)
            {
                Min--;
                Sec = 60;
            }
        }
        else
        {
            Sec -= Time.deltaTime;
        }
    }

    /// <summary>
    /// The read order must match the write order: Sec, Min, both completions, TimerEnded, End.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(Sec);
            stream.SendNext(Min);
            stream.SendNext(Completion);
            stream.SendNext(Completion2);
            stream.SendNext(TimerEnded);
            stream.SendNext(End);
        }
        else if (stream.isReading)
        {
            syncSec = (float)stream.ReceiveNext();
            syncMin = (float)stream.ReceiveNext();
            SyncCompletion = (float)stream.ReceiveNext();
            SyncCompletion2 = (float)stream.ReceiveNext();
            SyncTimerEnd = (bool)stream.ReceiveNext();
            Syncend = (bool)stream.ReceiveNext();
        }
    }
}
