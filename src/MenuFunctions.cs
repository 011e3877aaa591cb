/*
 * Drives the main menu scene each frame. It switches between the start-up and home panels, shows a
 * ban panel from the manager's flag, and eases the camera toward a default or customizing pose.
 * Dropdown and toggle choices are copied into the SAVED fields and then into the preview
 * character, weapon skin and animator in the same frame. Start restores stored choices from
 * PlayerPrefs and wires the play buttons to MasterManager. The Return key or StartPlayy logs the
 * player in by copying the PlayerInfo username to the manager.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class MenuFunctions : MonoBehaviour
{
    /// <summary>
    /// Reassigned from the PlayerInfo object on login and on every frame while logged in, so any
    /// inspector value is overwritten.
    /// </summary>
    public bl_SaveInfo SaveInfo;

    public MasterManager masterManager;

    /// <summary>
    /// True once the player has logged in; Update shows MenuHome while true and MenuStartUp
    /// otherwise.
    /// </summary>
    public bool start;
    /// <summary>
    /// Chooses the camera target in CameraPosition and enables dragging the character and showing
    /// the class stat panels.
    /// </summary>
    public bool Customizing;
    public GameObject MenuStartUp;
    public GameObject MenuHome;
    public Transform CamPosCustom;
    public Transform CamPosDefault;
    public Transform Cam;
    public CustomCharacter CustomCharacter;
    public CustomClass Class_Script;
    /// <summary>
    /// Accumulated yaw in degrees from horizontal drags; it is never wrapped, and the character's Y
    /// angle is its negative.
    /// </summary>
    public float yaw = 0f;
    public float speedH = 2f;
    public float speedV = 2f;

    public Dropdown Face;
    public Dropdown Top;
    public Dropdown TopMat;
    public Dropdown Bottom;
    public Dropdown BottomMat;
    public Dropdown tauntID;
    public Dropdown Extra;
    public Dropdown Class;
    public Dropdown skin;
    public Toggle Gloves;
    public Toggle Bandana;
    public Toggle SunGlass;
    public Toggle PreviewTaunt;
    public Slider Sensitivity;
    public Slider Smoothness;

    /// <summary>
    /// These ranges apply only in the inspector; at runtime UICharacterSet overwrites the fields
    /// each frame from the dropdowns and toggles, so the dropdowns' option counts set the real
    /// bounds.
    /// </summary>
    [Header("Customization")]
    [Range(0, 4)]
    public int SelectedFaceSAVED;
    [Range(0, 4)]
    public int SelectedTopSAVED;
    [Range(0, 9)]
    public int SelectedTopColorSAVED;
    [Range(0, 3)]
    public int SelectedBottomSAVED;
    [Range(0, 9)]
    public int SelectedBottomColorSAVED;
    [Range(0, 4)]
    public int SelectedAttachmentSAVED;
    public bool GlovesOnSAVED;
    public bool BandanaOnSAVED;
    public bool SunglassesOnSAVED;

    public InputField UsernameTXT;




    public Text RankTXT;
    public Text XPTXT;
    public Image UserAvatar;


    public Text USERTEXT;
    public Text wonTXT;
    public Text lostTXT;
    public Text playedTXT;
    public Text killsTXT;
    public Text deathsTXT;

    public bool checkedInfo = false;
   public bool playerLoggedIn = false;

    [Header("ClassStat Setup")]
    public GameObject MedicStat;
    public GameObject ReconStat;
    public GameObject EngiStat;
    public GameObject HeavyStat;
    public GameObject AssaultStat;
     public GameObject BanUI;
    [Header("ButtonSetup")]
    public Button Play;
    public Button PlayBOT;
    public Button PlayGameTDM;
    public Button PlayGameSR;
    public Button CustomizeBack;
    public Button SettingBack;

    /// <summary>
    /// MasterManager must exist in the scene; entering the menu resets its started and InGame
    /// flags. GetSave runs before the first Update, so the restored toggles reach the character on
    /// that first frame.
    /// </summary>
    private void Start()
    {

        masterManager = FindObjectOfType<MasterManager>();
        masterManager.started = false;
        masterManager.InGame = false;
      



        GetSave();
        buttonFunc();
    }




    /// <summary>
    /// Order matters here. StartPlay may log in before the username lookup below runs, and
    /// UICharacterSet fills the SAVED fields before AssignValuesCharacter pushes them to the
    /// character, so a UI change shows in the same frame.
    /// </summary>
    private void Update()
    {
        StartPlay();

        UICharacterSet();
        CameraPosition();
        AssignValuesCharacter();

        // The ban panel follows masterManager.Banned every frame, while the deathmatch button
        // listener depends only on the value seen in buttonFunc.
        if (!masterManager.Banned)
        {
           BanUI.SetActive(false);
        }
        else
        {
            BanUI.SetActive(true);
          
        }

        if (start)
        {
            MenuHome.SetActive(true);
            MenuStartUp.SetActive(false);
        }
        else
        {
            MenuHome.SetActive(false);
            MenuStartUp.SetActive(true);
        }

        // PlayerInfo is looked up by name every frame while logged in, so the shown username
        // tracks later changes to m_UserName.
        if (playerLoggedIn)
        {

   
          SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();
          USERTEXT.text = SaveInfo.m_UserName;

        checkedInfo = true;

        }



    }


    /// <summary>
    /// Called once from Start, so each listener is added exactly once. Banned is read only at that
    /// moment: if it is true then, PlayGameTDM never gets the deathmatch listener.
    /// </summary>
    public void buttonFunc()
    {
        Play.onClick.AddListener(masterManager.Save);
        if(!masterManager.Banned)
        {
            PlayGameTDM.onClick.AddListener(() => masterManager.LoadGameScene("DeathMatch"));
        }
        PlayGameSR.onClick.AddListener(masterManager.LoadSRScene);
        PlayBOT.onClick.AddListener(masterManager.LoadBOTScene);
        CustomizeBack.onClick.AddListener(masterManager.Save);
       SettingBack.onClick.AddListener(masterManager.Save);
    }

    /// <summary>
    /// Logs in on Return only while start is false, so presses after login do nothing. It unlocks
    /// and shows the cursor, then copies the PlayerInfo username to the manager.
    /// </summary>
    public void StartPlay()
    {
        if (!start && ControlFreak2.CF2Input.GetKeyDown(KeyCode.Return))
        {
            ControlFreak2.CFScreen.lockCursor = false;
            ControlFreak2.CFCursor.visible = true;


            playerLoggedIn = true;
            start = true;

             SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();
             masterManager.Username =  SaveInfo.m_UserName;


             Debug.Log(SaveInfo.m_UserName + " has Logged in Successfully");



        }




    }

    /// <summary>
    /// Same login as StartPlay without the key check, for use as a UI callback; here the flags are
    /// set only after the PlayerInfo lookup and username copy.
    /// </summary>
    public void StartPlayy()
    {
        ControlFreak2.CFScreen.lockCursor = false;
        ControlFreak2.CFCursor.visible = true;
        SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();
        masterManager.Username =  SaveInfo.m_UserName;
         Debug.Log(SaveInfo.m_UserName + " has Logged in Successfully");


        playerLoggedIn = true;
        start = true;


    }




    /// <summary>
    /// PlayerPrefs returns 0, 0f or an empty string for missing keys. A first run therefore starts
    /// with the toggles off, class, skin and taunt at index 0, and both sliders at 0, which Slider
    /// clamps to its minimum. Dropdown likewise clamps out-of-range values. The face, top, bottom
    /// and extra dropdowns are not restored here.
    /// </summary>
    public void GetSave()
    {

        // Only a stored value of exactly 1 turns a toggle on; 0, a missing key or any other number
        // leaves it off.
        Gloves.isOn = PlayerPrefs.GetInt("Selected Gloves") == 1 ? true : false;
        Bandana.isOn = PlayerPrefs.GetInt("Selected Bandana") == 1 ? true : false;
        SunGlass.isOn = PlayerPrefs.GetInt("Selected SunGlass") == 1 ? true : false;

        UsernameTXT.text = PlayerPrefs.GetString("Player Username");

        Class.value = PlayerPrefs.GetInt("Selected Class");
        skin.value = PlayerPrefs.GetInt("Selected Skin");
        tauntID.value = PlayerPrefs.GetInt("Taunt");



        Sensitivity.value = PlayerPrefs.GetFloat("Sensitive");
        Smoothness.value = PlayerPrefs.GetFloat("Smoothnesh");

        Debug.Log("Got Data");

    }

    /// <summary>
    /// Shows the single stat panel that matches Class.value 0 to 4 and hides the rest; any other
    /// value hides all five. It runs only while customizing, so the panels keep their last state
    /// after leaving.
    /// </summary>
    private void WeaponStat()
    {


        if (Class.value == 0)
        {
            MedicStat.SetActive(true);
        }
        else
        {
            MedicStat.SetActive(false);
        }


        if (Class.value == 1)
        {
            ReconStat.SetActive(true);
        }
        else
        {
            ReconStat.SetActive(false);
        }

        if (Class.value == 2)
        {
            EngiStat.SetActive(true);
        }
        else
        {
            EngiStat.SetActive(false);
        }

        if (Class.value == 3)
        {
            HeavyStat.SetActive(true);
        }
        else
        {
            HeavyStat.SetActive(false);
        }

        if (Class.value == 4)
        {
            AssaultStat.SetActive(true);
        }
        else
        {
            AssaultStat.SetActive(false);
        }




    }


    public void CheckLink(string Link)
    {
        Application.OpenURL(Link);
    }
    /// <summary>
    /// Each frame the camera moves a fraction deltaTime*5 of the remaining way to its target. At 60
    /// fps that fraction is about 0.083, so roughly 8% of the gap closes per frame. Below 5 fps the
    /// factor exceeds 1, Lerp clamps it, and the camera snaps to the target.
    /// </summary>
    private void CameraPosition()
    {
        if (!Customizing)
        {
            Cam.position = Vector3.Lerp(Cam.position, CamPosDefault.position, Time.deltaTime * 5);
            Cam.rotation = Quaternion.Lerp(Cam.rotation, CamPosDefault.rotation, Time.deltaTime * 5);
        }
        else
        {
            // Rotating the character needs a held primary button and happens only in customizing
            // mode.
            if (ControlFreak2.CF2Input.GetMouseButton(0))
            {
                RotateChar();
            }
            Cam.position = Vector3.Lerp(Cam.position, CamPosCustom.position, Time.deltaTime * 5);
            Cam.rotation = Quaternion.Lerp(Cam.rotation, CamPosCustom.rotation, Time.deltaTime * 5);

            WeaponStat();
        }
    }


    public void ExitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// Copies the SAVED values into the preview character each frame, and writes class and skin
    /// straight from their dropdowns. TauntID is passed as the dropdown index converted to float,
    /// so option 2 gives 2.0; Taunt plays while PreviewTaunt is on.
    /// </summary>
    private void AssignValuesCharacter()
    {
        CustomCharacter.SelectedFace = SelectedFaceSAVED;
        CustomCharacter.SelectedTop = SelectedTopSAVED;
        CustomCharacter.SelectedTopColor = SelectedTopColorSAVED;
        CustomCharacter.SelectedBottom = SelectedBottomSAVED;
        CustomCharacter.SelectedBottomColor = SelectedBottomColorSAVED;
        CustomCharacter.SelectedAttachment = SelectedAttachmentSAVED;
        CustomCharacter.GlovesOn = GlovesOnSAVED;
        CustomCharacter.BandanaOn = BandanaOnSAVED;
        CustomCharacter.SunGlassOn = SunglassesOnSAVED;
        Class_Script.Class = Class.value;
        Class_Script.OurGun.GetComponent<CustomWeapon>().Skin = skin.value;

        CustomCharacter.GetComponent<Animator>().SetBool("Taunt", PreviewTaunt.isOn);
        CustomCharacter.GetComponent<Animator>().SetFloat("TauntID", tauntID.value);


    }

    /// <summary>
    /// Example: with speedH 2 and a Mouse X of 0.5, yaw rises by 1 and the character turns to -1
    /// degrees about Y.
    /// </summary>
    private void RotateChar()
    {
        yaw += speedH * ControlFreak2.CF2Input.GetAxis("Mouse X");
        CustomCharacter.transform.eulerAngles = new Vector3(0, yaw * -1, 0);
    }

    /// <summary>
    /// Reads the current UI selections into the SAVED fields and refreshes the rank and XP text
    /// from the manager every frame.
    /// </summary>
    private void UICharacterSet()
    {
        SelectedFaceSAVED = Face.value;
        SelectedTopSAVED = Top.value;
        SelectedTopColorSAVED = TopMat.value;
        SelectedBottomSAVED = Bottom.value;
        SelectedBottomColorSAVED = BottomMat.value;
        SelectedAttachmentSAVED = Extra.value;
        GlovesOnSAVED = Gloves.isOn;
        BandanaOnSAVED = Bandana.isOn;
        SunglassesOnSAVED = SunGlass.isOn;


        RankTXT.text = "Rank : " + masterManager.Rank.ToString();
        XPTXT.text = masterManager.XP.ToString() + "XP";

   


    }

    /// <summary>
    /// CustomizingNow and NotCustomizing keep Customizing and CustomCharacter.Check equal, so
    /// change them through these methods rather than one at a time.
    /// </summary>
    public void CustomizingNow()
    {
        Customizing = true;
        CustomCharacter.Check = true;
    }

    public void NotCustomizing()
    {
        Customizing = false;
        CustomCharacter.Check = false;
    }
}
