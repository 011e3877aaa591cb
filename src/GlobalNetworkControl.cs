/*
 * Runs one multiplayer match scene on Photon: it connects, joins or creates a room, lets the local
 * player pick a team and then a class, spawns that player, and runs an in-game settings menu saved
 * in PlayerPrefs. Control passes from Start to ConnectToServer, then through the Photon callbacks
 * OnJoinedLobby, OnPhotonRandomJoinFailed and OnJoinedRoom, which shows the team picker. After
 * that comes Spawn(team) and then RealSpawn(class). Spawn stores SelectedTeam for RealSpawn to
 * read, and Update keeps RedPlayers and BluePlayers current for the team-balance checks in both.
 * RealSpawn ends by publishing the player's name, team and stats as custom properties, and the two
 * scoreboard builders read those properties back for every player.
 */
using ControlFreak2;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GlobalNetworkControl : Photon.MonoBehaviour
{
    public GameObject Kill;
    /// <summary>
    /// Room size, used only when this client creates a room because a random join failed. It is a
    /// byte because RoomOptions.MaxPlayers takes one.
    /// </summary>
    public byte MaxPlayer = 10;
    public bool TeambasedSpawn = true;
    public int playerCount;
    /// <summary>
    /// Start fills this from a scene object named "PlayerInfo" when one exists. RealSpawn writes
    /// the chosen class into it and reads the saved look from it, so a spawn needs it to be set.
    /// </summary>
    public bl_SaveInfo SaveInfo;
    public ObjectPool pool;
    public bl_HudManager hudmanager;
    public GameObject CF2Rig;
    /// <summary>
    /// RealSpawn shows Controls and cam22 and hides cam11, then shows the one skill button that
    /// matches the class. The three aim methods switch NormalAim, SniperAim and SniperScope.
    /// </summary>
    public GameObject Controls, NormalAim, SniperAim, SniperScope, MedkitButton, SmokeButton, TripButton, GrenadeButton, AmmoButton, cam11, cam22;

    [HideInInspector]
    public MasterManager masterManager;
    [HideInInspector]
    public MessageDisplayer message;

    /// <summary>
    /// Passed to ConnectUsingSettings as the game version string, so only clients that use the same
    /// value are matched into rooms together.
    /// </summary>
    public string ServerName;
    /// <summary>
    /// When true, RealSpawn turns on the Chat object after a successful spawn.
    /// </summary>
    public bool CanChat;
    [HideInInspector]
    public int SelectedTeam;
    /// <summary>
    /// Becomes true only once the local player object exists. Both scoreboard builders return early
    /// until then, and RealSpawn's setup block runs only while it is true.
    /// </summary>
    public bool spawned = false;
    private string scores = string.Empty;

    [Header("UI")]
    public GameObject NetUI, GameUI;
    /// <summary>
    /// Shows the team-balance refusal, in Turkish or English depending on the saved language.
    /// </summary>
    public Text ChooseTeam, Score;
    public GameObject Crosshair;
    public Text Health, Ammo, magazine;
    public AudioSource UIAud;
    public RawImage Primary, Secondary;
    public Text SkillLeft;
    /// <summary>
    /// Spawn shows ClassPickUI after accepting a team. RealSpawn hides it whether the spawn
    /// succeeds or is refused.
    /// </summary>
    public GameObject GameMessanger, ConsoleUI, DeathScreenUI, ClassPickUI;
    public Text DeathscreenKiller;
    public GameObject RogueUI, AgentUI;
    public GameObject RogueUserInfo, AgentUserInfo;

    public Text timerText;

    [Header("User Info")]
    public GameObject UserPrefab;
    public int Class, Top, TopColor, Bottom, BottomColor, Attachment;
    public bool glove, bandana, sunglass;

    public GameObject MedkitSkill, Smoke, TripMineRogue, TripMineAgent, AmmokitSkill, FragGrenade, Chat;
    [Header("Class UIs")]
    public GameObject Medkit, smoke, TripMine, AmmoDrop, Frag;

    [Header("General")]
    public Transform[] RedTeamSpawns;
    public Quaternion RedTeamRotation;
    public Transform[] BlueTeamSpawns;
    public Quaternion BlueTeamRotation;
    /// <summary>
    /// Holds the CamReposition and CameraRig components. FixedUpdate and RealSpawn fetch them from
    /// this object by type.
    /// </summary>
    public GameObject cam;
    public Camera Mcamera;
    [HideInInspector]
    public GameObject OurPlayer;
    /// <summary>
    /// Its match type decides whether team balance is enforced. Its MatchEnded flag stops
    /// ConnectToServer. It also receives Connected, myTeam and the UpdatePlayerCount RPC.
    /// </summary>
    public MatchMode MM_Script;

    [Header("Match Info")]
    public List<GameObject> T1Players;
    public List<GameObject> T2Players;
    public GameObject UserTopPrefab;
    public Transform TableRanking, TableRanking2, TableRanking3, TableRanking4;
    /// <summary>
    /// Both scoreboard builders share this list and clear it first, so it holds only the rows made
    /// by whichever one ran last.
    /// </summary>
    public List<bl_TopUserInfo> Tops = new List<bl_TopUserInfo>();
    public int[] playerscores;

    /// <summary>
    /// Rebuilds the two team tables under TableRanking and TableRanking2 from every player's custom
    /// properties, ranked by score within each team.
    /// </summary>
    public void ScoreboardGoster()
    {
        if (!spawned)
        {
            return;
        }

        Tops.Clear();
        
        // Destroy takes effect at the end of the frame, so the old rows are still children during
        // this call. They are gone before the next render, after the new rows have been added.
        if (TableRanking.childCount > 0)
        {
            foreach (Transform child in TableRanking.GetComponent<Transform>())
            {
                Destroy(child.gameObject);
            }
        }

        if (TableRanking2.childCount > 0)
        {

            foreach (Transform child in TableRanking2.GetComponent<Transform>())
            {
                Destroy(child.gameObject);
            }
        }

        // Each team has its own counter, so ranks restart at 1 in each table. For example, scores
        // A 50 and B 30 on team 0 and C 40 on team 1 give A rank 1, B rank 2 and C rank 1.
        int T1No = 0, T2No = 0;

        // Players who are connected but have not spawned yet have no properties and are skipped.
        var players = from p in PhotonNetwork.playerList where p.CustomProperties["ScoreEarned"] != null orderby (int)p.CustomProperties["ScoreEarned"] descending select p;

        
        // A player whose team is neither 0 nor 1 goes into neither table. The casts assume Name,
        // Kills and Deaths exist, which holds because RealSpawn publishes them together with
        // ScoreEarned.
        foreach (PhotonPlayer p in players)
        {
            if ((int)p.CustomProperties["SelectedTeam"] == 0)
            {
                T1No += 1;
                GameObject user = Instantiate(UserTopPrefab);
                bl_TopUserInfo uiController = user.GetComponent<bl_TopUserInfo>();
                // Concatenating with string.Empty turns the counter into its text, so the top
                // player shows "1".
                uiController.rank = T1No + string.Empty;
                uiController.mname = (string)p.CustomProperties["Name"];
                uiController.kills = (int)p.CustomProperties["Kills"];
                uiController.deaths = (int)p.CustomProperties["Deaths"];
                uiController.score = (int)p.CustomProperties["ScoreEarned"];
                uiController.CreateUser();
                // Passing false keeps the prefab's local layout instead of preserving its world
                // position under the new parent.
                user.transform.SetParent(TableRanking, false);
                Tops.Add(uiController);
            }
            else if ((int)p.CustomProperties["SelectedTeam"] == 1)
            {
                T2No += 1;
                GameObject user = Instantiate(UserTopPrefab);
                bl_TopUserInfo uiController = user.GetComponent<bl_TopUserInfo>();
                uiController.rank = T2No + string.Empty;
                uiController.mname = (string)p.CustomProperties["Name"];
                uiController.kills = (int)p.CustomProperties["Kills"];
                uiController.deaths = (int)p.CustomProperties["Deaths"];
                uiController.score = (int)p.CustomProperties["ScoreEarned"];
                uiController.CreateUser();
                user.transform.SetParent(TableRanking2, false);
                Tops.Add(uiController);
            }
        }

    }

    /// <summary>
    /// Does the same rebuild as ScoreboardGoster but fills TableRanking3 and TableRanking4. It
    /// shares Tops with that method, so calling it discards the other's entries from the list.
    /// </summary>
    public void ScoreboardGoster2()
    {
        if (!spawned)
        {
            return;
        }

        Tops.Clear();

        if (TableRanking3.childCount > 0)
        {
            foreach (Transform child in TableRanking3.GetComponent<Transform>())
            {
                Destroy(child.gameObject);
            }
        }

        if (TableRanking4.childCount > 0)
        {

            foreach (Transform child in TableRanking4.GetComponent<Transform>())
            {
                Destroy(child.gameObject);
            }
        }

        int T1No = 0, T2No = 0;

        // Filters and orders players the same way as the first scoreboard: anyone without
        // ScoreEarned is left out, and the rest are sorted by descending score.
        var players = from p in PhotonNetwork.playerList where p.CustomProperties["ScoreEarned"] != null orderby (int)p.CustomProperties["ScoreEarned"] descending select p;


        foreach (PhotonPlayer p in players)
        {
            if ((int)p.CustomProperties["SelectedTeam"] == 0)
            {
                T1No += 1;
                GameObject user = Instantiate(UserTopPrefab);
                bl_TopUserInfo uiController = user.GetComponent<bl_TopUserInfo>();
                uiController.rank = T1No + string.Empty;
                uiController.mname = (string)p.CustomProperties["Name"];
                uiController.kills = (int)p.CustomProperties["Kills"];
                uiController.deaths = (int)p.CustomProperties["Deaths"];
                uiController.score = (int)p.CustomProperties["ScoreEarned"];
                uiController.CreateUser();
                user.transform.SetParent(TableRanking3, false);
                Tops.Add(uiController);
            }
            else if ((int)p.CustomProperties["SelectedTeam"] == 1)
            {
                T2No += 1;
                GameObject user = Instantiate(UserTopPrefab);
                bl_TopUserInfo uiController = user.GetComponent<bl_TopUserInfo>();
                uiController.rank = T2No + string.Empty;
                uiController.mname = (string)p.CustomProperties["Name"];
                uiController.kills = (int)p.CustomProperties["Kills"];
                uiController.deaths = (int)p.CustomProperties["Deaths"];
                uiController.score = (int)p.CustomProperties["ScoreEarned"];
                uiController.CreateUser();
                user.transform.SetParent(TableRanking4, false);
                Tops.Add(uiController);
            }
        }

    }

    [Header("Ayarlar")]
    public GameObject FPSCounter;
    /// <summary>
    /// Receives the aim-sensitivity steps, and its Savele method is called after every sensitivity
    /// change.
    /// </summary>
    public CamReposition Cam;
    public Text QualityText, ShadowsText, AnisotropicText, FPSText, CameraText, VolumeText, SensitivityText, AIMSensitivityText, LanguageText;
    /// <summary>
    /// These defaults are replaced in Start by the values from PlayerPrefs. The toggle methods
    /// compare against exactly these words, "High", "Medium", "Low", "ON" and "OFF".
    /// </summary>
    public string Quality = "High", Shadows = "ON", Anisotropic = "ON", FPS = "OFF", Camera = "ON";
    /// <summary>
    /// Kept as a percentage in steps of 10. AudioListener.volume gets it divided by 100.
    /// </summary>
    public float Volume = 100;
    public float Sensitivity = 1;
    public float AIMSensitivity = 1;
    public string Language = "ENGLISH";

    // Use this for initialization
    void Start()
    {
        // Without a "PlayerInfo" object SaveInfo keeps its inspector value, and the code only logs
        // a warning.
        if (GameObject.Find("PlayerInfo") != null)
        {
            SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();
        }
        else
        {
            Debug.LogWarning("Please Login Before open this scene");
        }
        // Hidden until OnJoinedRoom, so the team picker cannot be used before the room exists.
        NetUI.SetActive(false);
        // Must be found here because the settings code below writes MouseSensitivity into it.
        masterManager = FindObjectOfType<MasterManager>();
        message = FindObjectOfType<MessageDisplayer>();
        // Connecting is asynchronous. The settings below load in this same call, and the room
        // callbacks arrive on later frames.
        ConnectToServer();



        //Settings Loading\\
        Quality = PlayerPrefs.GetString("Quality");
        // The label first shows the raw stored word. The language method at the end of Start
        // replaces it with a localized label.
        QualityText.text = string.Empty + PlayerPrefs.GetString("Quality");
        // Quality index 0 is High, 1 is Medium and 2 is Low. Any other stored word leaves the
        // current quality level unchanged.
        if (Quality == "High")
        {
            QualitySettings.SetQualityLevel(0);
        }
        else if (Quality == "Medium")
        {
            QualitySettings.SetQualityLevel(1);
        }
        else if (Quality == "Low")
        {
            QualitySettings.SetQualityLevel(2);
        }

        // Every value except "OFF" turns shadows on.
        Shadows = PlayerPrefs.GetString("Shadows");
        ShadowsText.text = string.Empty + PlayerPrefs.GetString("Shadows");
        if (Shadows == "OFF")
        {
            QualitySettings.shadows = ShadowQuality.Disable;
        }
        else
        {
            QualitySettings.shadows = ShadowQuality.All;
        }

        // Only stored here. CameraDegis and the two language methods use it to label the camera
        // setting.
        Camera = PlayerPrefs.GetString("Camera");

        Anisotropic = PlayerPrefs.GetString("Anisotropic");
        AnisotropicText.text = string.Empty + PlayerPrefs.GetString("Anisotropic");
        // The same rule appears in every quality and anisotropic method: "OFF" disables filtering,
        // High quality forces it on, and anything else uses Enable.
        if (Anisotropic == "OFF")
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        }
        else if (Quality == "High")
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
        }
        else
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
        }

        FPS = PlayerPrefs.GetString("FPS");
        FPSText.text = string.Empty + PlayerPrefs.GetString("FPS");

        // A missing key gives the menu's defaults, 1 and 0.5.
        Sensitivity = PlayerPrefs.GetFloat("Sensitivity", 1);
        // The label is rounded to two decimals. For example, 0.456 becomes 45.6, which rounds to
        // 46 and shows as 0.46.
        SensitivityText.text = string.Empty + Mathf.Round(Sensitivity * 100f) / 100f;

        AIMSensitivity = PlayerPrefs.GetFloat("AIMSensitivity", 0.5f);
        AIMSensitivityText.text = string.Empty + Mathf.Round(AIMSensitivity * 100f) / 100f;

        // FixedUpdate then copies this value onto the camera on every physics step.
        masterManager.MouseSensitivity = Sensitivity;

        Volume = PlayerPrefs.GetFloat("Volume", 100);
        VolumeText.text = "%" + Volume;
        // Volume is stored as a percentage from 0 to 100 and shown with a leading "%". If the key
        // has never been saved, it is the menu's default of 100.
        AudioListener.volume = Volume / 100;

        Language = PlayerPrefs.GetString("Language");

        // The language is applied last so that it relabels all the settings loaded above. Any
        // stored value other than "TURKISH" gives English.
        if (Language == "TURKISH")
        {
            TurkceYap();
        }
        else
        {
            IngilizceYap();
        }
    }

    /// <summary>
    /// Copies the mouse settings onto the camera on every physics step, so a change made in the
    /// menu reaches the camera without any direct call.
    /// </summary>
    private void FixedUpdate() 
    {
        cam.GetComponent<CamReposition>().Sensitivity = masterManager.MouseSensitivity;
        cam.GetComponent<CamReposition>().smoothness = masterManager.MouseSmoothness;
    }

    /// <summary>
    /// Refreshes the team counts every frame. The true argument includes inactive children, and the
    /// root transform is included on both sides, so the comparison between the teams is not shifted
    /// by it.
    /// </summary>
    public void Update()
    {
        RedPlayers = RogueUserInfo.GetComponentsInChildren<Transform>(true);
        BluePlayers = AgentUserInfo.GetComponentsInChildren<Transform>(true);
    }

    // Spawn System
    private int random;
    /// <summary>
    /// Picks a random spawn point from the list and moves it by up to 1 unit horizontally, so
    /// players sent to the same point do not overlap exactly.
    /// </summary>
    public Vector3 GetSpawn(Transform[] list)
    {
        // The integer overload excludes its upper bound, so the index runs from 0 to Length − 1.
        // An empty list makes the index lookup below throw.
        random = UnityEngine.Random.Range(0, list.Length);

        Vector3 originVec = UnityEngine.Random.insideUnitSphere;

        // Only x and z of the unit-sphere sample are used, so the height stays at the spawn
        // point's height. For example, a point at (10, 0, 5) with sample (0.3, −0.8, 0.4) gives
        // (10.3, 0, 5.4).
        Vector3 vec = list[random].position + new Vector3(originVec.x, 0, originVec.z); 

        return vec;
    }

    /// <summary>
    /// Refreshed in Update. In team modes a player may join a team only if it has no more entries
    /// than the other team.
    /// </summary>
    public Component[] RedPlayers, BluePlayers;

    /// <summary>
    /// First step of spawning: it records the team and, if the teams' balance allows it, swaps the
    /// team picker for the class picker. The actual spawn waits for RealSpawn.
    /// </summary>
    public void Spawn(int Team)
    {
        SelectedTeam = Team;

        // Both of these match types count as team modes and enforce the balance check.
        if (MM_Script.TypeOfMatch == MatchType.TeamDeathMatch || MM_Script.TypeOfMatch == MatchType.TDM)
        {
            if (SelectedTeam == 0)
            {
                // For example, 3 red against 3 blue lets the player join red, while 4 red against
                // 3 blue refuses and shows the message.
                if (RedPlayers.Length <= BluePlayers.Length)
                {
                    NetUI.SetActive(false);
                    ClassPickUI.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetString("Language") == "TURKISH")
                    {
                        ChooseTeam.text = "TAKIMLARIN ESIT OYUNCULARI OLMALI";
                    }
                    else
                    {
                        ChooseTeam.text = "both team should have equal players";
                    }
                }
            }
            else if (SelectedTeam == 1)
            {
                if (BluePlayers.Length <= RedPlayers.Length)
                {
                    NetUI.SetActive(false);
                    ClassPickUI.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetString("Language") == "TURKISH")
                    {
                        ChooseTeam.text = "TAKIMLARIN ESIT OYUNCULARI OLMALI";
                    }
                    else
                    {
                        ChooseTeam.text = "both team should have equal players";
                    }
                }
            }
        }
        else
        {
            // Modes other than the two team modes accept either team without checking the counts.
            NetUI.SetActive(false);
            ClassPickUI.SetActive(true);
        }
        
    }

    /// <summary>
    /// Second step of spawning: it re-checks the team balance, creates the networked player, wires
    /// this scene's UI and settings into it, and publishes the player's stats.
    /// </summary>
    public void RealSpawn(int Class)
    {
        // Actual Spawn
        PhotonNetwork.player.NickName = masterManager.Username;

        // Team 0 gets red spawns and the red colour code in the join message.
        if (SelectedTeam == 0)
        {
            if ((MM_Script.TypeOfMatch == MatchType.TeamDeathMatch || MM_Script.TypeOfMatch == MatchType.TDM))
            {
                // The counts are refreshed every frame, so they may have changed since Spawn
                // accepted the team. That is why they are checked again here.
                if (RedPlayers.Length <= BluePlayers.Length)
                {
                    // PhotonNetwork.Instantiate finds the prefab by name among the Resources
                    // prefabs and creates it on every client in the room.
                    OurPlayer = PhotonNetwork.Instantiate(UserPrefab.name, GetSpawn(RedTeamSpawns), RedTeamRotation, 0);
                    OurPlayer.transform.rotation = RedTeamRotation;

                    spawned = true;
                    ClassPickUI.SetActive(false);
                    GameUI.SetActive(true);

                    // ControlFreak2 locks and hides the cursor for gameplay.
                    ControlFreak2.CFScreen.lockCursor = true;
                    ControlFreak2.CFCursor.visible = false;

                    // Saved before the setup block, which reads the class back from SaveInfo
                    // instead of from the parameter.
                    SaveInfo.m_SavedClass = Class;

                    // Sends the join announcement to every client with a colour code, the name and
                    // the class. A class outside 0 to 4 still spawns but sends no announcement.
                    if (Class == 0)
                    {
                        message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Medic");
                    }
                    else if (Class == 1)
                    {
                        message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Recon");
                    }
                    else if (Class == 2)
                    {
                        message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Engineer");
                    }
                    else if (Class == 3)
                    {
                        message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Heavy");
                    }
                    else if (Class == 4)
                    {
                        message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Assault");
                    }
                }
                else
                {
                    // When the balance check refuses, the player goes back to the team picker with
                    // the message.
                    ClassPickUI.SetActive(false);
                    NetUI.SetActive(true);
                    if (PlayerPrefs.GetString("Language") == "TURKISH")
                    {
                        ChooseTeam.text = "TAKIMLARIN ESIT OYUNCULARI OLMALI";
                    }
                    else
                    {
                        ChooseTeam.text = "both team should have equal players";
                    }
                }
            }

            else
            {
                OurPlayer = PhotonNetwork.Instantiate(UserPrefab.name, GetSpawn(RedTeamSpawns), RedTeamRotation, 0);
                OurPlayer.transform.rotation = RedTeamRotation;

                spawned = true;
                ClassPickUI.SetActive(false);
                GameUI.SetActive(true);

                ControlFreak2.CFScreen.lockCursor = true;
                ControlFreak2.CFCursor.visible = false;

                SaveInfo.m_SavedClass = Class;

                if (Class == 0)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Medic");
                }
                else if (Class == 1)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Recon");
                }
                else if (Class == 2)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Engineer");
                }
                else if (Class == 3)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Heavy");
                }
                else if (Class == 4)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Assault");
                }
            }
        }
        // This is a separate if rather than an else-if. A team-0 call never enters it because
        // SelectedTeam is not 1.
        if (SelectedTeam == 1)
        {
            // As for team 0, the balance is checked only in team modes.
            if (BluePlayers.Length <= RedPlayers.Length || (MM_Script.TypeOfMatch != MatchType.TeamDeathMatch && MM_Script.TypeOfMatch != MatchType.TDM))
            {
                OurPlayer = PhotonNetwork.Instantiate(UserPrefab.name, GetSpawn(BlueTeamSpawns), BlueTeamRotation, 0);

                spawned = true;
                ClassPickUI.SetActive(false);
                GameUI.SetActive(true);

                ControlFreak2.CFScreen.lockCursor = true;
                ControlFreak2.CFCursor.visible = false;
                SaveInfo.m_SavedClass = Class;

                if (Class == 0)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Medic");
                }
                else if (Class == 1)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Recon");
                }
                else if (Class == 2)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Engineer");
                }
                else if (Class == 3)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Heavy");
                }
                else if (Class == 4)
                {
                    message.photonView.RPC("RPCJoinGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Assault");
                }
            }
            else
            {
                ClassPickUI.SetActive(false);
                NetUI.SetActive(true);
                if (PlayerPrefs.GetString("Language") == "TURKISH")
                {
                    ChooseTeam.text = "TAKIMLARIN ESIT OYUNCULARI OLMALI";
                }
                else
                {
                    ChooseTeam.text = "both team should have equal players";
                }
            }
        }

        // Runs only if this call or an earlier one actually created the player.
        if (spawned == true)
        {
            // The buffered target means players who join later also receive this call.
            MM_Script.photonView.RPC("UpdatePlayerCount", PhotonTargets.AllBuffered);

            cam11.SetActive(false);

            Controls.SetActive(true);
            cam22.SetActive(true);
            hudmanager.LocalPlayer = OurPlayer.transform;
            #region Script Atamaları
            // Script Atamaları
            OurPlayer.GetComponent<GlobalVars>().cam = cam;
            // The spawned prefab has no links to this scene's objects, so the HUD texts, cameras
            // and death-screen panels are assigned to its components here.
            OurPlayer.GetComponent<GlobalVars>().Mcamera = Mcamera;
            OurPlayer.GetComponent<UIControl>().Crosshair = Crosshair.transform;
            OurPlayer.GetComponent<UIControl>().Kill = Kill;
            OurPlayer.GetComponent<UIControl>().Ammo = Ammo;
            OurPlayer.GetComponent<UIControl>().Magazine = magazine;
            OurPlayer.GetComponent<Score>().ScoreTXT = Score;
            OurPlayer.GetComponent<UIControl>().HealthText = Health;
            OurPlayer.GetComponent<UIControl>().AudioSFX = UIAud;
            OurPlayer.GetComponent<PlayerInfo>().TeamNo = SelectedTeam;
            OurPlayer.GetComponent<PlayerInfo>().ClassNo = SaveInfo.m_SavedClass;
            OurPlayer.GetComponent<PlayerInfo>().PlayerName = masterManager.Username;

            OurPlayer.GetComponent<CustomCharacter>().SelectedFace = SaveInfo.m_SavedFace;
            OurPlayer.GetComponent<CustomCharacter>().SelectedTop = SaveInfo.m_SavedTop;
            OurPlayer.GetComponent<CustomCharacter>().SelectedTopColor = SaveInfo.m_SavedTopColor;
            OurPlayer.GetComponent<CustomCharacter>().SelectedBottom = SaveInfo.m_SavedBottom;
            OurPlayer.GetComponent<CustomCharacter>().SelectedBottomColor = SaveInfo.m_SavedBottomColor;
            OurPlayer.GetComponent<CustomCharacter>().SelectedAttachment = SaveInfo.m_SavedAttachment;
            OurPlayer.GetComponent<CustomCharacter>().GlovesOn = masterManager.SavedGlovesOn;

            OurPlayer.GetComponent<UIControl>().Rifle = Primary;
            Primary.GetComponent<ClassSetup>().Class = SaveInfo.m_SavedClass;
            OurPlayer.GetComponent<UIControl>().Pistol = Secondary;
            OurPlayer.GetComponent<UIControl>().SkillLeft = SkillLeft;
            OurPlayer.GetComponent<Score>().MyScore = masterManager.XP;
            OurPlayer.GetComponent<Health>().DeathScreenUI = DeathScreenUI;
            OurPlayer.GetComponent<Health>().DeathscreenKiller = DeathscreenKiller;
            OurPlayer.GetComponent<Health>().RogueUI = RogueUI;
            OurPlayer.GetComponent<Health>().AgentUI = AgentUI;
            // The taunt choice is passed to the Animator as a float parameter.
            OurPlayer.GetComponent<Animator>().SetFloat("TauntID", masterManager.SavedTauntID);
            // Tells the match script which team the local player is on.
            MM_Script.myTeam = SelectedTeam;
            #endregion


            //Class State
            if (SaveInfo.m_SavedClass == 0)
            {
                // Each class sets its own skill panel and skill object and turns on its own
                // button. useAnim is true only for classes 1 and 4.
                OurPlayer.GetComponent<UIControl>().MyClassSkill = Medkit;
                OurPlayer.GetComponent<SkillsSystem>().SkillClass = PlayerClass.Medic;
                OurPlayer.GetComponent<SkillsSystem>().SkillObj = MedkitSkill;
                MedkitButton.SetActive(true);
                OurPlayer.GetComponent<SkillsSystem>().useAnim = false;
            }
            if (SaveInfo.m_SavedClass == 1)
            {
                OurPlayer.GetComponent<UIControl>().MyClassSkill = smoke;
                OurPlayer.GetComponent<SkillsSystem>().SkillClass = PlayerClass.Recon;
                OurPlayer.GetComponent<SkillsSystem>().SkillObj = Smoke;
                SmokeButton.SetActive(true);
                OurPlayer.GetComponent<SkillsSystem>().useAnim = true;

            }
            if (SaveInfo.m_SavedClass == 2)
            {
                OurPlayer.GetComponent<UIControl>().MyClassSkill = TripMine;
                OurPlayer.GetComponent<SkillsSystem>().SkillClass = PlayerClass.Engineer;
                // The trip mine object depends on the team: team 0 gets the rogue mine and team 1
                // the agent mine.
                if (SelectedTeam == 0)
                {
                    OurPlayer.GetComponent<SkillsSystem>().SkillObj = TripMineRogue;
                }
                else
                {
                    OurPlayer.GetComponent<SkillsSystem>().SkillObj = TripMineAgent;
                }
                TripButton.SetActive(true);
                OurPlayer.GetComponent<SkillsSystem>().useAnim = false;

            }
            if (SaveInfo.m_SavedClass == 3)
            {
                OurPlayer.GetComponent<UIControl>().MyClassSkill = AmmoDrop;
                OurPlayer.GetComponent<SkillsSystem>().SkillClass = PlayerClass.Heavy;
                OurPlayer.GetComponent<SkillsSystem>().SkillObj = AmmokitSkill;
                AmmoButton.SetActive(true);
                OurPlayer.GetComponent<SkillsSystem>().useAnim = false;


            }
            if (SaveInfo.m_SavedClass == 4)
            {
                OurPlayer.GetComponent<UIControl>().MyClassSkill = Frag;
                OurPlayer.GetComponent<SkillsSystem>().SkillClass = PlayerClass.Engineer;
                OurPlayer.GetComponent<SkillsSystem>().SkillObj = FragGrenade;
                GrenadeButton.SetActive(true);
                OurPlayer.GetComponent<SkillsSystem>().useAnim = true;

            }
            // The camera rig now follows the local player.
            cam.GetComponent<CameraRig>().target = OurPlayer.transform;
            masterManager.InGame = true;
            if (CanChat == true)
            {
                Chat.SetActive(true);
            }

            // Photon Player Setup
            ExitGames.Client.Photon.Hashtable setUp = new ExitGames.Client.Photon.Hashtable();
            // Published last. The scoreboards skip players without ScoreEarned and cast the other
            // keys to int, so all five keys are set together. Kills, deaths and score restart at 0
            // on every spawn.
            setUp["Name"] = masterManager.Username;
            setUp["SelectedTeam"] = SelectedTeam;
            setUp["Kills"] = 0;
            setUp["Deaths"] = 0;
            setUp["ScoreEarned"] = 0;

            // Custom properties are synced to every client in the room, and that is where the
            // scoreboards read them from.
            PhotonNetwork.player.SetCustomProperties(setUp);
        }
    }

    /// <summary>
    /// Starts the connection unless the match has ended. The join flow then continues in the Photon
    /// callbacks.
    /// </summary>
    private void ConnectToServer()
    {
        if (MM_Script.MatchEnded != true)
        {
            print("Connecting To Photon Server");
            // Drops any existing connection so that ConnectUsingSettings starts from a
            // disconnected state.
            if (PhotonNetwork.connectionState == ConnectionState.Connected)
            {
                PhotonNetwork.Disconnect();
            }
            // With this set, the other clients load whatever scene the room's master client loads.
            PhotonNetwork.automaticallySyncScene = true;
            PhotonNetwork.ConnectUsingSettings(ServerName);
            PhotonNetwork.JoinLobby();
        }
    }

    /// <summary>
    /// After the lobby is joined, the client tries any open room. If none is found,
    /// OnPhotonRandomJoinFailed creates one.
    /// </summary>
    private void OnJoinedLobby()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    /// <summary>
    /// NormalAimObj shows only the normal crosshair, SniperAimObj shows the normal crosshair and
    /// the sniper aim together, and SniperScopeObj shows only the scope.
    /// </summary>
    public void NormalAimObj()
    {
        SniperAim.SetActive(false);
        SniperScope.SetActive(false);
        NormalAim.SetActive(true);
    }

    public void SniperAimObj()
    {
        SniperScope.SetActive(false);
        NormalAim.SetActive(true);
        SniperAim.SetActive(true);
    }

    public void SniperScopeObj()
    {
        SniperAim.SetActive(false);
        NormalAim.SetActive(false);
        SniperScope.SetActive(true);
    }

    /// <summary>
    /// Creates a room named "SecuredRoom" plus a number from 10 to 9998. If the name clashes,
    /// OnPhotonCreateRoomFailed sends the client to scene 1.
    /// </summary>
    private void OnPhotonRandomJoinFailed()
    {
        RoomOptions roomOptions = new RoomOptions();
        roomOptions.MaxPlayers = MaxPlayer;
        PhotonNetwork.CreateRoom("SecuredRoom" + UnityEngine.Random.Range(10, 9999), roomOptions, null);
    }

    /// <summary>
    /// Every connection or room failure handled in this class loads the scene at build index 1.
    /// </summary>
    private void OnDisconnectedFromPhoton()
    {
        Application.LoadLevel(1);
    }

    private void OnPhotonJoinRoomFailed()
    {
        Application.LoadLevel(1);
    }

    private void OnFailedToConnectToPhoton()
    {
        Application.LoadLevel(1);
    }

    private void OnPhotonCreateRoomFailed()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// The leave notice is shown only on this client. It is not sent to other players.
    /// </summary>
    private void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        message.PushMessage(string.Format("<color=#FAFF00>{0}</color> left the <color=#FF0000>game</color>", otherPlayer.name), default(Color), 16);
    }

    /// <summary>
    /// Leaving the room also disconnects, which then triggers OnDisconnectedFromPhoton and its
    /// scene load.
    /// </summary>
    private void OnLeftRoom()
    {
        PhotonNetwork.Disconnect();
    }

    /// <summary>
    /// Runs on each room join. It opens the team picker, marks the match as connected, and calls
    /// pool.PoolOl().
    /// </summary>
    void OnJoinedRoom()
    {
        NetUI.SetActive(true);
        MM_Script.Connected = true;
        pool.PoolOl();
    }




    //Quality
    public void GeriAyarlarQuality()
    {
        // Steps the quality down one level, from High to Medium or from Medium to Low. There is no
        // branch for Low, so Low stays where it is.
        if (Quality == "High")
        {
            if (Language == "TURKISH")
            {
                QualityText.text = "Orta";
            }
            else
            {
                QualityText.text = "Medium";
            }
            Quality = "Medium";
            PlayerPrefs.SetString("Quality", "Medium");
            PlayerPrefs.Save();

            // SetQualityLevel applies that level's own shadow and filtering settings. The user's
            // toggles are therefore applied again right after it.
            QualitySettings.SetQualityLevel(1);
            if (Shadows == "OFF")
            {
                QualitySettings.shadows = ShadowQuality.Disable;
            }
            else
            {
                QualitySettings.shadows = ShadowQuality.All;
            }
            // Quality was just set to Medium, so here "ON" always resolves to Enable.
            if (Anisotropic == "OFF")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
            else if(Quality == "High")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            }
        }

        else if (Quality == "Medium")
        {
            if (Language == "TURKISH")
            {
                QualityText.text = "Düsük";
            }
            else
            {
                QualityText.text = "Low";
            }
            Quality = "Low";
            PlayerPrefs.SetString("Quality", "Low");
            PlayerPrefs.Save();

            QualitySettings.SetQualityLevel(2);
            if (Shadows == "OFF")
            {
                QualitySettings.shadows = ShadowQuality.Disable;
            }
            else
            {
                QualitySettings.shadows = ShadowQuality.All;
            }
            if (Anisotropic == "OFF")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
            else if (Quality == "High")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            }
        }
    }

    /// <summary>
    /// Steps the quality up one level, from Low to Medium or from Medium to High. High has no
    /// branch and stays where it is.
    /// </summary>
    public void IleriAyarlarQuality()
    {
        if (Quality == "Low")
        {
            if (Language == "TURKISH")
            {
                QualityText.text = "Orta";
            }
            else
            {
                QualityText.text = "Medium";
            }
            Quality = "Medium";
            PlayerPrefs.SetString("Quality", "Medium");
            PlayerPrefs.Save();

            QualitySettings.SetQualityLevel(1);
            if (Shadows == "OFF")
            {
                QualitySettings.shadows = ShadowQuality.Disable;
            }
            else
            {
                QualitySettings.shadows = ShadowQuality.All;
            }
            if (Anisotropic == "OFF")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
            else if (Quality == "High")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            }
        }

        else if (Quality == "Medium")
        {
            if (Language == "TURKISH")
            {
                QualityText.text = "Yüksek";
            }
            else
            {
                QualityText.text = "High";
            }
            Quality = "High";
            PlayerPrefs.SetString("Quality", "High");
            PlayerPrefs.Save();

            QualitySettings.SetQualityLevel(0);
            if (Shadows == "OFF")
            {
                QualitySettings.shadows = ShadowQuality.Disable;
            }
            else
            {
                QualitySettings.shadows = ShadowQuality.All;
            }
            // Quality is now High, so here "ON" gives ForceEnable.
            if (Anisotropic == "OFF")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
            else if (Quality == "High")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            }
        }
    }

    //Shadows
    public void AyarlarShadows()
    {
        // Flips between "ON" and "OFF", saves the choice and applies it at once. Red text marks
        // off and green marks on. Any other stored value is left unchanged.
        if (Shadows == "ON")
        {
            if (Language == "TURKISH")
            {
                ShadowsText.text = "KAPALI";
            }
            else
            {
                ShadowsText.text = "DISABLED";
            }
            ShadowsText.color = new Color32(255, 0, 0, 255);
            Shadows = "OFF";
            PlayerPrefs.SetString("Shadows", "OFF");
            PlayerPrefs.Save();
            QualitySettings.shadows = ShadowQuality.Disable;
        }
        else if(Shadows == "OFF")
        {
            if (Language == "TURKISH")
            {
                ShadowsText.text = "AÇIK";
            }
            else
            {
                ShadowsText.text = "ENABLED";
            }
            ShadowsText.color = new Color32(114, 255, 0, 255);
            Shadows = "ON";
            PlayerPrefs.SetString("Shadows", "ON");
            PlayerPrefs.Save();
            QualitySettings.shadows = ShadowQuality.All;
        }
    }

    //Anisotropic
    public void AnisotropicDegis()
    {
        // Flips anisotropic filtering and applies it. Turning it on follows the quality rule used
        // everywhere else.
        if (Anisotropic == "ON")
        {
            if (Language == "TURKISH")
            {
                AnisotropicText.text = "KAPALI";
            }
            else
            {
                AnisotropicText.text = "DISABLED";
            }
            AnisotropicText.color = new Color32(255, 0, 0, 255);
            Anisotropic = "OFF";
            PlayerPrefs.SetString("Anisotropic", "OFF");
            PlayerPrefs.Save();
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        }
        else if (Anisotropic == "OFF")
        {
            if (Language == "TURKISH")
            {
                AnisotropicText.text = "AÇIK";
            }
            else
            {
                AnisotropicText.text = "ENABLED";
            }
            AnisotropicText.color = new Color32(114, 255, 0, 255);
            Anisotropic = "ON";
            PlayerPrefs.SetString("Anisotropic", "ON");
            PlayerPrefs.Save();
            if (Quality == "High")
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            }
        }
    }

    //FPS
    public void AyarlarFPS()
    {
        // Flips the FPS counter object and saves the choice.
        if (FPS == "OFF")
        {
            if (Language == "TURKISH")
            {
                FPSText.text = "AÇIK";
                FPSText.color = new Color32(114, 255, 0, 255);
            }
            else
            {
                FPSText.text = "ENABLED";
                FPSText.color = new Color32(114, 255, 0, 255);
            }
            FPS = "ON";
            FPSCounter.SetActive(true);
            PlayerPrefs.SetString("FPS", "ON");
            PlayerPrefs.Save();
        }
        else if (FPS == "ON")
        {
            if (Language == "TURKISH")
            {
                FPSText.text = "KAPALI";
                FPSText.color = new Color32(255, 0, 0, 255);
            }
            else
            {
                FPSText.text = "DISABLED";
                FPSText.color = new Color32(255, 0, 0, 255);
            }
            FPS = "OFF";
            FPSCounter.SetActive(false);
            PlayerPrefs.SetString("FPS", "OFF");
            PlayerPrefs.Save();
        }
    }

    //Camera
    public void CameraDegis()
    {
        // Flips between "ON", labelled first-person, and "OFF", labelled third-person. This method
        // only saves the choice and updates the label.
        if (Camera == "OFF")
        {
            if (Language == "TURKISH")
            {
                CameraText.text = "GÖZDEN";
            }
            else
            {
                CameraText.text = "FIRST";
            }
            Camera = "ON";
            PlayerPrefs.SetString("Camera", "ON");
            PlayerPrefs.Save();
        }
        else if (Camera == "ON")
        {
            if (Language == "TURKISH")
            {
                CameraText.text = "ARKADAN";
            }
            else
            {
                CameraText.text = "THIRD";
            }
            Camera = "OFF";
            PlayerPrefs.SetString("Camera", "OFF");
            PlayerPrefs.Save();
        }
    }

    //Sound
    public void GeriAyarlarSes()
    {
        // Lowers the volume by 10 and wraps around at the bottom. For example, 10 goes to 0, and
        // the next press goes to 100.
        if (Volume <= 0)
        {
            Volume = 100;
            VolumeText.text = "%" + Volume;
            AudioListener.volume = Volume / 100;
            PlayerPrefs.SetFloat("Volume", Volume);
            PlayerPrefs.Save();
        }
        else
        {
            Volume -= 10;
            VolumeText.text = "%" + Volume;
            AudioListener.volume = Volume / 100;
            PlayerPrefs.SetFloat("Volume", Volume);
            PlayerPrefs.Save();
        }
    }

    public void IleriAyarlarSes()
    {
        // Raises the volume by 10 and wraps around at the top, so 100 goes to 0.
        if (Volume >= 100)
        {
            Volume = 0;
            VolumeText.text = "%" + Volume;
            AudioListener.volume = Volume / 100;
            PlayerPrefs.SetFloat("Volume", Volume);
            PlayerPrefs.Save();
        }
        else
        {
            Volume += 10;
            VolumeText.text = "%" + Volume;
            AudioListener.volume = Volume / 100;
            PlayerPrefs.SetFloat("Volume", Volume);
            PlayerPrefs.Save();
        }
    }

    //Sensitivity
    public void GeriAyarlarSensitivity()
    {
        // Starting from 1, presses give 0.9, 0.8 and so on down to 0.1. At 0.1 the value is at or
        // below 0.15, so it stops falling.
        if (Sensitivity <= 0.15f)
        {
            return;
        }
        // The compound assignment inside the concatenation is the actual step. The next line
        // replaces the label with the rounded value, because repeated 0.1 steps pick up float
        // error.
        SensitivityText.text = string.Empty + (Sensitivity -= 0.1f);
        SensitivityText.text = string.Empty + Mathf.Round(Sensitivity * 100f) / 100f;
        // Written to masterManager, and FixedUpdate carries it from there to the camera.
        masterManager.MouseSensitivity = Sensitivity;
        Cam.Savele();
        PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
        PlayerPrefs.Save();
    }

    public void IleriAyarlarSensitivity()
    {
        // Rising presses stop once the value reaches about 10.
        if (Sensitivity >= 10)
        {
            return;
        }
        SensitivityText.text = string.Empty + (Sensitivity += 0.1f);
        SensitivityText.text = string.Empty + Mathf.Round(Sensitivity * 100f) / 100f;
        masterManager.MouseSensitivity = Sensitivity;
        Cam.Savele();
        PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
        PlayerPrefs.Save();
    }

    //AIMSensitivity
    public void GeriAyarlarAIMSensitivity()
    {
        if (AIMSensitivity <= 0.15f)
        {
            return;
        }
        AIMSensitivityText.text = string.Empty + (AIMSensitivity -= 0.1f);
        AIMSensitivityText.text = string.Empty + Mathf.Round(AIMSensitivity * 100f) / 100f;
        // The camera's aim sensitivity is moved by the same step instead of being set to
        // AIMSensitivity.
        Cam.AimSensitivity -= 0.1f;
        Cam.Savele();
        PlayerPrefs.SetFloat("AIMSensitivity", AIMSensitivity);
        PlayerPrefs.Save();
    }

    public void IleriAyarlarAIMSensitivity()
    {
        if (AIMSensitivity >= 10)
        {
            return;
        }
        AIMSensitivityText.text = string.Empty + (AIMSensitivity += 0.1f);
        AIMSensitivityText.text = string.Empty + Mathf.Round(AIMSensitivity * 100f) / 100f;
        Cam.AimSensitivity += 0.1f;
        Cam.Savele();
        PlayerPrefs.SetFloat("AIMSensitivity", AIMSensitivity);
        PlayerPrefs.Save();
    }

    //Language
    public void AyarlarDil()
    {
        // Switches between the two languages. Any other stored value is left unchanged.
        if (Language == "TURKISH")
        {
            IngilizceYap();
        }
        else if (Language == "ENGLISH")
        {
            TurkceYap();
        }
    }

    /// <summary>
    /// Sets Turkish and rewrites every word-based settings label from the current state. The
    /// numeric volume and sensitivity labels are left as they are, and the prefs are saved once at
    /// the end.
    /// </summary>
    public void TurkceYap()
    {
        Language = "TURKISH";
        PlayerPrefs.SetString("Language", "TURKISH");

        LanguageText.text = "Türkçe";

        if (Quality == "Low")
        {
            QualityText.text = "Düsük";
        }
        else if (Quality == "Medium")
        {
            QualityText.text = "ORTA";
        }
        else if (Quality == "High")
        {
            QualityText.text = "YÜKSEK";
        }

        if (Shadows == "OFF")
        {
            ShadowsText.text = "KAPALI";
            ShadowsText.color = new Color32(255, 0, 0, 255);
        }
        else if (Shadows == "ON")
        {
            ShadowsText.text = "AÇIK";
            ShadowsText.color = new Color32(114, 255, 0, 255);
        }

        if (Anisotropic == "OFF")
        {
            AnisotropicText.text = "KAPALI";
            AnisotropicText.color = new Color32(255, 0, 0, 255);
        }
        else if (Anisotropic == "ON")
        {
            AnisotropicText.text = "AÇIK";
            AnisotropicText.color = new Color32(114, 255, 0, 255);
        }

        if (FPS == "OFF")
        {
            FPSText.text = "KAPALI";
            FPSText.color = new Color32(255, 0, 0, 255);
        }
        else if (FPS == "ON")
        {
            FPSText.text = "AÇIK";
            FPSText.color = new Color32(114, 255, 0, 255);
        }

        // "OFF" stands for the third-person camera and "ON" for the first-person camera, the same
        // as in CameraDegis.
        if (Camera == "OFF")
        {
            CameraText.text = "Arkadan";
        }
        else if (Camera == "ON")
        {
            CameraText.text = "Gözden";
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Mirrors TurkceYap with English labels. Start calls it for any stored language other than
    /// "TURKISH".
    /// </summary>
    public void IngilizceYap()
    {
        Language = "ENGLISH";
        PlayerPrefs.SetString("Language", "ENGLISH");

        LanguageText.text = "English";

        if (Quality == "Low")
        {
            QualityText.text = "Low";
        }
        else if (Quality == "Medium")
        {
            QualityText.text = "Medium";
        }
        else if (Quality == "High")
        {
            QualityText.text = "High";
        }

        if (Shadows == "OFF")
        {
            ShadowsText.text = "DISABLED";
            ShadowsText.color = new Color32(255, 0, 0, 255);
        }
        else if (Shadows == "ON")
        {
            ShadowsText.text = "ENABLED";
            ShadowsText.color = new Color32(114, 255, 0, 255);
        }

        if (Anisotropic == "OFF")
        {
            AnisotropicText.text = "DISABLED";
            AnisotropicText.color = new Color32(255, 0, 0, 255);
        }
        else if (Anisotropic == "ON")
        {
            AnisotropicText.text = "ENABLED";
            AnisotropicText.color = new Color32(114, 255, 0, 255);
        }

        if (FPS == "OFF")
        {
            FPSText.text = "DISABLED";
            FPSText.color = new Color32(255, 0, 0, 255);
        }
        else if (FPS == "ON")
        {
            FPSText.text = "ENABLED";
            FPSText.color = new Color32(114, 255, 0, 255);
        }

        if (Camera == "OFF")
        {
            CameraText.text = "Third";
        }
        else if (Camera == "ON")
        {
            CameraText.text = "First";
        }

        PlayerPrefs.Save();
    }


}
