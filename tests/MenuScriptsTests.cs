/*
 * Builds the older Menu and MenuFunctions components and the RemoveSave component by hand on fresh
 * GameObjects inside a TestGame, then drives them through their public methods, button events and
 * simulated input. Each builder leaves its root inactive while components and references are
 * attached, then activates it so the Unity lifecycle runs against a complete object. The tests
 * then check PlayerPrefs, ObscuredPrefs, QualitySettings, AudioListener, the log text and the
 * active scene. Several tests call game.Start() to relaunch and rebuild the menu, so they rely on
 * prefs surviving the restart.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Menu.cs, MenuFunctions and RemoveSave, which the Host's scenes don't hold: built here as a scene
// would join them, beside the objects the intro keeps (PlayerInfo, MasterManager).
public class MenuScriptsTests
{
    // The older main menu with every panel and label it uses, in the running scene.
    static Menu BuildMenu()
    {
        GameObject root = new GameObject("Menu");
        // Unity defers Awake on a component added to an inactive GameObject until it is activated,
        // so Menu cannot see its fields before Kit.Fill has set them.
        root.SetActive(false);
        Menu menu = root.AddComponent<Menu>();
        Kit.Fill(menu);
        // Activation is what runs Awake and OnEnable; Start follows on the next frame the caller
        // advances.
        root.SetActive(true);
        return menu;
    }

    /// <summary>
    /// One frame before building lets the objects the TestGame creates at launch run their Start
    /// first; the frame after lets Menu.Start run.
    /// </summary>
    static TestGame MenuStarted(out Menu menu)
    {
        var game = new TestGame();
        game.Frames(1);
        menu = BuildMenu();
        game.Frames(1);
        return game;
    }

    // The menu driver with its controls, the preview character and the class guns.
    static MenuFunctions BuildMenuFunctions()
    {
        GameObject root = new GameObject("MenuFunctions");
        root.SetActive(false);
        MenuFunctions menu = root.AddComponent<MenuFunctions>();
        Kit.Fill(menu);
        // Cam begins at the default view's local position, so the custom view test can see it move
        // to CamPosCustom and back.
        menu.CamPosDefault.localPosition = menu.Cam.localPosition = new Vector3(0, 1.5f, -4);
        menu.CamPosCustom.localPosition = new Vector3(0.3f, 1.3f, -2.5f);
        // A UI Slider's maxValue defaults to 1, which would clamp the saved sensitivity of 2.5
        // that the start-up test expects to read back.
        menu.Sensitivity.maxValue = 10;
        menu.Smoothness.maxValue = 10;

        GameObject preview = Kit.Obj("Preview", root);
        preview.AddComponent<Animator>();
        // The preview character needs an Animator, because the taunt tests read TauntID and Taunt
        // from it.
        menu.CustomCharacter = MenuScene.Outfit(preview);
        CustomClass classes = Kit.Add<CustomClass>("ClassGuns", preview);
        // Every class gun gets a CustomWeapon with three inactive skins, so a skin value of 2 has
        // a Skins[2] to switch on.
        classes.Guns = MenuScene.ClassGuns.Select(name =>
        {
            GameObject gun = Kit.Obj(name, classes.gameObject);
            gun.AddComponent<CustomWeapon>().Skins = new[] { Kit.Inactive(name + "Skin1", gun), Kit.Inactive(name + "Skin2", gun), Kit.Inactive(name + "Skin3", gun) };
            return gun;
        }).ToArray();
        menu.Class_Script = classes;
        root.SetActive(true);
        return menu;
    }

    static TestGame MenuFunctionsStarted(out MenuFunctions menu)
    {
        var game = new TestGame();
        // ToMenu runs the launch into the menu scene first, so MasterManager and bl_SaveInfo exist
        // before MenuFunctions starts.
        game.ToMenu();
        menu = BuildMenuFunctions();
        game.Frames(1);
        return game;
    }

    [Fact]
    public void MenuFirstStartWritesTheDefaultSettings()
    {
        Menu menu;
        using (var game = new TestGame())
        {
            game.Frames(1);
            // A GameObject named GUI is made before Menu starts; the assertion below expects Menu
            // to destroy it.
            GameObject gui = new GameObject("GUI");
            menu = BuildMenu();
            game.Frames(1);

            Assert.Contains("Oyunu Ilk Defa Acti2", game.Log.ToString());
            Assert.True(menu.EventSystem.activeSelf);
            // Comparing with null uses Unity's overloaded equality, which is true for a destroyed
            // object even while the C# reference remains.
            Assert.True(gui == null);
            Assert.False(menu.Rate.activeSelf);
            // Expected first-launch defaults, read back by key in the same order.
            Assert.Equal(new[] { "High", "OFF", "ON", "OFF", "ON", "ENGLISH" },
                new[] { "Quality", "Shadows", "Anisotropic", "FPS", "SES", "Language" }.Select(k => PlayerPrefs.GetString(k)).ToArray());
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("AIMSensitivity"));
            Assert.Equal(1, PlayerPrefs.GetInt("Basladi"));
        }
    }

    [Fact]
    public void MenuReturningStartRestoresTheSettingsAndAsksForARating()
    {
        Menu menu;
        using (var game = MenuStarted(out menu))
        {
            // Shadows OFF to ON, SES ON to OFF and Quality High to Medium are changed in the first
            // session; the relaunch below must restore them from PlayerPrefs.
            menu.IleriAyarlarShadows();
            menu.IleriAyarlarSES();
            menu.GeriAyarlarQuality();

            // Restarting keeps the stored prefs, and the rebuilt Menu then takes the
            // returning-launch branch.
            game.Start();
            game.Frames(1);
            menu = BuildMenu();
            game.Frames(1);

            Assert.Contains("Daha Once Basladi", game.Log.ToString());
            Assert.Equal("Medium", menu.QualityText.text);
            // Medium is quality level 1; the tests expect High at 0 and Low at 2.
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal("ON", menu.ShadowsText.text);
            Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);
            Assert.Equal("OFF", menu.SESText.text);
            Assert.Equal(0f, AudioListener.volume);
            // The rating prompt appears only on a returning launch; the first-launch test expects
            // it hidden.
            Assert.True(menu.Rate.activeSelf);
        }
    }

    [Fact]
    public void MenuSettingsStepOnlyWithinTheirBounds()
    {
        Menu menu;
        using (var game = MenuStarted(out menu))
        {
            // Every step here pushes against a bound (Shadows already OFF, Anisotropic ON, Quality
            // High, Language ENGLISH), so the stored values must stay unchanged.
            menu.GeriAyarlarShadows();
            menu.IleriAyarlarAnisotropic();
            menu.IleriAyarlarQuality();
            menu.IleriAyarlarDil();
            Assert.Equal(new[] { "OFF", "ON", "High", "ENGLISH" },
                new[] { "Shadows", "Anisotropic", "Quality", "Language" }.Select(k => PlayerPrefs.GetString(k)).ToArray());

            menu.IleriAyarlarShadows();
            menu.GeriAyarlarAnisotropic();
            // Three backward steps from High: High to Medium, Medium to Low, then Low stays Low,
            // so the level ends at 2.
            menu.GeriAyarlarQuality();
            menu.GeriAyarlarQuality();
            menu.GeriAyarlarQuality();
            menu.IleriAyarlarFPS();
            menu.IleriAyarlarSES();
            Assert.Equal(new[] { "ON", "OFF", "Low", "ON", "OFF" },
                new[] { menu.ShadowsText, menu.AnisotropicText, menu.QualityText, menu.FPSText, menu.SESText }.Select(t => t.text).ToArray());
            Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);
            Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.Equal(0f, AudioListener.volume);

            // One backward language step switches every label to the Turkish texts; a second one
            // leaves the Language key at TURKISH, and a forward step returns to English labels.
            menu.GeriAyarlarDil();
            Assert.Equal(new[] { "AÇIK", "KAPALI", "DÜŞÜK", "AÇIK", "KAPALI" },
                new[] { menu.ShadowsText, menu.AnisotropicText, menu.QualityText, menu.FPSText, menu.SESText }.Select(t => t.text).ToArray());
            menu.GeriAyarlarDil();
            Assert.Equal("TURKISH", PlayerPrefs.GetString("Language"));
            menu.IleriAyarlarDil();
            Assert.Equal("Low", menu.QualityText.text);
            Assert.Equal("ENGLISH", PlayerPrefs.GetString("Language"));
        }
    }

    [Fact]
    public void MenuSensitivitiesStayBetweenATenthAndTen()
    {
        Menu menu;
        using (var game = MenuStarted(out menu))
        {
            // From the defaults, 120 steps of 0.1 are more than enough to reach either bound: 1.0
            // needs 9 to reach 0.1 and 0.1 needs 99 to reach 10.
            for (int i = 0; i < 120; i++) { menu.GeriAyarlarSensitivity(); menu.GeriAyarlarAIMSensitivity(); }
            Assert.Equal("0.1", menu.SensitivityText.text);
            Assert.Equal("0.1", menu.AIMSensitivityText.text);

            for (int i = 0; i < 120; i++) { menu.IleriAyarlarSensitivity(); menu.IleriAyarlarAIMSensitivity(); }
            Assert.Equal("10", menu.SensitivityText.text);
            Assert.Equal("10", menu.AIMSensitivityText.text);
        }
    }

    // No code ever makes the "premium" key, so the premium button always offers the purchase.
    [Fact]
    public void PremiumButtonOffersThePurchaseAndNoPremiumKeyIsMade()
    {
        Menu menu;
        using (var game = MenuStarted(out menu))
        {
            // RateUs sits between the premium and purchase clicks, and the purchase panel must not
            // hide the BuyPremium panel or switch on Blok.
            game.Do("click Menu.PremiumAc", "click Menu.RateUs", "click Menu.PurchaseAc");
            Assert.True(menu.BuyPremium.activeSelf);
            Assert.Equal(new Vector3(0.65f, 0.65f, 0.65f), menu.BuyPremium.transform.localScale);
            Assert.False(menu.Blok.activeSelf);
            Assert.False(ObscuredPrefs.HasKey("premium"));
            Assert.DoesNotContain("Premium Mevcut", game.Log.ToString());
        }
    }

    [Fact]
    public void PurchasePanelShowsTheSavedCoins()
    {
        Menu menu;
        using (var game = MenuStarted(out menu))
        {
            // Coins are set in ObscuredPrefs; the panel shows them on the frame after it opens.
            ObscuredPrefs.SetInt("Coins", 500);
            game.Do("click Menu.PurchaseAc");
            game.Frames(1);
            Assert.True(menu.Purchase.activeSelf);
            Assert.Equal("500", menu.CoinText.text);
            Assert.Contains("Purchased", game.Log.ToString());
        }
    }

    [Fact]
    public void MenuButtonsOpenStorePagesRateAndAchievements()
    {
        Menu menu;
        using (var game = MenuStarted(out menu))
        {
            game.Do("click Menu.OtherGames", "click Menu.RateUs", "click Menu.Achievements");
            string log = game.Log.ToString();
            // OtherGames and RateUs each open one store URL, so exactly two log lines start with
            // the market prefix.
            Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("Application.OpenURL market://details?id=")));
            Assert.Contains("Social.ShowAchievementsUI", log);
            // RateUs stores Rated as 1; after the relaunch below the prompt must stay hidden.
            Assert.Equal(1, ObscuredPrefs.GetInt("Rated"));

            game.Start();
            game.Frames(1);
            menu = BuildMenu();
            game.Frames(1);
            Assert.False(menu.Rate.activeSelf);
        }
    }

    [Fact]
    public void MenuFunctionsStartLoadsTheSavedChoicesAndShowsTheStartUpMenu()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // The saved choices are written after the launch but before MenuFunctions is built, so
            // its Start reads them into the controls.
            PlayerPrefs.SetInt("Selected Class", 3);
            PlayerPrefs.SetInt("Selected Skin", 2);
            PlayerPrefs.SetInt("Taunt", 9);
            PlayerPrefs.SetInt("Selected Gloves", 1);
            PlayerPrefs.SetString("Player Username", "Ada");
            PlayerPrefs.SetFloat("Sensitive", 2.5f);
            MenuFunctions menu = BuildMenuFunctions();
            game.Frames(1);

            Assert.Equal(new[] { 3, 2, 9 }, new[] { menu.Class.value, menu.skin.value, menu.tauntID.value });
            Assert.True(menu.Gloves.isOn);
            Assert.Equal("Ada", menu.UsernameTXT.text);
            Assert.Equal(2.5f, menu.Sensitivity.value);
            Assert.True(menu.MenuStartUp.activeSelf);
            Assert.False(menu.MenuHome.activeSelf);
            // MenuFunctions opens in its start-up view and must not start a match.
            Assert.False(game.Find<MasterManager>().started);
        }
    }

    [Fact]
    public void EnterLogsInAndOpensTheHomeMenu()
    {
        MenuFunctions menu;
        using (var game = MenuFunctionsStarted(out menu))
        {
            // The saved username is read first so the login path can be checked against it in
            // three places.
            string name = game.Find<bl_SaveInfo>().m_UserName;
            // Return submits the login; two frames let the home menu open.
            game.Do("press Return");
            game.Frames(2);

            Assert.True(menu.MenuHome.activeSelf);
            Assert.False(menu.MenuStartUp.activeSelf);
            Assert.Equal(name, menu.USERTEXT.text);
            Assert.Equal(name, game.Find<MasterManager>().Username);
            Assert.Contains(name + " has Logged in Successfully", game.Log.ToString());
        }
    }

    [Fact]
    public void PreviewFollowsTheControlsAndTheCustomViewTurnsIt()
    {
        MenuFunctions menu;
        using (var game = MenuFunctionsStarted(out menu))
        {
            menu.Top.value = 2;
            menu.Face.value = 4;
            menu.Extra.value = 3;
            menu.Gloves.isOn = true;
            menu.Class.value = 1;
            menu.skin.value = 2;
            menu.tauntID.value = 9;
            menu.PreviewTaunt.isOn = true;
            // CustomizingNow switches to the custom view, and holding Mouse0 with a Mouse X axis
            // of 3 turns the preview over the 30 frames.
            game.Do("click MenuFunctions.CustomizingNow", "hold Mouse0");
            ControlFreak2.CF2Input.SetAxis("Mouse X", 3);
            game.Frames(30);
            CustomCharacter preview = menu.CustomCharacter;

            // Control values are zero-based while part names are one-based: Top 2 shows Top3, Face
            // 4 shows Face5 and Extra 3 shows Attachment4.
            Assert.Equal("Top3", preview.Tops.Single(p => p.activeSelf).name);
            Assert.Equal("Face5", preview.Faces.Single(p => p.activeSelf).name);
            Assert.Equal("Attachment4", preview.Attachments.Single(p => p.activeSelf).name);
            Assert.True(preview.Gloves.activeSelf);
            // Class value 1 shows the RecGun and the Recon stats only.
            Assert.Equal("RecGun", menu.Class_Script.Guns.Single(g => g.activeSelf).name);
            Assert.True(menu.Class_Script.OurGun.GetComponent<CustomWeapon>().Skins[2].activeSelf);
            Assert.Equal(9f, preview.GetComponent<Animator>().GetFloat("TauntID"));
            Assert.True(preview.GetComponent<Animator>().GetBool("Taunt"));
            Assert.True(menu.ReconStat.activeSelf);
            Assert.False(menu.MedicStat.activeSelf);
            Assert.True(Vector3.Distance(menu.Cam.position, menu.CamPosCustom.position) < 0.1f);
            Assert.Equal(180f, menu.yaw);

            // Releasing the mouse and leaving customising moves the camera back to CamPosDefault
            // within the 30 frames.
            game.Do("release Mouse0", "click MenuFunctions.NotCustomizing");
            game.Frames(30);
            Assert.True(Vector3.Distance(menu.Cam.position, menu.CamPosDefault.position) < 0.1f);
        }
    }

    [Fact]
    public void BanPanelShowsWhileBannedAndOnlyAnUnbannedPlayersMatchButtonOpensTheMatch()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            MasterManager master = game.Find<MasterManager>();
            // Banned is set before MenuFunctions is built, so its start shows the ban panel and
            // the match button stays in MenuWork.
            master.Banned = true;
            MenuFunctions banned = BuildMenuFunctions();
            game.Frames(1);
            Assert.True(banned.BanUI.activeSelf);
            banned.PlayGameTDM.onClick.Invoke();
            game.Frames(2);
            Assert.Equal("MenuWork", EngineHost.ActiveSceneName);

            // A second MenuFunctions built with Banned cleared hides the ban panel and its button
            // does load the DeathMatch scene.
            master.Banned = false;
            MenuFunctions menu = BuildMenuFunctions();
            game.Frames(1);
            Assert.False(menu.BanUI.activeSelf);
            menu.PlayGameTDM.onClick.Invoke();
            game.Frames(2);
            Assert.Equal(MatchScene.DeathMatch, EngineHost.ActiveSceneName);
        }
    }

    [Fact]
    public void PlayButtonSavesTheChoicesAndTheRangeButtonOpensTheRange()
    {
        MenuFunctions menu;
        using (var game = MenuFunctionsStarted(out menu))
        {
            menu.Top.value = 4;
            menu.Class.value = 2;
            menu.Bandana.isOn = true;
            menu.UsernameTXT.text = "Ada";
            menu.Play.onClick.Invoke();
            // The Bandana toggle is stored as 1 in Selected Bandana.
            Assert.Equal(new[] { 4, 2, 1 }, new[] { "Selected Top", "Selected Class", "Selected Bandana" }.Select(k => PlayerPrefs.GetInt(k)).ToArray());
            Assert.Equal("Ada", PlayerPrefs.GetString("Player Username"));

            // The range button loads the ShootingRange scene two frames later.
            menu.PlayGameSR.onClick.Invoke();
            game.Frames(2);
            Assert.Equal("ShootingRange", EngineHost.ActiveSceneName);
        }
    }

    [Fact]
    public void RemoveSaveClearsTheSaveSoTheNextLaunchIsAFirstLaunch()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            Assert.True(PlayerPrefs.HasKey("Basladi"));
            // RemoveSave removes the Basladi key on its first frame.
            new GameObject("RemoveSave").AddComponent<RemoveSave>();
            game.Frames(1);
            Assert.False(PlayerPrefs.HasKey("Basladi"));

            game.Start();
            // The log is cleared so the first-launch line found below can only come from the
            // second launch.
            game.Log.GetStringBuilder().Clear();
            game.ToMenu();
            Assert.Contains("Oyunu Ilk Defa Acti2", game.Log.ToString());
        }
    }
}
