/*
 * Holds a player's upgrade levels, team, class, appearance and match counters, and keeps them in
 * step across the Photon network. The owning client loads its levels from saved login data and
 * writes its values into the serialize stream. Remote copies read that stream into sync fields,
 * which Update then applies. Each frame it also shows the class weapon and the name tag, and
 * schedules the team check while either team is unjoined. The kill and death methods publish their
 * counters as player custom properties.
 */
using Photon;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using ExitGames.Client.Photon;



public class PlayerInfo : Photon.MonoBehaviour
{
    public bl_SaveInfo SaveInfo;

    public int AttackLevel;
    public int ArmorLevel;
    public int AmmoLevel;
    public int SkillLevel;
    public int CoinLevel;

    /// <summary>
    /// Team index: 0 gives a red name and any other value a blue one, while AssignKill and
    /// CheckTeam act only on 0 and 1.
    /// </summary>
    public int TeamNo;

    
    /// <summary>
    /// Class index, 0 to 4 in ClassWeapon's order of MedGun, RecGun, EngGun, HeavGun and AssauGun.
    /// </summary>
    public int ClassNo;

    public bool showname;

    public string PlayerName;

    public Color NameColor;
    public Text NameTXT;

    /// <summary>
    /// Anti-cheat obscured ints convert implicitly to plain int when read, as the kill and death
    /// methods do before publishing.
    /// </summary>
    public ObscuredInt CoinsEarned = 0;
    public ObscuredInt ScoreEarned = 0;
    public ObscuredInt Kills;
    public ObscuredInt Deaths;
    public MatchMode MM_Script;
    public Camera MainCam;

    [Header("Class Weapons")]
    public GameObject MedGun;
    public GameObject RecGun;
    public GameObject EngGun;
    public GameObject HeavGun;
    public GameObject AssauGun;

    

    [Header("Player Customization")]
    public CustomCharacter CustomUserScript;

    /// <summary>
    /// Sync fields carry values between OnPhotonSerializeView and Update. On remote copies they
    /// hold what was last received, and Update applies them to the visible state.
    /// </summary>
    private int SelectedFaceSync;
    private int SelectedTopSync;
    private int SelectedTopColorSync;
    private int SelectedBottomSync;
    private int SelectedBottomColorSync;
    private int SelectedAttachmentSync;

    private bool GlovesOnSync;
    private bool BandanaOnSync;
    private bool SunGlassOnSync;
    private string syncname;

   
    private int SyncTeamNo;
    private int SyncClassNo;


    [Header("Bands")]
    public GameObject[] bands;


    [Header("Information")]
    public GameObject UserInfoPrefab;
    bool CheckedInfo = false;
    /// <summary>
    /// Distance within which enemy name tags show. ShowName compares squared distances, so 10
    /// becomes 100.
    /// </summary>
    private float OccludeDist = 10f;
    [HideInInspector]
    public GlobalNetworkControl GNC;


    void Start()
    {
        if (GameObject.Find("PlayerInfo") != null)
            {
           SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();
        }
         else
        {
            Debug.LogWarning("Please Login Before open this scene");
        }


  GNC = FindObjectOfType(typeof(GlobalNetworkControl)) as GlobalNetworkControl;
        // Every player is added to T1Players here, whatever its team.
        GNC.T1Players.Add(this.gameObject);


        MM_Script = FindObjectOfType(typeof(MatchMode)) as MatchMode;

        

        MainCam = Camera.main;

        

        // Only the owner reads levels from SaveInfo; remote copies receive them through the stream
        // instead.
        if (GetComponent<PhotonView>().isMine)
        { 
            AttackLevel = SaveInfo.m_AttackLevel;
            ArmorLevel = SaveInfo.m_ArmorLevel;
            AmmoLevel = SaveInfo.m_AmmoLevel;
            SkillLevel = SaveInfo.m_SkillLevel;
            CoinLevel = SaveInfo.m_SecretLevel;

           


        }
        // WriteInfo acts only for the owner, but CheckedInfo is set here on every copy, so Start's
        // call is the only one made from this script.
        if (!CheckedInfo)
        {

            WriteInfo();

            CheckedInfo = true;

        }

    }
    /// <summary>
    /// A kill against a player adds one kill both locally and on the master manager, plus five
    /// coins. Score is recomputed as kills minus deaths, e.g. 7 kills and 3 deaths give 4.
    /// </summary>
    public void KillGuncelle()
    {
        Debug.Log("Kill Eklendi.");
        Kills += 1;
        GNC.masterManager.Kills += 1;
        CoinsEarned += 5;
        ScoreEarned = Kills - Deaths;

        int kills = Kills;
        int deaths = Deaths;
        int score = ScoreEarned;


        
        // The three counters are published as player custom properties, using the plain int copies
        // rather than the obscured values.
        ExitGames.Client.Photon.Hashtable costum = new ExitGames.Client.Photon.Hashtable();
        costum["Kills"] = kills;
        costum["Deaths"] = deaths;
        costum["ScoreEarned"] = score;
        PhotonNetwork.player.SetCustomProperties(costum);

        


    }

    /// <summary>
    /// Works like KillGuncelle, but is worth one coin and is not counted on the master manager.
    /// </summary>
    public void ZombieKillGuncelle()
    {
        Debug.Log("Kill Eklendi.");
        Kills += 1;
        CoinsEarned += 1;
        ScoreEarned = Kills - Deaths;

        int kills = Kills;
        int deaths = Deaths;
        int score = ScoreEarned;

        ExitGames.Client.Photon.Hashtable costum = new ExitGames.Client.Photon.Hashtable();
        costum["Kills"] = kills;
        costum["Deaths"] = deaths;
        costum["ScoreEarned"] = score;
        PhotonNetwork.player.SetCustomProperties(costum);




    }

    /// <summary>
    /// Adds a bonus of CoinLevel × 10 percent using integer division, then banks the total in
    /// SaveInfo. For example, 25 coins at level 2 give 25 × 20 / 100 = 5, so 30 are added.
    /// </summary>
    public void CoinGuncelle()
    {
        CoinsEarned += (CoinsEarned * (CoinLevel * 10) / 100);
        SaveInfo.Coins += CoinsEarned;

    }

    public void DeathGuncelle()
    {
        Deaths += 1;

      

        // The master manager's death count moves only in FFA and TDM matches, while the local
        // count and the custom properties update in every mode.
        if (MM_Script.TypeOfMatch == MatchType.FFA || MM_Script.TypeOfMatch == MatchType.TDM)
        {
            GNC.masterManager.Deaths += 1;
        }
        ScoreEarned = Kills - Deaths;
        int kills = Kills;
        int deaths = Deaths;
        int score = ScoreEarned;

        ExitGames.Client.Photon.Hashtable costum = new ExitGames.Client.Photon.Hashtable();
        costum["Kills"] = kills;
        costum["Deaths"] = deaths;
        costum["ScoreEarned"] = score;
        PhotonNetwork.player.SetCustomProperties(costum);



    }


    void Update()
    {



        ClassWeapon();

        ShowName();



        // The owner copies its live values into the sync fields. Remote copies do the reverse,
        // overwriting team, class, appearance and name with what the stream last delivered.
        if (GetComponent<PhotonView>().isMine)
        {


            SyncTeamNo = TeamNo;
            SyncClassNo = ClassNo;


            



            SelectedFaceSync = CustomUserScript.SelectedFace;
            SelectedTopSync = CustomUserScript.SelectedTop;
            SelectedTopColorSync = CustomUserScript.SelectedTopColor;
            SelectedBottomSync = CustomUserScript.SelectedBottom;
            SelectedBottomColorSync = CustomUserScript.SelectedBottomColor;
            SelectedAttachmentSync = CustomUserScript.SelectedAttachment;

            GlovesOnSync = CustomUserScript.GlovesOn;
            BandanaOnSync = CustomUserScript.BandanaOn;
            SunGlassOnSync = CustomUserScript.SunGlassOn;
            syncname = PlayerName;
        }
        else
        {
            TeamNo = SyncTeamNo;
            ClassNo = SyncClassNo;


            CustomUserScript.SelectedFace = SelectedFaceSync;
            CustomUserScript.SelectedTop = SelectedTopSync;
            CustomUserScript.SelectedTopColor = SelectedTopColorSync;
            CustomUserScript.SelectedBottom = SelectedBottomSync;
            CustomUserScript.SelectedBottomColor = SelectedBottomColorSync;
            CustomUserScript.SelectedAttachment = SelectedAttachmentSync;
            CustomUserScript.GlovesOn = GlovesOnSync;
            CustomUserScript.BandanaOn = BandanaOnSync;
            CustomUserScript.SunGlassOn = SunGlassOnSync;

            PlayerName = syncname;

        }


        // While either team has not joined, CheckTeam is queued two seconds ahead on every frame,
        // so several calls may be pending; each one sets the same flag. Once both teams have
        // joined, CancelInvoke drops every pending Invoke on this component.
        if (!MM_Script.Team1Joined || !MM_Script.Team2Joined)
        {
            Invoke("CheckTeam", 2);
            
        }
        else
        {
            CancelInvoke();
        }
    }

  


    /// <summary>
    /// Each frame, shows the gun matching ClassNo and hands its transform to WeaponControl as the
    /// rifle, hiding the other guns. A value outside 0 to 4 hides all five and leaves the rifle
    /// reference as it was.
    /// </summary>
    void ClassWeapon()

    {
        if (ClassNo == 0)
        {
            MedGun.SetActive(true);
            GetComponent<WeaponControl>().Rifle = MedGun.transform;
            

        }
        else
        {
            MedGun.SetActive(false);
        }

        if (ClassNo == 1)
        {
            RecGun.SetActive(true);
            GetComponent<WeaponControl>().Rifle = RecGun.transform;
         

        }
        else
        {
            RecGun.SetActive(false);
        }

        if (ClassNo == 2)
        {
            EngGun.SetActive(true);
            GetComponent<WeaponControl>().Rifle = EngGun.transform;
            

        }
        else
        {
            EngGun.SetActive(false);
        }

        if (ClassNo == 3)
        {
            HeavGun.SetActive(true);
            GetComponent<WeaponControl>().Rifle = HeavGun.transform;
           

        }
        else
        {
            HeavGun.SetActive(false);
        }


        if (ClassNo == 4)
        {
            AssauGun.SetActive(true);
            GetComponent<WeaponControl>().Rifle = AssauGun.transform;
            

        }
        else
        {
            AssauGun.SetActive(false);
        }


    }


    public void ShowName()
    {
        // The GameObject is renamed every frame, so anything that looks it up by name sees the
        // player's name.
        gameObject.name = PlayerName; 
       if (showname == true)
        {

            

            if (TeamNo == 0)
            {
                NameColor = Color.red;
            }
            else
            {
                NameColor = Color.blue;
            }
            // For other players, once the local player is known, teammates' tags always show,
            // while enemies' tags show only within OccludeDist of the camera, e.g. 8 units away
            // shows and 12 hides. A shown tag's parent turns to face the camera. The local
            // player's own tag is hidden, and with showname off the tag is left as it was.
            if (!GetComponent<PhotonView>().isMine)
            {

                if (GNC.OurPlayer != null)
                {


                    if (TeamNo != GNC.OurPlayer.GetComponent<PlayerInfo>().TeamNo)
                    {

                        if ((transform.position - MainCam.transform.position).sqrMagnitude < OccludeDist * OccludeDist)
                        {
                            NameTXT.gameObject.SetActive(true);
                            NameTXT.transform.parent.LookAt(MainCam.transform.position);
                            NameTXT.text = PlayerName;
                            NameTXT.color = NameColor;
                        }
                        else
                        {
                            NameTXT.gameObject.SetActive(false);
                        }


                    }
                    else
                    {
                        NameTXT.gameObject.SetActive(true);
                        NameTXT.transform.parent.LookAt(MainCam.transform.position);
                        NameTXT.text = PlayerName;
                        NameTXT.color = NameColor;
                    }
                }
            }
            else
            {
                NameTXT.gameObject.SetActive(false);
            }
        }

    }



    /// <summary>
    /// This RPC runs on each client that receives it, so every client lowers its own copy of that
    /// team's tickets. Only the owner moves itself to a spawn point, after five seconds.
    /// </summary>
    [PunRPC]
    public void AssignKill(int TeamNoo)
    {
        if (TeamNoo == 0)
        {




            MM_Script.Team1_Tickets--;

            if (GetComponent<PhotonView>().isMine)
            {
                StartCoroutine(Spawn1());
            }

        }

        // Team 1 uses blue spawns and team 0 red ones; any other team value changes nothing.
        if (TeamNoo == 1)
        {
           


            MM_Script.Team2_Tickets--;


            if (GetComponent<PhotonView>().isMine)
            {
                StartCoroutine(Spawn2());
            }


        }



    }

    IEnumerator Spawn1()
    {
               
        yield return new WaitForSeconds(5);
        // GetSpawn is called on the GlobalNetworkControl on the MatchMode object, with the red
        // team's spawn list.
        transform.position = MM_Script.gameObject.GetComponent<GlobalNetworkControl>().GetSpawn(MM_Script.gameObject.GetComponent<GlobalNetworkControl>().RedTeamSpawns);

       
    }

    IEnumerator Spawn2()
    {
       
        yield return new WaitForSeconds(5);
        transform.position = MM_Script.gameObject.GetComponent<GlobalNetworkControl>().GetSpawn(MM_Script.gameObject.GetComponent<GlobalNetworkControl>().BlueTeamSpawns);

       
     }


    #region Photon

    /// <summary>
    /// Writes and reads must keep the same order and types: five levels, team, class, six
    /// appearance ints, three bools, then the name, 17 values in all. The levels go straight into
    /// their fields, while the rest lands in sync fields for Update to apply.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            //We own this player: send the others our data
            stream.SendNext(AttackLevel);
            stream.SendNext(ArmorLevel);
            stream.SendNext(AmmoLevel);
            stream.SendNext(SkillLevel);
            stream.SendNext(CoinLevel);

            stream.SendNext(TeamNo);
            stream.SendNext(ClassNo);

            stream.SendNext(CustomUserScript.SelectedFace);
            stream.SendNext(CustomUserScript.SelectedTop);
            stream.SendNext(CustomUserScript.SelectedTopColor);
            stream.SendNext(CustomUserScript.SelectedBottom);
            stream.SendNext(CustomUserScript.SelectedBottomColor);
            stream.SendNext(CustomUserScript.SelectedAttachment);
            stream.SendNext(CustomUserScript.GlovesOn);
            stream.SendNext(CustomUserScript.BandanaOn);
            stream.SendNext(CustomUserScript.SunGlassOn);
            stream.SendNext(PlayerName);


        }

        if (stream.isReading)
        {
            //Network player, receive data
            AttackLevel = (int)stream.ReceiveNext();
            ArmorLevel = (int)stream.ReceiveNext();
            AmmoLevel = (int)stream.ReceiveNext();
            SkillLevel = (int)stream.ReceiveNext();
            CoinLevel = (int)stream.ReceiveNext();

            SyncTeamNo = (int)stream.ReceiveNext();
            SyncClassNo = (int)stream.ReceiveNext();

            SelectedFaceSync = (int)stream.ReceiveNext();
            SelectedTopSync = (int)stream.ReceiveNext();
            SelectedTopColorSync = (int)stream.ReceiveNext();
            SelectedBottomSync = (int)stream.ReceiveNext();
            SelectedBottomColorSync = (int)stream.ReceiveNext();
            SelectedAttachmentSync = (int)stream.ReceiveNext();
            GlovesOnSync = (bool)stream.ReceiveNext();
            BandanaOnSync = (bool)stream.ReceiveNext();
            SunGlassOnSync = (bool)stream.ReceiveNext();
            syncname = (string)stream.ReceiveNext();
        }
    }

    /// <summary>
    /// For the owner, spawns the info prefab over the network at the origin and sends SetInfo
    /// buffered, so later joiners receive it too. It carries the username, the saved class and a
    /// team flag: 0 for team 0 and 1 for any other team.
    /// </summary>
    public void WriteInfo()
    {
        if (GetComponent<PhotonView>().isMine)
        {
            if (TeamNo == 0)
            {
                GameObject UserInfoClone = PhotonNetwork.Instantiate(UserInfoPrefab.name, new Vector3(0, 0, 0), Quaternion.identity, 0);
                UserInfoClone.GetComponent<PhotonView>().RPC("SetInfo", PhotonTargets.AllBuffered, GNC.masterManager.Username, GNC.SaveInfo.m_SavedClass, 0);
            }
            else
            {
                GameObject UserInfoClone = PhotonNetwork.Instantiate(UserInfoPrefab.name, new Vector3(0, 0, 0), Quaternion.identity, 0);
                UserInfoClone.GetComponent<PhotonView>().RPC("SetInfo", PhotonTargets.AllBuffered, GNC.masterManager.Username, GNC.SaveInfo.m_SavedClass, 1);
            }

            CheckedInfo = true;

        }
    }




    /// <summary>
    /// Marks the player's team as joined on MatchMode; team values other than 0 or 1 mark nothing.
    /// </summary>
    void CheckTeam()
    {

        if (TeamNo == 0)
        {
            MM_Script.Team1Joined = true;
        }

        if (TeamNo == 1)
        {
            MM_Script.Team2Joined = true;
        }


    }

   
    #endregion
}
