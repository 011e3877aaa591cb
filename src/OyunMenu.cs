/*
 * Runs the main menu scene: Start finds the player save object and the shared MasterManager, loads
 * the stored settings or writes defaults on a first launch, restores outfit choices and pushes the
 * saved loadout through AssignInGame. Every frame, Update copies coins, stats and the outfit from
 * SaveInfo onto the screen and the preview character, and eases the camera between its default and
 * customizing spots. The panel methods open one panel and close the rest, or go back to Home when
 * that panel is already open. Outfit, class and taunt setters write into SaveInfo and then call
 * AssignInGame, which posts to masterManager. The settings methods step a value, save it to
 * PlayerPrefs and apply it, and the skill methods fill an info panel that SkillBuy uses to spend
 * coins at Levellar prices.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

//Master Code For All Menus Main Menu, Shop Menu and etc.
public class OyunMenu : MonoBehaviour {

	//General
	[Header("Genel")]
	public Text CoinText, CoinText2, CoinText3;
	/// <summary>
	/// Copy of the PlayerPrefs int "Basladi". Start reads it, and a first launch sets it to 1 and
	/// saves it so later launches load stored settings.
	/// </summary>
	public int Basladi = 0;
    /// <summary>
    /// CameraPosition keeps only one of RotateChar and RotateChar2 active: RotateChar outside
    /// customizing, RotateChar2 while customizing. Rate is the rating prompt that Start and
    /// RateOpen show and RateClose hides.
    /// </summary>
    public GameObject RotateChar, RotateChar2, Rate;

    //Veriler
    [Header("AnaMenu")]
    public GameObject Quit, Home, Play, GameMode, GameMode2, GameMode3, Skills, Info, Cloth;
    /// <summary>
    /// ClothMenu activates ClothsEnable when the outfit panel opens. ClothsDisable is deactivated
    /// when that panel closes and by every other panel method.
    /// </summary>
    public List<GameObject> ClothsEnable, ClothsDisable;
    /// <summary>
    /// Shop, Stats, Settings and RewardMenu take part in the same one-panel-at-a-time switching as
    /// the panels above.
    /// </summary>
    public GameObject Shop, Stats, Settings, RewardMenu;

    //Scripts
    [Header("Ayarlancak")]
    public bl_SaveInfo SaveInfo;
    /// <summary>
    /// Shared manager that receives the user name, mouse sensitivity, taunt ID, gloves flag and
    /// login state. PostInfo is called on it after outfit changes, rewards and purchases.
    /// </summary>
    public MasterManager masterManager;

    //Customiziation
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Rated = 0;
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt LimitedTime = 0;
    /// <summary>
    /// CameraPosition reads Customizing each frame to choose the camera target. Every panel method
    /// other than ClothMenu sets it to false. Start sets start to true.
    /// </summary>
    public bool start, Customizing;
	/// <summary>
	/// Cam is eased each frame toward CamPosDefault or CamPosCustom, taking both position and
	/// rotation from the chosen target.
	/// </summary>
	public Transform CamPosCustom,CamPosDefault,Cam;
	/// <summary>
	/// Preview model of the player. Its Check flag is set together with Customizing, and its
	/// Animator receives the "TauntID" float and the "Taunt" bool.
	/// </summary>
	public CustomCharacter CustomCharacter;
	/// <summary>
	/// Receives the saved class number in AssignInGame and ClassDegis.
	/// </summary>
	public CustomClass Class_Script;

	public float yaw = 0.0f;
	public float speedH = 2.0f;
	public float speedV = 2.0f;

	/// <summary>
	/// PlayText, SkillsText, ClothText, ShopText and StatsText get their wording and, in most
	/// cases, their font size from TurkceYap or IngilizceYap.
	/// </summary>
	[Header("Dil")]
	public Text PlayText, SkillsText, ClothText, ShopText, StatsText;

	//Gelismis Ayarlar
	public Dropdown Face, Top, TopMat, Bottom, BottomMat, tauntID, Extra, Class, skin;
	/// <summary>
	/// GetSave restores Gloves, Bandana and SunGlass from PlayerPrefs. UICharacterSet reads Bandana
	/// and SunGlass each frame, and PreviewTaunt drives the Animator "Taunt" bool in
	/// AssignValuesCharacter.
	/// </summary>
	public Toggle Gloves, Bandana, SunGlass, PreviewTaunt;
	/// <summary>
	/// These strings hold settings state. Quality is one of "High", "Medium" or "Low" and the rest
	/// are "ON" or "OFF". The settings methods compare exact strings, so any other stored value
	/// matches none of their branches and the button does nothing.
	/// </summary>
	public string Quality = "High";
	public string Shadows = "ON";
	public string Anisotropic = "ON";
	public string FPS = "OFF";
	public string Camera = "ON";
	[Header("Clothes")]
	public Text DanceText;
	/// <summary>
	/// Every panel method, ClothMenu included, switches this toggle off.
	/// </summary>
	public Toggle Preview;

	/// <summary>
	/// Image slots that show the current pick for each outfit slot. AssignInGame and the matching
	/// Ekle methods choose their sprites.
	/// </summary>
	public Image FacesSprite, TopSprite, BottomSprite, ClassSprite, ExtraSprite;
	/// <summary>
	/// The top icons do not follow the index: index 0 shows Top6, 5 shows Top1, and 1 to 4 show
	/// Top2 to Top5. Extra1 is the gloves icon for attachment 6.
	/// </summary>
	public Sprite ExtraNone, Extra1, Extra2, Extra3, Extra4, Extra5, Extra6, Top1, Top2, Top3, Top4, Top5, Top6;
	/// <summary>
	/// Bottoms use the same shifted order as tops (0 shows Bot6, 5 shows Bot1). Faces follow the
	/// index directly, 0 to 8 giving Face1 to Face9.
	/// </summary>
	public Sprite Bot1, Bot2, Bot3, Bot4, Bot5, Bot6, Face1, Face2, Face3, Face4, Face5, Face6, Face7, Face8, Face9;
	/// <summary>
	/// Class icons. AssignInGame and ClassDegis leave at most one of them active.
	/// </summary>
	public GameObject MedicSprite, ReconSprite, EngineerSprite, HeavySprite, AssaultSprite;

	//Customization
	[Header("Customization")]
	public bool GlovesOnSAVED;
	/// <summary>
	/// UICharacterSet overwrites both flags from their toggles every frame, and
	/// AssignValuesCharacter then copies them to the preview character.
	/// </summary>
	public bool BandanaOnSAVED, SunglassesOnSAVED;

	//MainMenu
	public InputField UsernameTXT;
	/// <summary>
	/// Refreshed every frame from masterManager.Rank and masterManager.XP.
	/// </summary>
	public Text RankTXT, XPTXT;
	public Image UserAvatar;
	/// <summary>
	/// Set every frame from SaveInfo.m_UserName.
	/// </summary>
	public Text USERTEXT;

	//Player Equipments
	public Text wonTXT, lostTXT;
	/// <summary>
	/// Filled every frame by UICharacterSet, where played is the sum of won and lost.
	/// </summary>
	public Text playedTXT, killsTXT, deathsTXT;

	/// <summary>
	/// Update sets checkedInfo to true on each frame. Start sets playerLoggedIn to true before
	/// AssignInGame copies it to masterManager.LoggedIn.
	/// </summary>
	public bool checkedInfo = false;
	public bool playerLoggedIn = false;

	//Settings
	[Header("Ayarlar")]
	public Text QualityText;
	/// <summary>
	/// Settings labels. The toggle methods and the language methods write them, and the on/off
	/// labels are colored as well.
	/// </summary>
	public Text ShadowsText, AnisotropicText, FPSText, CameraText, VolumeText;
	/// <summary>
	/// These show sensitivities rounded to two decimals, so 0.7000001 displays as 0.7.
	/// </summary>
	public Text SensitivityText, AIMSensitivityText;
	/// <summary>
	/// Picks the upgrade that SkillBuy buys. The BuySkill methods set it to "AttackLevel",
	/// "ArmorLevel", "AmmoLevel", "SkillLevel" or "CoinLevel".
	/// </summary>
	private string SkillBuyText = "OFF";
	/// <summary>
	/// Either "ENGLISH" or "TURKISH". It picks which strings the settings and skill methods write.
	/// </summary>
	public string Language = "ENGLISH";
	public Text LanguageText;
	//Skiller
	public Text SkillNameText, SkillOldDescText, SkillNewDescText;
	/// <summary>
	/// Shows the price of the next level of the open upgrade, or a maximum marker at level 5.
	/// </summary>
	public Text BuyCoinText;
	/// <summary>
	/// Each BuySkill method activates its own one of these objects. Nothing in this class
	/// deactivates them.
	/// </summary>
	public GameObject SLevel1, SLevel2, SLevel3, SLevel4, SLevel5;
	/// <summary>
	/// Price table indexed by the current upgrade level. It is empty in code, and the BuySkill
	/// methods and SkillBuy read indexes 0 to 4, so it needs at least five entries from the scene
	/// before they run.
	/// </summary>
	public List<int> Levellar = new List<int>();
	public AudioSource audio;
	/// <summary>
	/// Level1 to Level5 show each upgrade as "n/5". LevelInfo shows the level of the upgrade
	/// currently open in the info panel.
	/// </summary>
	public Text Level1, Level2, Level3, Level4, Level5, LevelInfo;
	/// <summary>
	/// Price labels for the five upgrades. The language methods write fixed amounts, and SkillBuy
	/// writes the next Levellar price after a purchase.
	/// </summary>
	public Text SkillCoins1, SkillCoins2, SkillCoins3, SkillCoins4, SkillCoins5;
	
	//Gelismis
	
	public float Volume = 100f;
	/// <summary>
	/// Mouse sensitivity, stepped by 0.1 between the limits in the sensitivity methods and copied
	/// to masterManager.MouseSensitivity.
	/// </summary>
	public float Sensitivity = 1f;
	/// <summary>
	/// Aim sensitivity is only shown and saved to PlayerPrefs here. It is never sent to
	/// masterManager in this class.
	/// </summary>
	public float AIMSensitivity = 0.5f;
	/// <summary>
	/// Language helpers. TurkceYap and IngilizceYap call DilYap on each one so it can update its
	/// own text.
	/// </summary>
	public Dil[] Diller;

	/// <summary>
	/// Runs once when the menu scene loads. The order matters: SaveInfo and masterManager are
	/// looked up first, then GetSave fills the dropdowns, then the settings are applied, and
	/// AssignInGame runs last so it reads the final SaveInfo values.
	/// </summary>
	void Start ()
    {
        // Leaves any Photon session still open from a match, so the menu always starts offline.
        PhotonNetwork.Disconnect ();

		//Save Manager TO Get
		if (GameObject.Find ("PlayerInfo") != null) 
		{
			// SaveInfo comes from the "PlayerInfo" object made before this scene. Nearly every
			// later step reads SaveInfo, so that object has to exist by now.
			SaveInfo = GameObject.Find ("PlayerInfo").GetComponent<bl_SaveInfo> ();
		}
		else 
		{
			// Start goes on after this warning, so SaveInfo keeps whatever was assigned in the
			// inspector.
			Debug.LogWarning("Please Login Before open this scene");
		}
		
		// FindObjectOfType returns an active MasterManager in the loaded scenes, and the lines
		// below use it right away.
		masterManager = FindObjectOfType<MasterManager> ();
		// Resets the shared manager's state to "in menu", since the same instance may still carry
		// values from a match.
		masterManager.started = false;
		masterManager.InGame = false;

		// save manager get variables
		GetSave ();

		// Set here so AssignInGame, at the end of Start, passes true to masterManager.LoggedIn.
		playerLoggedIn = true;

		start = true;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a device that never saved "Basladi"
		// takes the first-launch branch.
		Basladi = PlayerPrefs.GetInt ("Basladi");
		Debug.Log ("Oyundayız");

		// The "Basladi" flag of 1 separates a returning player, whose saved settings are loaded,
		// from a first launch, which writes the defaults.
		if (PlayerPrefs.GetInt ("Basladi") == 1) {
			Debug.Log ("Daha Once Basladi");
			// ObscuredPrefs returns 0 for a missing key as well, which leaves the rating prompt
			// enabled below.
			Rated = ObscuredPrefs.GetInt ("Rated");
			LimitedTime = ObscuredPrefs.GetInt ("LimitedTime");

			// The label gets the raw stored word here. The language method called further down
			// replaces it with the translated label.
			Quality = PlayerPrefs.GetString ("Quality");
			QualityText.text = "" +PlayerPrefs.GetString ("Quality");
			// Quality names map to levels by index: "High" is 0, "Medium" is 1 and "Low" is 2. Any
			// other string leaves the current level as it is.
			if (Quality == "High") {
				QualitySettings.SetQualityLevel (0, true);
			} else if (Quality == "Medium") {
				QualitySettings.SetQualityLevel (1, true);
			} else if (Quality == "Low") {
				QualitySettings.SetQualityLevel (2, true);
			}

			// Shadows is applied straight to QualitySettings. Only the exact string "OFF" disables
			// them, and any other value turns all shadows on.
			Shadows = PlayerPrefs.GetString ("Shadows");
			ShadowsText.text = "" +PlayerPrefs.GetString ("Shadows");
			if (Shadows == "OFF") {
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.All;
			}


			// The camera choice is only loaded into the field here. This class does not apply it.
			Camera = PlayerPrefs.GetString ("Camera");

			Anisotropic = PlayerPrefs.GetString ("Anisotropic");
			AnisotropicText.text = "" +PlayerPrefs.GetString ("Anisotropic");
			// Anisotropic filtering is forced on only at "High" quality. At lower qualities it is
			// only enabled, and "OFF" disables it whatever the quality.
			if (Anisotropic == "OFF") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else if (Quality == "High") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}

			// The FPS choice is only loaded and shown. The label color comes later from the
			// language method.
			FPS = PlayerPrefs.GetString ("FPS");
			FPSText.text = "" +PlayerPrefs.GetString ("FPS");

			Sensitivity = PlayerPrefs.GetFloat ("Sensitivity");
			// Rounds to two decimals for display, so a stored 0.7000001 shows as 0.7.
			SensitivityText.text = "" + Mathf.Round (Sensitivity * 100) / 100;
			AIMSensitivity = PlayerPrefs.GetFloat ("AIMSensitivity");
			AIMSensitivityText.text = "" + Mathf.Round (AIMSensitivity * 100) / 100;
			// Only the main sensitivity is passed to masterManager here. AIMSensitivity is kept in
			// PlayerPrefs alone.
			masterManager.MouseSensitivity = Sensitivity;


			// Volume text shows the 0 to 100 value with a percent sign in front, for example
			// "%70".
			Volume = PlayerPrefs.GetFloat ("Volume");
			VolumeText.text = "%" + Volume;
			// Volume is kept on a 0 to 100 scale and the listener uses 0 to 1. For example, 70
			// becomes 0.7.
			AudioListener.volume = Volume / 100f;

			Language = PlayerPrefs.GetString ("Language");

			// Each label shows one upgrade level out of five, for example "3/5".
			Level1.text = "" + SaveInfo.m_AttackLevel + "/5";
			Level2.text = "" + SaveInfo.m_ArmorLevel + "/5";
			Level3.text = "" + SaveInfo.m_AmmoLevel + "/5";
			Level4.text = "" + SaveInfo.m_SkillLevel + "/5";
			Level5.text = "" + SaveInfo.m_SecretLevel + "/5";
			// The language is applied after the upgrade levels are set, because TurkceYap and
			// IngilizceYap build the price texts from those levels.
			if (Language == "TURKISH") {
				TurkceYap ();
			} else {
				IngilizceYap ();
			}

			// The rating prompt shows on each start until Rated becomes 1, which both RateUs and
			// RateClose set.
			if (Rated == 0) {
				Rate.SetActive (true);
			}

		} else {
			// First launch: every setting gets its default both in memory and in PlayerPrefs, so
			// the next launch reads the same values back.
			Debug.Log ("Oyunu Ilk Defa Acti2");

            // These in-memory defaults match the values written to PlayerPrefs further down.
            Rated = 0;
			LimitedTime = 0;
			Quality = "High";
			Shadows = "OFF";
			Anisotropic = "ON";
			FPS = "OFF";
			Camera = "ON";
			Volume = 100f;
			Sensitivity = 1;
            AIMSensitivity = 0.5f;

            // Marks the game as started, so the next launch takes the branch above.
            Basladi = 1;

            // A first launch starts every upgrade at level 0.
            SaveInfo.m_AttackLevel = 0;
            // The upgrade levels live on SaveInfo. This class does not save them to PlayerPrefs.
            SaveInfo.m_ArmorLevel = 0;
            SaveInfo.m_AmmoLevel = 0;
            SaveInfo.m_SkillLevel = 0;
            SaveInfo.m_SecretLevel = 0;
            AudioListener.volume = Volume / 100f;



            // The first language follows the device language. Any system language other than
            // Turkish gets English.
            if (Application.systemLanguage == SystemLanguage.Turkish) {
				Language = "TURKISH";
				PlayerPrefs.SetString ("Language", "TURKISH");
				TurkceYap ();
			} else {
				Language = "ENGLISH";
				// The English path does not call IngilizceYap here, so the labels keep their scene
				// defaults.
				PlayerPrefs.SetString ("Language", "ENGLISH");
			}


			// The ObscuredPrefs "_timer" key is written to "Standby" only on a first launch.
			ObscuredPrefs.SetString ("_timer", "Standby");
			PlayerPrefs.SetString ("Quality", "High");
			PlayerPrefs.SetString ("Shadows", "OFF");
			PlayerPrefs.SetString ("Anisotropic", "ON");
			PlayerPrefs.SetString ("FPS", "OFF");
			PlayerPrefs.SetString ("Camera", "ON");
			PlayerPrefs.SetString ("SES", "ON");
			PlayerPrefs.SetFloat ("Volume", 100f);
			PlayerPrefs.SetFloat ("Sensitivity", 1f);
			PlayerPrefs.SetFloat ("AIMSensitivity", 0.5f);
			// Saving Basladi as 1 is what sends later launches into the loading branch.
			PlayerPrefs.SetInt ("Basladi", Basladi);
			// Both stores are saved, because the defaults are split between ObscuredPrefs and
			// PlayerPrefs.
			ObscuredPrefs.Save ();
			PlayerPrefs.Save ();
		}
		// The daily reward check and AssignInGame run on both branches, after the settings are in
		// place.
		GetComponent<DailyReward> ().ChestKontrol ();
		AssignInGame ();
	}


	/// <summary>
	/// Runs every frame. It refreshes the coin and stat texts, moves the camera and copies the
	/// saved outfit onto the preview character.
	/// </summary>
	void Update () {

		//Screen Lock Softwares

		ControlFreak2.CFScreen.lockCursor = false;
		// Update runs this every frame, so the menu keeps the cursor unlocked and visible even if
		// a scene left it locked.
		ControlFreak2.CFCursor.visible = true;

		//player info
		CoinText.text = "" + Mathf.Round(SaveInfo.Coins);
		// Coins are rounded for display and written to all three coin labels.
		CoinText2.text = "" + Mathf.Round(SaveInfo.Coins);
		CoinText3.text = "" + Mathf.Round(SaveInfo.Coins);

		// UICharacterSet has to run before AssignValuesCharacter, because it refreshes the bandana
		// and sunglasses flags that AssignValuesCharacter copies.
		UICharacterSet ();
		CameraPosition ();
		AssignValuesCharacter ();

		// The user name label and masterManager.Username are both refreshed each frame, so a
		// rename in SaveInfo shows on the next frame.
		USERTEXT.text = SaveInfo.m_UserName;
		
		// Set to true on every frame. This class never sets it back to false.
		checkedInfo = true;

		masterManager.Username = SaveInfo.m_UserName;
	}


	/// <summary>
	/// Application.Quit ends the player build. It has no effect inside the editor.
	/// </summary>
	public void ExitApplication(){
		Application.Quit();
	}


	/// <summary>
	/// Opens the URL passed in from the UI event through the platform's default handler.
	/// </summary>
	public void CheckLink(string Link){
		Application.OpenURL(Link);
	}

	//Menu Ayarlari
	public void PlayMenu () {
		// Leaving the outfit view hides its extra objects, turns the character back to the default
		// angle and ends customizing, which also sends the camera back to its default spot.
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
		// -27.574 is the resting yaw of the preview character for every panel except the outfit
		// view.
		CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;

		// Pressing the same button twice closes the panel: if Play is already active, Home comes
		// back and every panel is switched off, otherwise Play opens alone.
		if (Play.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
				
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (true);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		}
	}

	//Play menusu icin menuleri ve sahneleri ayarlayan kodlar
	public void GameModeMenu () {
		// Same reset as PlayMenu: outfit extras are hidden, the character is turned back to its
		// resting angle and customizing ends.
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// If the first game-mode panel is open, the button returns to Home. Otherwise GameMode
		// opens and every other panel, Home included, is switched off.
		if (GameMode.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (true);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
		}
	}


	public void Achievements()
	{
		// When the user is not yet signed in, the achievements UI opens from the sign-in callback.
		// It opens even when sign-in fails, because success is not checked.
		if (Social.localUser.authenticated)
		{
			// The local user is already signed in, so the platform achievements screen opens
			// straight away.
			Social.ShowAchievementsUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				Social.ShowAchievementsUI();
			});
		}
	}



	/// <summary>
	/// The second game-mode panel works like GameModeMenu, with GameMode2 as the panel it toggles.
	/// </summary>
	public void GameModeMenu2 () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// GameMode2 being active means this is the second press, so the menu returns to Home.
		if (GameMode2.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (true);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
		}
	}

	/// <summary>
	/// The third game-mode panel follows the same pattern, with GameMode3 as the panel it toggles.
	/// </summary>
	public void GameModeMenu3 () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
		CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// A second press with GameMode3 open closes it and shows Home.
		if (GameMode3.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Cloth.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Play.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (true);
			RewardMenu.SetActive (false);
		}
	}

	/// <summary>
	/// The outfit panel is the only one that sets Customizing and CustomCharacter.Check to true,
	/// which moves the camera to CamPosCustom and swaps the rotation objects.
	/// </summary>
	public void ClothMenu () {
		// The preview taunt toggle is switched off whichever way the outfit panel goes.
		Preview.isOn = false;
		if (Cloth.active) {
			// Closing the outfit panel hides its extra objects and restores the resting yaw,
			// matching the reset the other panels do first.
			foreach (GameObject cloth in ClothsDisable) {
				cloth.SetActive (false);
			}
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Cloth.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);
			Customizing = false;
			CustomCharacter.Check = false;
			
		} else {
			// Opening the outfit panel shows the ClothsEnable objects. It does not touch
			// ClothsDisable.
			foreach (GameObject cloth in ClothsEnable) {
				cloth.SetActive (true);
			}
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Shop.SetActive (false);
			Cloth.SetActive (true);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			// Turns the character to -6 degrees so it faces the custom camera. Every other panel
			// uses -27.574.
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -6, 0);
			Customizing = true;
			CustomCharacter.Check = true;
		}
	}

	/// <summary>
	/// Shop toggling follows the shared pattern: reset the outfit view first, then open Shop alone
	/// or return to Home.
	/// </summary>
	public void ShopMenu () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;

		// Shop being active means the same button was pressed again, so Home is restored.
		if (Shop.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
				
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (true);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		}
	}

	/// <summary>
	/// Stats toggling uses the same reset and one-panel rule as the other menu buttons.
	/// </summary>
	public void StatsMenu () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
		CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// A second press while Stats is open returns to Home.
		if (Stats.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (true);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		}
	}

	/// <summary>
	/// Settings toggling resets the outfit view first, then either opens Settings alone or returns
	/// to Home.
	/// </summary>
	public void SettingsMenu () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// Settings is open, so this press closes it and shows Home.
		if (Settings.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			RewardMenu.SetActive (false);
			RewardMenu.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (true);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			RewardMenu.SetActive (false);
			
		}
	}

	/// <summary>
	/// The reward panel is toggled the same way as the other panels.
	/// </summary>
	public void RewardC () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// RewardMenu being active means this press closes it and returns to Home.
		if (RewardMenu.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			RewardMenu.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			RewardMenu.SetActive (true);
			RewardMenu.SetActive (true);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
		}
	}
	/// <summary>
	/// The quit confirmation panel is toggled the same way as the other panels.
	/// </summary>
	public void QuitMenu () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// A second press on the quit button closes the confirmation and shows Home.
		if (Quit.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);

		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (true);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);

		}
	}

	/// <summary>
	/// The upgrade list panel is toggled like the rest, after the outfit view is reset.
	/// </summary>
	public void SkillsMenu () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		// Skills being open means this press returns to Home.
		if (Skills.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
				
		} else {
			Home.SetActive (false);
			Skills.SetActive (true);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		}
	}
	/// <summary>
	/// The BuySkill methods call this before filling the upgrade details, as well as the info
	/// button.
	/// </summary>
	public void InfoMenu () {
		foreach (GameObject cloth in ClothsDisable) {
			cloth.SetActive (false);
		}
			CustomCharacter.transform.eulerAngles = new Vector3 (0, -27.574f, 0);


		Preview.isOn = false;
		Customizing = false;
		CustomCharacter.Check = false;
		
		// Because this toggles, calling it while Info is open closes Info and shows Home.
		if (Info.active) {
			Home.SetActive (true);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (false);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		} else {
			Home.SetActive (false);
			Skills.SetActive (false);
			Play.SetActive (false);
			Stats.SetActive (false);
			Settings.SetActive (false);
			Cloth.SetActive (false);
			Shop.SetActive (false);
			Quit.SetActive (false);
			Info.SetActive (true);
			GameMode.SetActive (false);
			GameMode2.SetActive (false);
			GameMode3.SetActive (false);
			RewardMenu.SetActive (false);
			
		}
	}

	public void DailyRewardGet(){
		// Adds a fixed 250 coins and sends the new total through masterManager right away.
		SaveInfo.Coins += 250;

        // PostInfo sends the updated SaveInfo values, including the 250 extra coins, through the
        // shared manager.
        masterManager.PostInfo();
    }

	
	/// <summary>
	/// Passes the map name from the UI event to masterManager.LoadGameScene.
	/// </summary>
	public void DMMap(string Map){
		masterManager.LoadGameScene (Map);
	}

	//save settings cloth etc.
	public void GetSave () {
		// Outfit choices are read back into the dropdowns only on a returning launch. On a first
		// launch the dropdowns keep their scene values.
		if (PlayerPrefs.GetInt ("Basladi") == 1) {
			Debug.Log ("Kıyafetler Yükleniyor.");

			// Setting Dropdown.value raises its onValueChanged event when the value changes, so
			// any handlers wired to these dropdowns in the scene run here during Start.
			Face.value = PlayerPrefs.GetInt ("Selected Face");
			Top.value = PlayerPrefs.GetInt ("Selected Top");
			Bottom.value = PlayerPrefs.GetInt ("Selected Bottom");
			Extra.value = PlayerPrefs.GetInt ("Selected Extra");
			TopMat.value = PlayerPrefs.GetInt ("Selected TopColor");
			BottomMat.value = PlayerPrefs.GetInt ("Selected BottomColor");

			// Toggles are stored as ints. Only 1 counts as on, and a missing key reads as 0.
			Gloves.isOn = (PlayerPrefs.GetInt ("Selected Gloves") == 1) ? true : false;
			Bandana.isOn = (PlayerPrefs.GetInt ("Selected Bandana") == 1) ? true : false;
			SunGlass.isOn = (PlayerPrefs.GetInt ("Selected SunGlass") == 1) ? true : false;

			// Class, skin and taunt dropdowns are restored from their own PlayerPrefs keys.
			// Missing keys read as 0.
			Class.value = PlayerPrefs.GetInt ("Selected Class");
			skin.value = PlayerPrefs.GetInt ("Selected Skin");
			tauntID.value = PlayerPrefs.GetInt ("Taunt");
		
			Debug.Log ("Got Data");

		}else {
		}
	}

	//Buradan Kamerayı Özel Koda Aktarıyoruz Camera Position
	void CameraPosition(){
		// Runs from Update each frame and eases the camera toward whichever spot Customizing
		// selects.
		if (!Customizing) {
			// RotateChar and RotateChar2 are swapped only when the mode changes. SetActive is not
			// called every frame.
			if (!RotateChar.active) {
				RotateChar2.SetActive (false);
				RotateChar.SetActive(true);
			}
			// Lerp by deltaTime times 5 covers that share of the remaining gap each frame. At 60
			// frames per second that is about 0.083, so the camera slows as it nears the target.
			Cam.position = Vector3.Lerp (Cam.position, CamPosDefault.position, Time.deltaTime * 5f);
			Cam.rotation = Quaternion.Lerp (Cam.rotation, CamPosDefault.rotation, Time.deltaTime * 5f);
		} else {
			if (RotateChar.active) {
				RotateChar.SetActive(false);
				RotateChar2.SetActive (true);
			}
			Cam.position = Vector3.Lerp (Cam.position, CamPosCustom.position, Time.deltaTime * 5f);
			Cam.rotation = Quaternion.Lerp (Cam.rotation, CamPosCustom.rotation, Time.deltaTime * 5f);
		}
	}

	//Assign in Game Character
	void AssignInGame(){
		// The taunt ID goes to masterManager and, as a float parameter, to the preview Animator.
		masterManager.SavedTauntID = SaveInfo.m_SavedTauntID;
		CustomCharacter.GetComponent<Animator>().SetFloat("TauntID", SaveInfo.m_SavedTauntID);
		// Taunt IDs are not in order. 0 to 2 are Dance 1 to 3, 9 to 12 are Dance 4 to 7, and 7 and
		// 8 are Dance 8 and 9. An ID outside these leaves the label unchanged.
		if (SaveInfo.m_SavedTauntID == 0) {
			DanceText.text = "Dance\n 1";
		} else if (SaveInfo.m_SavedTauntID == 1) {
			DanceText.text = "Dance\n 2";
		} else if (SaveInfo.m_SavedTauntID == 2) {
			DanceText.text = "Dance\n 3";
		} else if (SaveInfo.m_SavedTauntID == 9) {
			DanceText.text = "Dance\n 4";
		} else if (SaveInfo.m_SavedTauntID == 10) {
			DanceText.text = "Dance\n 5";
		} else if (SaveInfo.m_SavedTauntID == 11) {
			DanceText.text = "Dance\n 6";
		} else if (SaveInfo.m_SavedTauntID == 12) {
			DanceText.text = "Dance\n 7";
		} else if (SaveInfo.m_SavedTauntID == 7) {
			DanceText.text = "Dance\n 8";
		} else if (SaveInfo.m_SavedTauntID == 8) {
			DanceText.text = "Dance\n 9";
		}
		

		// The saved class number is copied to Class_Script before the icons are switched.
		Class_Script.Class = SaveInfo.m_SavedClass;
		// Every class icon is hidden first, so exactly one shows for classes 0 to 4 and none shows
		// for any other value.
		ReconSprite.SetActive (false);
		EngineerSprite.SetActive (false);
		HeavySprite.SetActive (false);
		AssaultSprite.SetActive (false);
		MedicSprite.SetActive (false);
		if (SaveInfo.m_SavedClass == 0) {
			MedicSprite.SetActive (true);	
		} else if (SaveInfo.m_SavedClass == 1) {
			ReconSprite.SetActive (true);	
		} else if (SaveInfo.m_SavedClass == 2) {
			EngineerSprite.SetActive (true);	
		} else if (SaveInfo.m_SavedClass == 3) {
			HeavySprite.SetActive (true);	
		} else if (SaveInfo.m_SavedClass == 4) {
			AssaultSprite.SetActive (true);	
		}


		// Attachment 6 is the gloves. It is the only value that sets GlovesOnSAVED, and it uses
		// the Extra1 icon. Values 1 to 5 map to Extra2 to Extra6.
		if (SaveInfo.m_SavedAttachment == 6) {
			// GlovesOnSAVED changes only for attachment 6 (set) and 0 (cleared). Attachments 1 to
			// 5 leave it as it was, which is why ExtraEkle clears it first.
			GlovesOnSAVED = true;
			ExtraSprite.sprite = Extra1;
		} else if (SaveInfo.m_SavedAttachment == 1) {
			ExtraSprite.sprite = Extra2;
		} else if (SaveInfo.m_SavedAttachment == 2) {
			ExtraSprite.sprite = Extra3;
		} else if (SaveInfo.m_SavedAttachment == 3) {
			ExtraSprite.sprite = Extra4;
		} else if (SaveInfo.m_SavedAttachment == 4) {
			ExtraSprite.sprite = Extra5;
		} else if (SaveInfo.m_SavedAttachment == 5) {
			ExtraSprite.sprite = Extra6;
		} else if (SaveInfo.m_SavedAttachment == 0) {
			GlovesOnSAVED = false;
			ExtraSprite.sprite = ExtraNone;			
		}

		// 2nd
		if (SaveInfo.m_SavedTop == 0) {
			// Tops use the shifted icon order: 0 gives Top6, 5 gives Top1, and 1 to 4 give Top2 to
			// Top5. Any value outside 0 to 5 keeps the current icon.
			TopSprite.sprite = Top6;
		} else if (SaveInfo.m_SavedTop == 1) {
			TopSprite.sprite = Top2;
		} else if (SaveInfo.m_SavedTop == 2) {
			TopSprite.sprite = Top3;
		} else if (SaveInfo.m_SavedTop == 3) {
			TopSprite.sprite = Top4;
		} else if (SaveInfo.m_SavedTop == 4) {
			TopSprite.sprite = Top5;
		} else if (SaveInfo.m_SavedTop == 5) {
			TopSprite.sprite = Top1;
		}

		// 3rd
		if (SaveInfo.m_SavedBottom == 0) {
			// Bottoms use the same shifted order as tops, for example 0 shows Bot6 and 3 shows
			// Bot4.
			BottomSprite.sprite = Bot6;
		} else if (SaveInfo.m_SavedBottom == 1) {
			BottomSprite.sprite = Bot2;
		} else if (SaveInfo.m_SavedBottom == 2) {
			BottomSprite.sprite = Bot3;
		} else if (SaveInfo.m_SavedBottom == 3) {
			BottomSprite.sprite = Bot4;
		} else if (SaveInfo.m_SavedBottom == 4) {
			BottomSprite.sprite = Bot5;
		} else if (SaveInfo.m_SavedBottom == 5) {
			BottomSprite.sprite = Bot1;
		}

		//4rth
		if (SaveInfo.m_SavedFace == 0) {
			// Faces map in order, 0 to 8 onto Face1 to Face9. Other values keep the current icon.
			FacesSprite.sprite = Face1;
		} else if (SaveInfo.m_SavedFace == 1) {
			FacesSprite.sprite = Face2;
		} else if (SaveInfo.m_SavedFace == 2) {
			FacesSprite.sprite = Face3;
		} else if (SaveInfo.m_SavedFace == 3) {
			FacesSprite.sprite = Face4;
		} else if (SaveInfo.m_SavedFace == 4) {
			FacesSprite.sprite = Face5;
		} else if (SaveInfo.m_SavedFace == 5) {
			FacesSprite.sprite = Face6;
		} else if (SaveInfo.m_SavedFace == 6) {
			FacesSprite.sprite = Face7;
		} else if (SaveInfo.m_SavedFace == 7) {
			FacesSprite.sprite = Face8;
		} else if (SaveInfo.m_SavedFace == 8) {
			FacesSprite.sprite = Face9;
		}



		// The gloves flag and login state are handed over just before PostInfo, so the post
		// carries the values chosen above.
		masterManager.SavedGlovesOn = GlovesOnSAVED;
		masterManager.LoggedIn = playerLoggedIn;
		
		// Every outfit, class or taunt setter ends with AssignInGame, so each change is posted
		// through masterManager.
		masterManager.PostInfo ();

	}

	//Character Set
	void UICharacterSet(){

		// The bandana and sunglasses are read live from the toggles. They are not stored in
		// SaveInfo.
		BandanaOnSAVED = Bandana.isOn;
		SunglassesOnSAVED = SunGlass.isOn;

		// Rank and XP come from masterManager, not SaveInfo.
		RankTXT.text = "Rank : " + masterManager.Rank.ToString ();
		XPTXT.text = masterManager.XP.ToString() +  "XP";

		// Matches played is derived from the won and lost counts. For example, 12 won and 8 lost
		// shows 20.
		playedTXT.text = (SaveInfo.m_MatchesWon + SaveInfo.m_MatchesLost).ToString ();

		wonTXT.text = SaveInfo.m_MatchesWon.ToString ();
		lostTXT.text = SaveInfo.m_MatchesLost.ToString ();

		killsTXT.text = SaveInfo.m_Kills.ToString ();
		deathsTXT.text = SaveInfo.m_Deaths.ToString ();
		
	}

	//Assign Values Character
	void AssignValuesCharacter(){

		//UI
		CustomCharacter.SelectedFace 		= SaveInfo.m_SavedFace;
		// These copies run every frame, so a change to SaveInfo appears on the preview character
		// on the next Update.
		CustomCharacter.SelectedTop 		= SaveInfo.m_SavedTop;
		CustomCharacter.SelectedTopColor 	= SaveInfo.m_SavedTopColor;
		CustomCharacter.SelectedBottom 		= SaveInfo.m_SavedBottom;
		CustomCharacter.SelectedBottomColor	= SaveInfo.m_SavedBottomColor;
		CustomCharacter.SelectedAttachment 	= SaveInfo.m_SavedAttachment;

		// Gloves come from the attachment logic, while bandana and sunglasses come from the
		// toggles through UICharacterSet.
		CustomCharacter.GlovesOn 			= GlovesOnSAVED;
		CustomCharacter.BandanaOn 			= BandanaOnSAVED;
		CustomCharacter.SunGlassOn 			= SunglassesOnSAVED;

		// The preview character plays its taunt animation while the PreviewTaunt toggle is on.
		CustomCharacter.GetComponent<Animator> ().SetBool ("Taunt", PreviewTaunt.isOn);

	}

	/// <summary>
	/// The number passed in is a taunt ID, not the dance number that is shown. See the mapping in
	/// AssignInGame.
	/// </summary>
	public void DanceDegis(int number){
		// Stores the ID in SaveInfo and updates the preview Animator's TauntID float.
		SaveInfo.m_SavedTauntID = number;
		CustomCharacter.GetComponent<Animator>().SetFloat("TauntID", number);
		// Uses the same ID-to-dance table as AssignInGame. An ID outside it leaves the label
		// unchanged.
		if (number == 0) {
			DanceText.text = "Dance\n 1";
		} else if (number == 1) {
			DanceText.text = "Dance\n 2";
		} else if (number == 2) {
			DanceText.text = "Dance\n 3";
		} else if (number == 9) {
			DanceText.text = "Dance\n 4";
		} else if (number == 10) {
			DanceText.text = "Dance\n 5";
		} else if (number == 11) {
			DanceText.text = "Dance\n 6";
		} else if (number == 12) {
			DanceText.text = "Dance\n 7";
		} else if (number == 7) {
			DanceText.text = "Dance\n 8";
		} else if (number == 8) {
			DanceText.text = "Dance\n 9";
		}
		// AssignInGame then writes the label again from SaveInfo and posts the new taunt.
		AssignInGame();
	}

	//SPRITE CHANGE
	public void ClassDegis(int number){
		// The class is written both to Class_Script and to SaveInfo before the icons are switched.
		Class_Script.Class = number;
		SaveInfo.m_SavedClass = number;

		ReconSprite.SetActive (false);
		EngineerSprite.SetActive (false);
		HeavySprite.SetActive (false);
		AssaultSprite.SetActive (false);
		MedicSprite.SetActive (false);
		if (number == 0) {
			MedicSprite.SetActive (true);	
		} else if (number == 1) {
			ReconSprite.SetActive (true);	
		} else if (number == 2) {
			EngineerSprite.SetActive (true);	
		} else if (number == 3) {
			HeavySprite.SetActive (true);	
		} else if (number == 4) {
			AssaultSprite.SetActive (true);	
		}

		// AssignInGame repeats the icon switch from SaveInfo and posts the change.
		AssignInGame();
	}
		
	public void TopRenk(int number){


		// Only the top color number is stored. AssignValuesCharacter copies it to the preview on
		// the next frame.
		SaveInfo.m_SavedTopColor = number;
		AssignInGame();
	}

	public void BotRenk(int number){


		// The bottom color is handled the same way as the top color.
		SaveInfo.m_SavedBottomColor = number;
		AssignInGame();
	}

	//SPRITE CHANGE
	public void ExtraEkle(int number){

		// Choosing the attachment that is already worn removes it. Attachment 0 means none.
		if (number == SaveInfo.m_SavedAttachment) {
			SaveInfo.m_SavedAttachment = 0;
			GlovesOnSAVED = false;
			ExtraSprite.sprite = ExtraNone;
		} else {
			// Gloves are cleared first, so switching from gloves to another attachment turns them
			// off.
			GlovesOnSAVED = false;
			SaveInfo.m_SavedAttachment = number;

			// Choosing 0 while another attachment is worn matches no branch here. AssignInGame,
			// called below, then shows ExtraNone for attachment 0.
			if (number == 6) {
				GlovesOnSAVED = true;
				ExtraSprite.sprite = Extra1;
			} else if (number == 1) {
				ExtraSprite.sprite = Extra2;
			} else if (number == 2) {
				ExtraSprite.sprite = Extra3;
			} else if (number == 3) {
				ExtraSprite.sprite = Extra4;
			} else if (number == 4) {
				ExtraSprite.sprite = Extra5;
			} else if (number == 5) {
				ExtraSprite.sprite = Extra6;
			}
		}

		// Posts the new attachment and gloves flag through AssignInGame.
		AssignInGame();
	}

	//SPRITE CHANGE
	public void TopEkle(int number){

		// The top index is stored before its icon is chosen, so AssignInGame below sees the new
		// value.
		SaveInfo.m_SavedTop = number;

		// Same shifted order as in AssignInGame. For example, choosing 5 shows Top1.
		if (number == 0) {
			TopSprite.sprite = Top6;
		} else if (number == 1) {
			TopSprite.sprite = Top2;
		} else if (number == 2) {
			TopSprite.sprite = Top3;
		} else if (number == 3) {
			TopSprite.sprite = Top4;
		} else if (number == 4) {
			TopSprite.sprite = Top5;
		} else if (number == 5) {
			TopSprite.sprite = Top1;
		}

		AssignInGame();

	}

	//SPRITE CHANGE
	public void BotEkle(int number){

		// Bottoms use the shifted order too. For example, choosing 0 shows Bot6.
		SaveInfo.m_SavedBottom = number;

		if (number == 0) {
			BottomSprite.sprite = Bot6;
		} else if (number == 1) {
			BottomSprite.sprite = Bot2;
		} else if (number == 2) {
			BottomSprite.sprite = Bot3;
		} else if (number == 3) {
			BottomSprite.sprite = Bot4;
		} else if (number == 4) {
			BottomSprite.sprite = Bot5;
		} else if (number == 5) {
			BottomSprite.sprite = Bot1;
		}

		AssignInGame();
	}

	//SPRITE CHANGE
	public void FaceEkle(int number){


		// Faces map directly, so choosing 4 shows Face5. A value above 8 keeps the current icon.
		SaveInfo.m_SavedFace = number;

		if (number == 0) {
			FacesSprite.sprite = Face1;
		} else if (number == 1) {
			FacesSprite.sprite = Face2;
		} else if (number == 2) {
			FacesSprite.sprite = Face3;
		} else if (number == 3) {
			FacesSprite.sprite = Face4;
		} else if (number == 4) {
			FacesSprite.sprite = Face5;
		} else if (number == 5) {
			FacesSprite.sprite = Face6;
		} else if (number == 6) {
			FacesSprite.sprite = Face7;
		} else if (number == 7) {
			FacesSprite.sprite = Face8;
		} else if (number == 8) {
			FacesSprite.sprite = Face9;
		}

		AssignInGame();
	}



	/// <summary>
	/// Opening the store page marks the app as rated, so the startup prompt stops.
	/// </summary>
	public void RateUs(){
		// Opens the store listing with Application.OpenURL before the rated flag is recorded.
		Application.OpenURL("market://details?id=com.dorvonia.apex.online.legends.strike");
		if (Rated == 0) {
			Rated = 1;
			ObscuredPrefs.SetInt ("Rated",Rated);
			ObscuredPrefs.Save ();
			PlayerPrefs.Save ();
		}

		// Rated is already 1 by this point, so RateClose only hides the prompt.
		RateClose ();
    }

	/// <summary>
	/// Shows the rating prompt again on request, whatever the value of Rated.
	/// </summary>
	public void RateOpen(){
		Rate.SetActive (true);
	}
	//Ayarlamalar

	public void RateClose(){
		// Closing the prompt also counts as rated, so Start no longer shows it on later launches.
		if (Rated == 0) {
			Rated = 1;
			ObscuredPrefs.SetInt ("Rated", Rated);
			ObscuredPrefs.Save ();
			PlayerPrefs.Save ();
		}
		Rate.SetActive (false);
	}

	//QUALITY
	public void GeriAyarlarQuality(){
		// Steps quality down, from High to Medium and from Medium to Low. At Low no branch matches
		// and nothing happens.
		if (Quality == "High") {
			if (Language == "TURKISH") {
				QualityText.text = "Orta";
			} else {
				QualityText.text = "Medium";
			}
			Quality = "Medium";
			PlayerPrefs.SetString ("Quality", "Medium");
			PlayerPrefs.Save ();
			// SetQualityLevel can reset shadows and anisotropic filtering, so the player's own
			// choices for those are applied again after it.
			QualitySettings.SetQualityLevel(1, true);
			if (Shadows == "OFF") {
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.All;
			}
			if (Anisotropic == "OFF") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else if (Quality == "High") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		} else if (Quality == "Medium") {
			if (Language == "TURKISH") {
				QualityText.text = "Düsük";
			} else {
				QualityText.text = "Low";
			}
			Quality = "Low";
			PlayerPrefs.SetString ("Quality", "Low");
			PlayerPrefs.Save ();
			// Low is quality level index 2, matching the mapping Start uses.
			QualitySettings.SetQualityLevel(2, true);
			if (Shadows == "OFF") {
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.All;
			}
			if (Anisotropic == "OFF") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else if (Quality == "High") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		}
	}

	/// <summary>
	/// Steps quality up from Low to Medium to High. At High it does nothing.
	/// </summary>
	public void IleriAyarlarQuality(){
		// Steps quality up, from Low to Medium and from Medium to High.
		if (Quality == "Low") {
			if (Language == "TURKISH") {
				QualityText.text = "Orta";
			} else {
				QualityText.text = "Medium";
			}
			Quality = "Medium";
			PlayerPrefs.SetString ("Quality", "Medium");
			PlayerPrefs.Save ();
			QualitySettings.SetQualityLevel(1, true);
			if (Shadows == "OFF") {
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.All;
			}
			if (Anisotropic == "OFF") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else if (Quality == "High") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		} else if (Quality == "Medium") {
			if (Language == "TURKISH") {
				QualityText.text = "Yüksek";
			} else {
				QualityText.text = "High";
			}
			Quality = "High";
			PlayerPrefs.SetString ("Quality", "High");
			PlayerPrefs.Save ();
			// High is level index 0, and the anisotropic block below takes the ForceEnable branch
			// unless it is "OFF".
			QualitySettings.SetQualityLevel(0, true);
			if (Shadows == "OFF") {
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.All;
			}
			if (Anisotropic == "OFF") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else if (Quality == "High") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		}
	}

	//SHADOWS
	public void AyarlarShadows(){
		// Flips shadows between "ON" and "OFF", updates the label and its color, saves the choice
		// and applies it at once.
		if (Shadows == "ON") {
			if (Language == "TURKISH") {
				ShadowsText.text = "KAPALI";
			} else {
				ShadowsText.text = "DISABLED";
			}
			// Red marks a setting as off and green (114, 255, 0) marks it as on. The language
			// methods use the same colors.
			ShadowsText.color = new Color32 (255, 0, 0, 255);
			Shadows = "OFF";
			PlayerPrefs.SetString ("Shadows", "OFF");
			PlayerPrefs.Save ();
			// QualitySettings.shadows changes right away, with no restart needed.
			QualitySettings.shadows = ShadowQuality.Disable;
		} else if (Shadows == "OFF") {
			if (Language == "TURKISH") {
				ShadowsText.text = "AÇIK";
			} else {
				ShadowsText.text = "ENABLED";
			}
			ShadowsText.color = new Color32 (114, 255, 0, 255);
			Shadows = "ON";
			PlayerPrefs.SetString ("Shadows", "ON");
			PlayerPrefs.Save ();
			QualitySettings.shadows = ShadowQuality.All;
		}	
	}

	//Anisotropic
	public void AnisotropicDegis(){
		// Flips anisotropic filtering, saving and applying the new state in the same way as
		// shadows.
		if (Anisotropic == "ON") {
			if (Language == "TURKISH") {
				AnisotropicText.text = "KAPALI";
			} else {
				AnisotropicText.text = "DISABLED";
			}
			AnisotropicText.color = new Color32 (255, 0, 0, 255);
			Anisotropic = "OFF";
			PlayerPrefs.SetString ("Anisotropic", "OFF");
			PlayerPrefs.Save ();
			// Turning it off disables filtering at every quality level.
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		} else if (Anisotropic == "OFF") {
			if (Language == "TURKISH") {
				AnisotropicText.text = "AÇIK";
			} else {
				AnisotropicText.text = "ENABLED";
			}
			AnisotropicText.color = new Color32 (114, 255, 0, 255);
			Anisotropic = "ON";
			PlayerPrefs.SetString ("Anisotropic", "ON");
			PlayerPrefs.Save ();
			// Turning anisotropic filtering back on follows the same quality rule as Start: forced
			// at High, otherwise enabled.
			if (Quality == "High") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		}	
	}

	//FPS Counter
	public void AyarlarFPS(){
		// Only saves the choice. This class does not draw an FPS counter.
		if (FPS == "OFF") {
			// The "ON" label uses the same green as the other enabled labels, for both languages.
			if (Language == "TURKISH") {
				FPSText.text = "AÇIK";
				FPSText.color = new Color32 (114, 255, 0, 255);
			} else {
				FPSText.text = "ENABLED";
				FPSText.color = new Color32 (114, 255, 0, 255);
			}
			// The FPS choice is saved to PlayerPrefs right away.
			FPS = "ON";
			PlayerPrefs.SetString ("FPS", "ON");
			PlayerPrefs.Save ();
		} else if (FPS == "ON") {
			if (Language == "TURKISH") {
				FPSText.text = "KAPALI";
				FPSText.color = new Color32 (255, 0, 0, 255);
			} else {
				FPSText.text = "DISABLED";
				FPSText.color = new Color32 (255, 0, 0, 255);
			}
			FPS = "OFF";
			PlayerPrefs.SetString ("FPS", "OFF");
			PlayerPrefs.Save ();
		}	
	}

	//Camera
	public void CameraDegis(){
		// "ON" means the first-person view and "OFF" means the third-person view.
		if (Camera == "OFF") {
			if (Language == "TURKISH") {
				CameraText.text = "GÖZDEN";
			} else {
				CameraText.text = "FIRST";
			}
			// The choice goes to PlayerPrefs under "Camera". Start reads it back on later
			// launches.
			Camera = "ON";
			PlayerPrefs.SetString ("Camera", "ON");
			PlayerPrefs.Save ();
		} else if (Camera == "ON") {
			if (Language == "TURKISH") {
				CameraText.text = "ARKADAN";
			} else {
				CameraText.text = "THIRD";
			}
			Camera = "OFF";
			PlayerPrefs.SetString ("Camera", "OFF");
			PlayerPrefs.Save ();
		}	
	}

	//Volume
	public void GeriAyarlarSes(){
		// Steps volume down by 10, wrapping to 100 at 0. For example, 10 goes to 0 and the next
		// press gives 100.
		if (Volume <= 0f) {
			Volume = 100f;
			VolumeText.text = "%" + Volume;
			AudioListener.volume = Volume / 100f;
			PlayerPrefs.SetFloat ("Volume", Volume);
			PlayerPrefs.Save ();
		} else {
			// Each step updates the label, the AudioListener volume and PlayerPrefs together.
			Volume -= 10f;
			VolumeText.text = "%" + Volume;
			AudioListener.volume = Volume / 100f;
			PlayerPrefs.SetFloat ("Volume", Volume);
			PlayerPrefs.Save ();
		}	
	}

	/// <summary>
	/// Volume goes up in steps of 10. Pressing it at 100 wraps around to 0.
	/// </summary>
	public void IleriAyarlarSes(){
		// At 100 or above the next press wraps to silence, shown as "%0".
		if (Volume >= 100f) {
			Volume = 0f;
			VolumeText.text = "%" + Volume;
			AudioListener.volume = Volume / 100f;
			PlayerPrefs.SetFloat ("Volume", Volume);
			PlayerPrefs.Save ();
		} else {
			Volume += 10f;
			VolumeText.text = "%" + Volume;
			AudioListener.volume = Volume / 100f;
			PlayerPrefs.SetFloat ("Volume", Volume);
			PlayerPrefs.Save ();
		}	
	}

	//Sensitivity önemli önemli
	public void GeriAyarlarSensitivity(){
		// Sensitivity stays between about 0.1 and 10 in steps of 0.1. The limits use <= and >=
		// because repeated float steps drift, for example to 0.0999999.
		if (Sensitivity <= 0.15f) {
			// At or below 0.15 the press is ignored, so sensitivity never drops below about 0.1.
			return;
		}

		// The first assignment applies the step. The next line replaces the text with the value
		// rounded to two decimals.
		SensitivityText.text = "" + (Sensitivity -= 0.1f);
		SensitivityText.text = "" + Mathf.Round (Sensitivity * 100f) / 100f;
		// Only the main sensitivity is passed on to masterManager, right after each step.
		masterManager.MouseSensitivity = Sensitivity;
		PlayerPrefs.SetFloat ("Sensitivity", Sensitivity);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Steps sensitivity up by 0.1. For example, 1.0 becomes 1.1, shown as "1.1", and at 10 or
	/// above the press is ignored.
	/// </summary>
	public void IleriAyarlarSensitivity(){
		if (Sensitivity >= 10f) 
		{
			return;
		}

		SensitivityText.text = "" + (Sensitivity += 0.1f);
		SensitivityText.text = "" + Mathf.Round (Sensitivity * 100f) / 100f;
		masterManager.MouseSensitivity = Sensitivity;
		PlayerPrefs.SetFloat ("Sensitivity", Sensitivity);
		PlayerPrefs.Save ();
	}


	//AIMSensitivity
	public void GeriAyarlarAIMSensitivity(){
		// Aim sensitivity uses the same lower limit and step as the main sensitivity.
		if (AIMSensitivity <= 0.15f) {
			return;
		}

		AIMSensitivityText.text = "" + (AIMSensitivity -= 0.1f);
		AIMSensitivityText.text = "" + Mathf.Round (AIMSensitivity * 100f) / 100f;
		// Aim sensitivity is only saved to PlayerPrefs. No manager receives it here.
		PlayerPrefs.SetFloat ("AIMSensitivity", AIMSensitivity);
		PlayerPrefs.Save ();
	}

	public void IleriAyarlarAIMSensitivity()
    {
		// The upper limit of 10 matches the main sensitivity.
		if (AIMSensitivity >= 10f)
        {
			return;
		}

		AIMSensitivityText.text = "" + (AIMSensitivity += 0.1f);
		AIMSensitivityText.text = "" + Mathf.Round (AIMSensitivity * 100f) / 100f;
		PlayerPrefs.SetFloat ("AIMSensitivity", AIMSensitivity);
		PlayerPrefs.Save ();
	}

	//Language
	public void AyarlarDil(){
		// Switches between the two languages. Any other saved value does nothing here.
		if (Language == "TURKISH") {
			IngilizceYap ();
		} else if (Language == "ENGLISH") {
			TurkceYap ();
		}
	}

	public void TurkceYap(){
		// Sets the language and saves it. PlayerPrefs.Save at the end of this method writes it to
		// disk.
		Language = "TURKISH";
		PlayerPrefs.SetString ("Language", "TURKISH");
		LanguageText.text = "Türkçe";
		// Each Dil component updates its own text. This method updates only the texts it holds
		// itself.
		foreach (Dil dil in Diller) {
			dil.DilYap ();
		}
		PlayText.text = " Oyna";

		SkillsText.text = " YETENEK";
		SkillsText.fontSize = 48;

		ClothText.text = "  kıyafet";
		ClothText.fontSize = 48;

		ShopText.text = "  MARKET";
		ShopText.fontSize = 40;

		// StatsText gets Turkish wording here but keeps its current font size.
		StatsText.text = "PUAN";

		if (Quality == "Low") {
			QualityText.text = "Düsük";
		} else if (Quality == "Medium") {
			QualityText.text = "ORTA";
		} else if (Quality == "High") {
			QualityText.text = "YÜKSEK";
		}

		if (Shadows == "OFF") {
			ShadowsText.text = "KAPALI";
			ShadowsText.color = new Color32 (255, 0, 0, 255);
		} else if (Shadows == "ON") {
			ShadowsText.text = "AÇIK";
			ShadowsText.color = new Color32 (114, 255, 0, 255);
		}

		if (Anisotropic == "OFF") {
			AnisotropicText.text = "KAPALI";
			AnisotropicText.color = new Color32 (255, 0, 0, 255);
		} else if (Anisotropic == "ON") {
			AnisotropicText.text = "AÇIK";
			AnisotropicText.color = new Color32 (114, 255, 0, 255);
		}

		if (FPS == "OFF") {
			FPSText.text = "KAPALI";
			FPSText.color = new Color32 (255, 0, 0, 255);
		} else if (FPS == "ON") {
			FPSText.text = "AÇIK";
			FPSText.color = new Color32 (114, 255, 0, 255);
		}

		if (Camera == "OFF") {
			CameraText.text = "Arkadan";
		} else if (Camera == "ON") {
			CameraText.text = "Gözden";
		}
     
		//Skill Updates Start
		if (SaveInfo.m_AttackLevel == 0) {
			SkillCoins1.text = "250 ALTIN";
		} else if (SaveInfo.m_AttackLevel == 1) {
			SkillCoins1.text = "750 ALTIN";
		} else if (SaveInfo.m_AttackLevel == 2) {
			SkillCoins1.text = "2500 ALTIN";
		} else if (SaveInfo.m_AttackLevel == 3) {
			SkillCoins1.text = "7500 ALTIN";
		} else if (SaveInfo.m_AttackLevel == 4) {
			SkillCoins1.text = "20000 ALTIN";
		} else if (SaveInfo.m_AttackLevel == 5) {
			SkillCoins1.text = "Maksimum";
		}

		if (SaveInfo.m_ArmorLevel == 0) {
			SkillCoins2.text = "250 ALTIN";
		} else if (SaveInfo.m_ArmorLevel == 1) {
			SkillCoins2.text = "750 ALTIN";
		} else if (SaveInfo.m_ArmorLevel == 2) {
			SkillCoins2.text = "2500 ALTIN";
		} else if (SaveInfo.m_ArmorLevel == 3) {
			SkillCoins2.text = "7500 ALTIN";
		} else if (SaveInfo.m_ArmorLevel == 4) {
			SkillCoins2.text = "20000 ALTIN";
		} else if (SaveInfo.m_ArmorLevel == 5) {
			SkillCoins2.text = "Maksimum";
		}

		if (SaveInfo.m_AmmoLevel == 0) {
			SkillCoins3.text = "250 ALTIN";
		} else if (SaveInfo.m_AmmoLevel == 1) {
			SkillCoins3.text = "750 ALTIN";
		} else if (SaveInfo.m_AmmoLevel == 2) {
			SkillCoins3.text = "2500 ALTIN";
		} else if (SaveInfo.m_AmmoLevel == 3) {
			SkillCoins3.text = "7500 ALTIN";
		} else if (SaveInfo.m_AmmoLevel == 4) {
			SkillCoins3.text = "20000 ALTIN";
		} else if (SaveInfo.m_AmmoLevel == 5) {
			SkillCoins3.text = "Maksimum";
		}

		if (SaveInfo.m_SkillLevel == 0) {
			SkillCoins4.text = "250 ALTIN";
		} else if (SaveInfo.m_SkillLevel == 1) {
			SkillCoins4.text = "750 ALTIN";
		} else if (SaveInfo.m_SkillLevel == 2) {
			SkillCoins4.text = "2500 ALTIN";
		} else if (SaveInfo.m_SkillLevel == 3) {
			SkillCoins4.text = "7500 ALTIN";
		} else if (SaveInfo.m_SkillLevel == 4) {
			SkillCoins4.text = "20000 ALTIN";
		} else if (SaveInfo.m_SkillLevel == 5) {
			SkillCoins4.text = "Maksimum";
		}

		if (SaveInfo.m_SecretLevel == 0) {
			SkillCoins5.text = "250 ALTIN";
		} else if (SaveInfo.m_SecretLevel == 1) {
			SkillCoins5.text = "750 ALTIN";
		} else if (SaveInfo.m_SecretLevel == 2) {
			SkillCoins5.text = "2500 ALTIN";
		} else if (SaveInfo.m_SecretLevel == 3) {
			SkillCoins5.text = "7500 ALTIN";
		} else if (SaveInfo.m_SecretLevel == 4) {
			SkillCoins5.text = "20000 ALTIN";
		} else if (SaveInfo.m_SecretLevel == 5) {
			SkillCoins5.text = "Maksimum";
		}
        // Writes the language key and any other pending PlayerPrefs changes to disk.
        PlayerPrefs.Save();
	}

	public void IngilizceYap(){
		// Sets English, saves it, and resets the five main labels to English text at font size 55.
		Language = "ENGLISH";
		PlayerPrefs.SetString ("Language", "ENGLISH");
		LanguageText.text = "English";
		PlayText.text = "PLAY";
		PlayText.fontSize = 55;

		SkillsText.text = "skılls";
		SkillsText.fontSize = 55;

		ClothText.text = "Cloth";
		ClothText.fontSize = 55;

		ShopText.text = "Shop";
		ShopText.fontSize = 55;

		StatsText.text = "Stats";
		StatsText.fontSize = 55;

		// Dil components are updated after the English labels are set. TurkceYap does the same
		// step before its labels.
		foreach (Dil dil in Diller) {
			dil.DilYap ();
		}


		// Settings labels are rewritten from the current state strings, with the same red and
		// green colors as the toggle methods.
		if (Quality == "Low") {
			QualityText.text = "Low";
		} else if (Quality == "Medium") {
			QualityText.text = "Medium";
		} else if (Quality == "High") {
			QualityText.text = "High";
		}
		if (Shadows == "OFF") {
			ShadowsText.text = "DISABLED";
			ShadowsText.color = new Color32 (255, 0, 0, 255);
		} else if (Shadows == "ON") {
			ShadowsText.text = "ENABLED";
			ShadowsText.color = new Color32 (114, 255, 0, 255);
		}
		if (Anisotropic == "OFF") {
			AnisotropicText.text = "DISABLED";
			AnisotropicText.color = new Color32 (255, 0, 0, 255);
		} else if (Anisotropic == "ON") {
			AnisotropicText.text = "ENABLED";
			AnisotropicText.color = new Color32 (114, 255, 0, 255);
		}
		if (FPS == "OFF") {
			FPSText.text = "DISABLED";
			FPSText.color = new Color32 (255, 0, 0, 255);
		} else if (FPS == "ON") {
			FPSText.text = "ENABLED";
			FPSText.color = new Color32 (114, 255, 0, 255);
		}
		if (Camera == "OFF") {
			CameraText.text = "Third";
		} else if (Camera == "ON") {
			CameraText.text = "First";
		}

		// English price labels use the same fixed amounts as the Turkish ones, ending in "MAXED
		// OUT" at level 5.
		if (SaveInfo.m_AttackLevel == 0) {
			SkillCoins1.text = "250 COINS";
		} else if (SaveInfo.m_AttackLevel == 1) {
			SkillCoins1.text = "750 COINS";
		} else if (SaveInfo.m_AttackLevel == 2) {
			SkillCoins1.text = "2500 COINS";
		} else if (SaveInfo.m_AttackLevel == 3) {
			SkillCoins1.text = "7500 COINS";
		} else if (SaveInfo.m_AttackLevel == 4) {
			SkillCoins1.text = "20000 COINS";
		} else if (SaveInfo.m_AttackLevel == 5) {
			SkillCoins1.text = "MAXED OUT";
		}

		if (SaveInfo.m_ArmorLevel == 0) {
			SkillCoins2.text = "250 COINS";
		} else if (SaveInfo.m_ArmorLevel == 1) {
			SkillCoins2.text = "750 COINS";
		} else if (SaveInfo.m_ArmorLevel == 2) {
			SkillCoins2.text = "2500 COINS";
		} else if (SaveInfo.m_ArmorLevel == 3) {
			SkillCoins2.text = "7500 COINS";
		} else if (SaveInfo.m_ArmorLevel == 4) {
			SkillCoins2.text = "20000 COINS";
		} else if (SaveInfo.m_ArmorLevel == 5) {
			SkillCoins2.text = "MAXED OUT";
		}

		if (SaveInfo.m_AmmoLevel == 0) {
			SkillCoins3.text = "250 COINS";
		} else if (SaveInfo.m_AmmoLevel == 1) {
			SkillCoins3.text = "750 COINS";
		} else if (SaveInfo.m_AmmoLevel == 2) {
			SkillCoins3.text = "2500 COINS";
		} else if (SaveInfo.m_AmmoLevel == 3) {
			SkillCoins3.text = "7500 COINS";
		} else if (SaveInfo.m_AmmoLevel == 4) {
			SkillCoins3.text = "20000 COINS";
		} else if (SaveInfo.m_AmmoLevel == 5) {
			SkillCoins3.text = "MAXED OUT";
		}

		if (SaveInfo.m_SkillLevel == 0) {
			SkillCoins4.text = "250 COINS";
		} else if (SaveInfo.m_SkillLevel == 1) {
			SkillCoins4.text = "750 COINS";
		} else if (SaveInfo.m_SkillLevel == 2) {
			SkillCoins4.text = "2500 COINS";
		} else if (SaveInfo.m_SkillLevel == 3) {
			SkillCoins4.text = "7500 COINS";
		} else if (SaveInfo.m_SkillLevel == 4) {
			SkillCoins4.text = "20000 COINS";
		} else if (SaveInfo.m_SkillLevel == 5) {
			SkillCoins4.text = "MAXED OUT";
		}

		if (SaveInfo.m_SecretLevel == 0) {
			SkillCoins5.text = "250 COINS";
		} else if (SaveInfo.m_SecretLevel == 1) {
			SkillCoins5.text = "750 COINS";
		} else if (SaveInfo.m_SecretLevel == 2) {
			SkillCoins5.text = "2500 COINS";
		} else if (SaveInfo.m_SecretLevel == 3) {
			SkillCoins5.text = "7500 COINS";
		} else if (SaveInfo.m_SecretLevel == 4) {
			SkillCoins5.text = "20000 COINS";
		} else if (SaveInfo.m_SecretLevel == 5) {
			SkillCoins5.text = "MAXED OUT";
		}
        PlayerPrefs.Save();
	}

	//Skill Menu
	public void BuySkillAttack(){
		// Records which upgrade SkillBuy should buy before the info panel is filled in.
		SkillBuyText = "AttackLevel";
		// InfoMenu toggles. If the info panel is already open, this call closes it and goes back
		// to Home.
		InfoMenu ();
		// Shows the attack-specific element. The other SLevel objects are left as they are.
		SLevel1.SetActive (true);
		LevelInfo.text = "" + SaveInfo.m_AttackLevel + "/5";

		if (Language == "TURKISH") {
			SkillNameText.text = "Silahı Gelistir";
			// Damage and armor show 5% per level. For example, level 3 shows 15% now and 20% next.
			SkillOldDescText.text = "%" + (SaveInfo.m_AttackLevel * 5) + " Ekstra Hasar";
			if (SaveInfo.m_AttackLevel == 5) {
				SkillNewDescText.text = ">> MAKSIMUM ULASTIN";
			} else {
				SkillNewDescText.text = ">> %" + ((SaveInfo.m_AttackLevel + 1) * 5) + " Ekstra Hasar";
			}
		} else {
			SkillNameText.text = "Upgrade Weapon";
			SkillOldDescText.text = "" + (SaveInfo.m_AttackLevel * 5) + "% Extra Damage";
			if (SaveInfo.m_AttackLevel == 5) {
				SkillNewDescText.text = ">> MAXED OUT";
			} else {
				SkillNewDescText.text = ">> " + ((SaveInfo.m_AttackLevel + 1) * 5) + "% Extra Damage";
			}
		}
		// At level 5 the price label shows "MAX", so Levellar is only read for levels 0 to 4.
		if (SaveInfo.m_AttackLevel == 5) {
			BuyCoinText.text = "MAX";
		} else {
			// The price of the next level is Levellar indexed by the current level, so Levellar
			// needs entries 0 to 4. Level 5 never reads it.
			BuyCoinText.text = "" + Levellar [SaveInfo.m_AttackLevel];
		}
	}

	public void BuySkillArmor(){
		// Armor uses the same layout as attack, at 5% per level.
		SkillBuyText = "ArmorLevel";
		InfoMenu ();
		SLevel2.SetActive (true);
		LevelInfo.text = "" + SaveInfo.m_ArmorLevel + "/5";
		if (Language == "TURKISH") {
			SkillNameText.text = "Zırhını Gelistir";
			SkillOldDescText.text = "%" + (SaveInfo.m_ArmorLevel * 5) + " Hasar Azaltma";
			if (SaveInfo.m_ArmorLevel == 5) {
				SkillNewDescText.text = ">> MAKSIMUM ULASTIN";
			} else {
				SkillNewDescText.text = ">> %" + ((SaveInfo.m_ArmorLevel + 1) * 5) + " Hasar Azaltma";
			}
		} else {
			SkillNameText.text = "Upgrade Armor";
			SkillOldDescText.text = "" + (SaveInfo.m_ArmorLevel * 5) + "% Damage Reduction";
			if (SaveInfo.m_ArmorLevel == 5) {
				SkillNewDescText.text = ">> MAXED OUT";
			} else {
				SkillNewDescText.text = ">> " + ((SaveInfo.m_ArmorLevel + 1) * 5) + "% Damage Reduct..";
			}
		}
		if (SaveInfo.m_ArmorLevel == 5) {
			BuyCoinText.text = "MAX";
		} else {
			// The next armor level's price comes from Levellar indexed by the current armor level.
			BuyCoinText.text = "" + Levellar [SaveInfo.m_ArmorLevel];
		}
	}

	public void BuySkillCoin(){
		// "CoinLevel" selects the bonus-coin upgrade, which is stored in SaveInfo.m_SecretLevel
		// and uses SLevel5.
		SkillBuyText = "CoinLevel";
		InfoMenu ();
		// SLevel5 is the element for the bonus-coin upgrade.
		SLevel5.SetActive (true);
		LevelInfo.text = "" + SaveInfo.m_SecretLevel + "/5";
		if (Language == "TURKISH") {
			SkillNameText.text = "Bonus Altın";
			// Bonus coins and ammo show 10% per level. For example, level 2 shows 20% now and 30%
			// next.
			SkillOldDescText.text = "%" + (SaveInfo.m_SecretLevel * 10) + " Fazladan Altın";
			if (SaveInfo.m_SecretLevel == 5) {
				SkillNewDescText.text = ">> MAKSIMUM ULASTIN";
			} else {
				SkillNewDescText.text = ">> %" + ((SaveInfo.m_SecretLevel + 1) * 10) + " Fazladan Altın";
			}
		} else {
			SkillNameText.text = "Bonus Coins";
			SkillOldDescText.text = "" + (SaveInfo.m_SecretLevel * 10) + "% More Coins";
			if (SaveInfo.m_SecretLevel == 5) {
				SkillNewDescText.text = ">> MAXED OUT";
			} else {
				SkillNewDescText.text = ">> " + ((SaveInfo.m_SecretLevel + 1) * 10) + "% More Coins";
			}
		}
		if (SaveInfo.m_SecretLevel == 5) {
			BuyCoinText.text = "MAX";
		} else {
			BuyCoinText.text = "" + Levellar [SaveInfo.m_SecretLevel];
		}
	}

	public void BuySkillAmmo(){
		// Ammo uses SLevel3 and m_AmmoLevel, at 10% per level.
		SkillBuyText = "AmmoLevel";
		InfoMenu ();
		SLevel3.SetActive (true);
		LevelInfo.text = "" + SaveInfo.m_AmmoLevel + "/5";
		if (Language == "TURKISH") {
			SkillNameText.text = "Cephane Gelistir";
			SkillOldDescText.text = "%" + (SaveInfo.m_AmmoLevel * 10) + " Fazladan Mermi";
			if (SaveInfo.m_AmmoLevel == 5) {
				SkillNewDescText.text = ">> MAKSIMUM ULASTIN";
			} else {
				SkillNewDescText.text = ">> %" + ((SaveInfo.m_AmmoLevel + 1) * 10) + " Fazladan Mermi";
			}
		} else {
			SkillNameText.text = "Upgrade Ammo";
			SkillOldDescText.text = "" + (SaveInfo.m_AmmoLevel * 10) + "% Extra Ammo";
			if (SaveInfo.m_AmmoLevel == 5) {
				SkillNewDescText.text = ">> MAXED OUT";
			} else {
				SkillNewDescText.text = ">> " + ((SaveInfo.m_AmmoLevel + 1) * 10) + "% Extra Ammo";
			}
		}
		if (SaveInfo.m_AmmoLevel == 5) {
			BuyCoinText.text = "MAX";
		} else {
			// At ammo levels 0 to 4 the next price is read from Levellar, the same as for the
			// other upgrades.
			BuyCoinText.text = "" + Levellar [SaveInfo.m_AmmoLevel];
		}
	}

	public void BuySkillSkill(){
		// The skill upgrade uses SLevel4 and m_SkillLevel, with fixed texts for each level instead
		// of a percentage.
		SkillBuyText = "SkillLevel";
		InfoMenu ();
		SLevel4.SetActive (true);
		LevelInfo.text = "" + SaveInfo.m_SkillLevel + "/5";
		if (Language == "TURKISH") {
			SkillNameText.text = "Yetenek Gelistir";
			// Skill levels alternate between capacity and effectiveness: 2 slots, then 50%, then 3
			// slots, then 100%, then 4 slots.
			if (SaveInfo.m_SkillLevel == 5) {
				SkillOldDescText.text = "4 Yetenek Kapasitesi";
				SkillNewDescText.text = ">> MAKSIMUM ULASTIN";
			} else if (SaveInfo.m_SkillLevel == 4) {
				SkillOldDescText.text = "%100 Daha Etkili";
				SkillNewDescText.text = ">> 4 Yetenek Kapasitesi";
			} else if (SaveInfo.m_SkillLevel == 3) {
				SkillOldDescText.text = "3 Yetenek Kapasitesi";
				SkillNewDescText.text = ">> 100% Daha Etkili";
			} else if (SaveInfo.m_SkillLevel == 2) {
				SkillOldDescText.text = "%50 Daha Etkili";
				SkillNewDescText.text = ">> 3 Yetenek Kapasitesi";
			} else if (SaveInfo.m_SkillLevel == 1) {
				SkillOldDescText.text = "2 Yetenek Kapasitesi";
				SkillNewDescText.text = ">> 50% Daha Etkili";
			} else if (SaveInfo.m_SkillLevel == 0) {
				SkillOldDescText.text = "1 Yetenek Kapasitesi";
				SkillNewDescText.text = ">> 2 Yetenek Kapasitesi";
			}

		} else {
			SkillNameText.text = "Upgrade Skill";
			if (SaveInfo.m_SkillLevel == 5) {
				SkillOldDescText.text = "4 Skill Capacity";
				SkillNewDescText.text = ">> MAXED OUT";
			} else if (SaveInfo.m_SkillLevel == 4) {
				SkillOldDescText.text = "100% More Effiency";
				SkillNewDescText.text = ">> 4 Skill Capacity";
			} else if (SaveInfo.m_SkillLevel == 3) {
				SkillOldDescText.text = "3 Skill Capacity";
				SkillNewDescText.text = ">> 100% More Effiency";
			} else if (SaveInfo.m_SkillLevel == 2) {
				SkillOldDescText.text = "50% More Effiency";
				SkillNewDescText.text = ">> 3 Skill Capacity";
			} else if (SaveInfo.m_SkillLevel == 1) {
				SkillOldDescText.text = "2 Skill Capacity";
				SkillNewDescText.text = ">> 50% More Effiency";
			} else if (SaveInfo.m_SkillLevel == 0) {
				SkillOldDescText.text = "1 Skill Capacity";
				SkillNewDescText.text = ">> 2 Skill Capacity";
			}

		}
		if (SaveInfo.m_SkillLevel == 5) {
			BuyCoinText.text = "MAX";
		} else {
			// The skill upgrade prices come from the same Levellar table as the other upgrades.
			BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
		}
	}

	/// <summary>
	/// Buys one level of the upgrade named by SkillBuyText. The initial value "OFF" matches no
	/// branch, so nothing is bought until a BuySkill method has run.
	/// </summary>
	public void SkillBuy(){
		if (SkillBuyText == "AttackLevel") {
			// Level 5 is the cap. Returning here keeps the Levellar index below 5.
			if (SaveInfo.m_AttackLevel == 5) {
				return;
			}
			// If there are not enough coins, nothing happens and no message is shown.
			if (SaveInfo.Coins >= Levellar [SaveInfo.m_AttackLevel]) {

				// The price is taken at the current level before the level goes up. For example,
				// at level 1 the cost is Levellar[1] and the new level is 2.
				SaveInfo.Coins -= Levellar [SaveInfo.m_AttackLevel];
				SaveInfo.m_AttackLevel += 1;

				// After the purchase the panel is redrawn for the new level in the current
				// language.
				if (Language == "TURKISH") {
					SkillNameText.text = "Silahı Gelistir";
					SkillOldDescText.text = "%" + (SaveInfo.m_AttackLevel * 5) + " Ekstra Hasar";
					if (SaveInfo.m_AttackLevel == 5) {
						BuyCoinText.text = "MAKSIMUM";
						SkillCoins1.text = "MAKSIMUM";
						SkillNewDescText.text = ">> TAMAMLANDI";
					} else {
						// The price labels here come from Levellar, while the language methods
						// write fixed amounts, so the two agree only when Levellar holds those
						// amounts.
						BuyCoinText.text = "" + Levellar [SaveInfo.m_AttackLevel];
						SkillCoins1.text = "" + Levellar [SaveInfo.m_AttackLevel] + " ALTIN";
						SkillNewDescText.text = ">> %" + ((SaveInfo.m_AttackLevel + 1) * 5) + " Ekstra Hasar";
					}
				} else {
					SkillNameText.text = "Upgrade Weapon";
					SkillOldDescText.text = "" + (SaveInfo.m_AttackLevel * 5) + "% Extra Damage";
					if (SaveInfo.m_AttackLevel == 5) {
						SkillNewDescText.text = ">> MAXED OUT";
						SkillCoins1.text = "MAXED OUT";
						BuyCoinText.text = "MAX";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_AttackLevel];
						SkillCoins1.text = "" + Levellar [SaveInfo.m_AttackLevel] + " COINS";
						SkillNewDescText.text = ">> " + ((SaveInfo.m_AttackLevel + 1) * 5) + "%  Extra Damage";
					}
				}
				// Both the list label and the info panel label get the new level, for example
				// "2/5".
				Level1.text = "" + SaveInfo.m_AttackLevel + "/5";
				LevelInfo.text = "" + SaveInfo.m_AttackLevel + "/5";
                
                // The new coin total and level are sent through masterManager after each purchase.
                masterManager.PostInfo();

                Debug.Log ("Satın Alındı");
			}
		} else if (SkillBuyText == "ArmorLevel") {
			// Armor purchases follow the same cap, coin check, charge-then-raise order and redraw
			// as attack.
			if (SaveInfo.m_ArmorLevel == 5) {
				return;
			}
			if (SaveInfo.Coins >= Levellar [SaveInfo.m_ArmorLevel]) {

				SaveInfo.Coins -= Levellar [SaveInfo.m_ArmorLevel];
				SaveInfo.m_ArmorLevel += 1;

				if (Language == "TURKISH") {
					SkillNameText.text = "Zırhını Gelistir";
					SkillOldDescText.text = "%" + (SaveInfo.m_ArmorLevel * 5) + " Hasar Azaltma";
					if (SaveInfo.m_ArmorLevel == 5) {
						BuyCoinText.text = "MAKSIMUM";
						SkillCoins2.text = "MAKSIMUM";
						SkillNewDescText.text = ">> TAMAMLANDI";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_ArmorLevel];
						SkillCoins2.text = "" + Levellar [SaveInfo.m_ArmorLevel] + " ALTIN";
						SkillNewDescText.text = ">> %" + ((SaveInfo.m_ArmorLevel + 1) * 5) + " Hasar Azaltma";
					}
				} else {
					SkillNameText.text = "Upgrade Armor";
					SkillOldDescText.text = "" + (SaveInfo.m_ArmorLevel * 5) + "% Damage Reduction";
					if (SaveInfo.m_ArmorLevel == 5) {
						SkillNewDescText.text = ">> MAXED OUT";
						SkillCoins2.text = "MAXED OUT";
						BuyCoinText.text = "MAX";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_ArmorLevel];
						SkillCoins2.text = "" + Levellar [SaveInfo.m_ArmorLevel] + " COINS";
						SkillNewDescText.text = ">> " + ((SaveInfo.m_ArmorLevel + 1) * 5) + "% Damage Reduct..";
					}
				}
				Level2.text = "" + SaveInfo.m_ArmorLevel + "/5";
				LevelInfo.text = "" + SaveInfo.m_ArmorLevel + "/5";
                masterManager.PostInfo();

                Debug.Log ("Satın Alındı");
			}
		} else if (SkillBuyText == "AmmoLevel") {
			// Ammo purchases follow the same steps, with 10% per level in the redrawn texts.
			if (SaveInfo.m_AmmoLevel == 5) {
				return;
			}
			if (SaveInfo.Coins >= Levellar [SaveInfo.m_AmmoLevel]) {

				SaveInfo.Coins -= Levellar [SaveInfo.m_AmmoLevel];
				SaveInfo.m_AmmoLevel += 1;

				if (Language == "TURKISH") {
					SkillNameText.text = "Cephane Gelistir";
					SkillOldDescText.text = "%" + (SaveInfo.m_AmmoLevel * 10) + " Fazladan Mermi";
					if (SaveInfo.m_AmmoLevel == 5) {
						BuyCoinText.text = "MAKSIMUM";
						SkillCoins3.text = "MAKSIMUM";
						SkillNewDescText.text = ">> TAMAMLANDI";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_AmmoLevel];
						SkillCoins3.text = "" + Levellar [SaveInfo.m_AmmoLevel] + " ALTIN";
						SkillNewDescText.text = ">> %" + ((SaveInfo.m_AmmoLevel + 1) * 10) + " Fazladan Mermi";
					}
				} else {
					SkillNameText.text = "Upgrade Ammo";
					SkillOldDescText.text = "" + (SaveInfo.m_AmmoLevel * 10) + "% Extra Ammo";
					if (SaveInfo.m_AmmoLevel == 5) {
						SkillNewDescText.text = ">> MAXED OUT";
						SkillCoins3.text = "MAXED OUT";
						BuyCoinText.text = "MAX";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_AmmoLevel];
						SkillCoins3.text = "" + Levellar [SaveInfo.m_AmmoLevel] + " COINS";
						SkillNewDescText.text = ">> " + ((SaveInfo.m_AmmoLevel + 1) * 10) + "%  Extra Ammo";
					}
				}
				Level3.text = "" + SaveInfo.m_AmmoLevel + "/5";
				LevelInfo.text = "" + SaveInfo.m_AmmoLevel + "/5";
                masterManager.PostInfo();
                Debug.Log ("Satın Alındı");
			}
		} else if (SkillBuyText == "SkillLevel") {
			// Skill purchases use the same cap, coin check and charge order, and then pick the
			// fixed texts for the new level.
			if (SaveInfo.m_SkillLevel == 5) {
				return;
			}
			if (SaveInfo.Coins >= Levellar [SaveInfo.m_SkillLevel]) {

				SaveInfo.Coins -= Levellar [SaveInfo.m_SkillLevel];
				SaveInfo.m_SkillLevel += 1;

				// Each text branch matches the level after the raise, so buying from 2 to 3 shows
				// "3 capacity" now and "100%" next.
				if (Language == "TURKISH") {
					SkillNameText.text = "Yetenek Gelistir";
					if (SaveInfo.m_SkillLevel == 5) {
						SkillOldDescText.text = "4 Yetenek Kapasitesi";
						SkillNewDescText.text = ">> TAMAMLANDI";
						BuyCoinText.text = "MAKSIMUM";
						SkillCoins4.text = "MAKSIMUM";
					} else if (SaveInfo.m_SkillLevel == 4) {
						SkillOldDescText.text = "100% Daha Etkili";
						SkillNewDescText.text = ">> 4 Yetenek Kapasitesi";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " ALTIN";
					} else if (SaveInfo.m_SkillLevel == 3) {
						SkillOldDescText.text = "3 Yetenek Kapasitesi";
						SkillNewDescText.text = ">> 100% Daha Etkili";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " ALTIN";
					} else if (SaveInfo.m_SkillLevel == 2) {
						SkillOldDescText.text = "50% Daha Etkili";
						SkillNewDescText.text = ">> 3 Yetenek Kapasitesi";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " ALTIN";
					} else if (SaveInfo.m_SkillLevel == 1) {
						SkillOldDescText.text = "2 Yetenek Kapasitesi";
						SkillNewDescText.text = ">> 50% Daha Etkili";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " ALTIN";
					} else if (SaveInfo.m_SkillLevel == 0) {
						SkillOldDescText.text = "1 Yetenek Kapasitesi";
						SkillNewDescText.text = ">> 2 Yetenek Kapasitesi";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " ALTIN";
					}

				} else {
					SkillNameText.text = "Upgrade Skill";
					if (SaveInfo.m_SkillLevel == 5) {
						SkillOldDescText.text = "4 Skill Capacity";
						SkillNewDescText.text = ">> MAXED OUT";
						SkillCoins4.text = "MAXED OUT";
						BuyCoinText.text = "MAX";
					} else if (SaveInfo.m_SkillLevel == 4) {
						SkillOldDescText.text = "100% More Effiency";
						SkillNewDescText.text = ">> 4 Skill Capacity";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " COINS";
					} else if (SaveInfo.m_SkillLevel == 3) {
						SkillOldDescText.text = "3 Skill Capacity";
						SkillNewDescText.text = ">> 100% More Effiency";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " COINS";
					} else if (SaveInfo.m_SkillLevel == 2) {
						SkillOldDescText.text = "50% More Effiency";
						SkillNewDescText.text = ">> 3 Skill Capacity";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " COINS";
					} else if (SaveInfo.m_SkillLevel == 1) {
						SkillOldDescText.text = "2 Skill Capacity";
						SkillNewDescText.text = ">> 50% More Effiency";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " COINS";
					} else if (SaveInfo.m_SkillLevel == 0) {
						SkillOldDescText.text = "1 Skill Capacity";
						SkillNewDescText.text = ">> 2 Skill Capacity";
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SkillLevel];
						SkillCoins4.text = "" + Levellar [SaveInfo.m_SkillLevel] + " COINS";
					}

				}
				Level4.text = "" + SaveInfo.m_SkillLevel + "/5";
				LevelInfo.text = "" + SaveInfo.m_SkillLevel + "/5";
                masterManager.PostInfo();
                Debug.Log ("Satın Alındı");
			}
		} else if (SkillBuyText == "CoinLevel") {
			// The bonus-coin purchase raises m_SecretLevel, following the same steps as the other
			// upgrades.
			if (SaveInfo.m_SecretLevel == 5) {
				return;
			}
			if (SaveInfo.Coins >= Levellar [SaveInfo.m_SecretLevel]) {

				// The price is taken at the old level. For example, from level 0 the cost is
				// Levellar[0] and the new level is 1.
				SaveInfo.Coins -= Levellar [SaveInfo.m_SecretLevel];
				SaveInfo.m_SecretLevel += 1;

				if (Language == "TURKISH") {
					SkillNameText.text = "Bonus Altın";
					SkillOldDescText.text = "%" + (SaveInfo.m_SecretLevel * 10) + " Fazladan Altın";
					if (SaveInfo.m_SecretLevel == 5) {
						BuyCoinText.text = "MAKSIMUM";
						SkillCoins5.text = "MAKSIMUM";
						SkillNewDescText.text = ">> TAMAMLANDI";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SecretLevel];
						SkillCoins5.text = "" + Levellar [SaveInfo.m_SecretLevel] + " ALTIN";
						SkillNewDescText.text = ">> %" + ((SaveInfo.m_SecretLevel + 1) * 10) + " Fazladan Altın";
					}
				} else {
					SkillNameText.text = "Bonus Coins";
					SkillOldDescText.text = "" + (SaveInfo.m_SecretLevel * 10) + "% More Coins";
					if (SaveInfo.m_SecretLevel == 5) {
						SkillNewDescText.text = ">> MAXED OUT";
						SkillCoins5.text = "MAXED OUT";
						BuyCoinText.text = "MAX";
					} else {
						BuyCoinText.text = "" + Levellar [SaveInfo.m_SecretLevel];
						SkillCoins5.text = "" + Levellar [SaveInfo.m_SecretLevel] + " COINS";
						SkillNewDescText.text = ">> " + ((SaveInfo.m_SecretLevel + 1) * 10) + "%  More Coins";
					}
				}
				Level5.text = "" + SaveInfo.m_SecretLevel + "/5";
				LevelInfo.text = "" + SaveInfo.m_SecretLevel + "/5";
                // As with the other upgrades, the new coin total and level are posted right after
                // the purchase.
                masterManager.PostInfo();
                Debug.Log ("Satın Alındı");
			}
		}
	}
    
}
