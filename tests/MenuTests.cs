/*
 * Drives the menu scene's OyunMenu and DailyReward through a TestGame using named clicks, toggles
 * and key presses in game.Do, then checks panels, preview parts, labels, PlayerPrefs,
 * ObscuredPrefs, QualitySettings, AudioListener, the save object and the login database. Most
 * tests begin with ToMenu, which runs a launch into the menu scene. Relaunch tests call
 * game.Start() and ToMenu again, relying on stored prefs surviving so the second launch takes the
 * returning path. The skill and chest tests also set coin counts on bl_SaveInfo directly, then
 * read back both the save object and the user data stored under its username.
 */
using System;
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene 1 "MenuWork" through OyunMenu and DailyReward: launches, panels, outfit, settings, skills,
// the daily chest, rating, stats, achievements and opening a match.
public class MenuTests
{
    static OyunMenu Menu(TestGame game) { return game.Find<OyunMenu>(); }

    /// <summary>
    /// Single throws unless exactly one part is active, so each use also checks that one part alone
    /// is worn.
    /// </summary>
    static GameObject ActivePart(GameObject[] parts) { return parts.Single(p => p.activeSelf); }

    [Fact]
    public void FirstLaunchWritesTheDefaultSettingsAndOffersTheChestWithoutTheRatePrompt()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            game.Frames(1);
            OyunMenu menu = Menu(game);

            Assert.Contains("Oyunu Ilk Defa Acti2", game.Log.ToString());
            Assert.Equal(1, PlayerPrefs.GetInt("Basladi"));
            Assert.Equal("High", PlayerPrefs.GetString("Quality"));
            Assert.Equal("OFF", PlayerPrefs.GetString("Shadows"));
            // Volume is stored as a percentage, while AudioListener.volume gets the 0 to 1 value:
            // 100 becomes 1.
            Assert.Equal(100f, PlayerPrefs.GetFloat("Volume"));
            Assert.Equal(1f, AudioListener.volume);
            Assert.False(menu.Rate.activeSelf);
            Assert.True(game.Find<DailyReward>().Chest.activeSelf);
            Assert.Equal("Top1", ActivePart(menu.CustomCharacter.Tops).name);
        }
    }

    // On an English first launch OyunMenu keeps the labels' scene texts, so the scene must hold them.
    [Fact]
    public void FirstLaunchShowsEverySettingAndSkillPrice()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            Text[] labels = { menu.QualityText, menu.ShadowsText, menu.AnisotropicText, menu.FPSText, menu.CameraText, menu.VolumeText,
                menu.SensitivityText, menu.AIMSensitivityText, menu.LanguageText, menu.Level1, menu.SkillCoins1, menu.SkillCoins5 };
            // An empty text on any of these labels means the scene left that label blank.
            Assert.DoesNotContain(labels, t => t.text == "");
        }
    }

    [Fact]
    public void ReturningLaunchRestoresSettingsAndOutfitAndAsksForARating()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // Each click changes one setting or outfit choice, and MasterManager.Save is clicked
            // before the restart so the outfit is stored.
            game.Do("click OyunMenu.GeriAyarlarQuality", "click OyunMenu.AyarlarShadows", "click OyunMenu.GeriAyarlarSes",
                "click OyunMenu.IleriAyarlarSensitivity", "click OyunMenu.TopEkle 2", "set Bandana on", "set SunGlass on", "set skin 2",
                "click MasterManager.Save");

            game.Start();
            game.ToMenu();
            game.Frames(1);
            OyunMenu menu = Menu(game);

            Assert.Contains("Daha Once Basladi", game.Log.ToString());
            Assert.Equal("Medium", menu.QualityText.text);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            // OyunMenu labels shadows ENABLED while the older Menu shows ON for the same state.
            Assert.Equal("ENABLED", menu.ShadowsText.text);
            Assert.Equal(ShadowQuality.All, QualitySettings.shadows);
            // One backward volume step from 100 gives 90, shown as %90 and applied as 0.9.
            Assert.Equal("%90", menu.VolumeText.text);
            Assert.Equal(0.9f, AudioListener.volume, 4);
            Assert.Equal("1.1", menu.SensitivityText.text);
            Assert.Equal(1.1f, game.Find<MasterManager>().MouseSensitivity, 4);
            Assert.Equal("Top3", ActivePart(menu.CustomCharacter.Tops).name);
            Assert.True(menu.Bandana.isOn && menu.SunGlass.isOn && menu.CustomCharacter.Bandana.activeSelf);
            Assert.Equal(2, menu.skin.value);
            Assert.True(menu.Rate.activeSelf);
        }
    }

    [Fact]
    public void RateUsOpensTheStoreAndEndsThePrompt()
    {
        using (var game = new TestGame())
        {
            // The first launch shows no prompt, so a second launch is needed before RateUs can be
            // tested.
            game.ToMenu();
            game.Start();
            game.ToMenu();
            Assert.True(Menu(game).Rate.activeSelf);

            game.Do("click OyunMenu.RateUs");
            Assert.False(Menu(game).Rate.activeSelf);
            Assert.Contains("Application.OpenURL market://details?id=", game.Log.ToString());

            game.Start();
            game.ToMenu();
            Assert.False(Menu(game).Rate.activeSelf);
        }
    }

    [Fact]
    public void DailyChestGives250CoinsOnceADay()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // Only the first ChestAc click pays, so coins end at 250 and not 500.
            game.Do("click OyunMenu.RewardC", "click DailyReward.ChestAc", "click DailyReward.ChestAc");
            game.Frames(1);

            DailyReward reward = game.Find<DailyReward>();
            Assert.Equal(250, game.Find<bl_SaveInfo>().Coins);
            Assert.Equal("250", Menu(game).CoinText.text);
            Assert.False(reward.Chest.activeSelf);
            // Just after a claim the countdown shows about a day remaining, starting at 23:59.
            Assert.StartsWith("23:59:", reward.TimeText.text);
            // The login database stores the coin count as the string "250" under the user's name.
            Assert.Equal("250", bl_LoginDataBase.Instance.GetUserData(game.Find<bl_SaveInfo>().m_UserName)["Coins"]);
        }
    }

    [Fact]
    public void DailyChestComesBackADayAfterItWasOpened()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            game.Do("click DailyReward.ChestAc");
            Assert.False(game.Find<DailyReward>().Chest.activeSelf);

            // A day passes: the stored time of the claim moves back by a day.
            DateTime claimed = DateTime.Parse(ObscuredPrefs.GetString("_timer"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            ObscuredPrefs.SetString("_timer", claimed.AddDays(-1).ToString("o", CultureInfo.InvariantCulture));
            // One frame lets DailyReward see that a day has passed: the chest returns and the
            // countdown text is cleared.
            game.Frames(1);
            Assert.True(game.Find<DailyReward>().Chest.activeSelf);
            Assert.Equal("", game.Find<DailyReward>().TimeText.text);
        }
    }

    [Fact]
    public void EachMenuButtonOpensItsPanelAloneAndASecondClickGoesHome()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            var buttons = new (string method, GameObject panel)[]
            {
                ("PlayMenu", menu.Play), ("GameModeMenu", menu.GameMode), ("GameModeMenu2", menu.GameMode2),
                ("GameModeMenu3", menu.GameMode3), ("ClothMenu", menu.Cloth), ("ShopMenu", menu.Shop),
                ("StatsMenu", menu.Stats), ("SettingsMenu", menu.Settings), ("RewardC", menu.RewardMenu),
                ("QuitMenu", menu.Quit), ("SkillsMenu", menu.Skills), ("InfoMenu", menu.Info),
            };
            // Home is added to the list so the checks can see that it closes while another panel
            // is open and reopens after a second click.
            GameObject[] panels = buttons.Select(b => b.panel).Concat(new[] { menu.Home }).ToArray();
            foreach (var b in buttons)
            {
                game.Do("click OyunMenu." + b.method);
                // Panels are compared by name, so the test relies on each panel having a distinct
                // name.
                Assert.Equal(new[] { b.panel.name }, panels.Where(p => p.activeSelf).Select(p => p.name).ToArray());
                game.Do("click OyunMenu." + b.method);
                Assert.Equal(new[] { "Home" }, panels.Where(p => p.activeSelf).Select(p => p.name).ToArray());
            }
        }
    }

    [Fact]
    public void OutfitClassAndDanceChoicesShowOnThePreview()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // Part arguments are zero-based and part names one-based: TopEkle 2 shows Top3 and
            // ExtraEkle 6 shows Attachment7.
            game.Do("click OyunMenu.ClothMenu", "click OyunMenu.TopEkle 2", "click OyunMenu.BotEkle 3", "click OyunMenu.FaceEkle 4",
                "click OyunMenu.ExtraEkle 6", "click OyunMenu.ClassDegis 2", "click OyunMenu.DanceDegis 9");
            game.Frames(30);
            OyunMenu menu = Menu(game);
            CustomCharacter preview = menu.CustomCharacter;

            Assert.Equal("Top3", ActivePart(preview.Tops).name);
            Assert.Equal("Bottom4", ActivePart(preview.Bottoms).name);
            Assert.Equal("Face5", ActivePart(preview.Faces).name);
            Assert.Equal("Attachment7", ActivePart(preview.Attachments).name);
            Assert.True(preview.Gloves.activeSelf);
            Assert.Equal("EngGun", ActivePart(menu.Class_Script.Guns).name);
            Assert.True(menu.EngineerSprite.activeSelf);
            Assert.False(menu.MedicSprite.activeSelf);
            // DanceDegis 9 sets the Animator's TauntID to 9 while the label shows Dance 4.
            Assert.Equal("Dance\n 4", menu.DanceText.text);
            Assert.Equal(9f, preview.GetComponent<Animator>().GetFloat("TauntID"));
            Assert.True(menu.RotateChar2.activeSelf);
            Assert.True(Vector3.Distance(menu.Cam.position, menu.CamPosCustom.position) < 0.1f);

            // Choosing the attachment already worn takes it off.
            game.Do("click OyunMenu.ExtraEkle 6");
            game.Frames(1);
            Assert.DoesNotContain(preview.Attachments, a => a.activeSelf);
            Assert.False(preview.Gloves.activeSelf);
        }
    }

    [Fact]
    public void SettingsSteppersChangeTheTextSaveAndApply()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // Each setting gets one step: Quality down, Shadows, Anisotropic, FPS and Camera
            // toggled, volume down, sensitivity down and aim sensitivity up.
            game.Do("click OyunMenu.SettingsMenu", "click OyunMenu.GeriAyarlarQuality", "click OyunMenu.AyarlarShadows",
                "click OyunMenu.AnisotropicDegis", "click OyunMenu.AyarlarFPS", "click OyunMenu.CameraDegis",
                "click OyunMenu.GeriAyarlarSes", "click OyunMenu.GeriAyarlarSensitivity", "click OyunMenu.IleriAyarlarAIMSensitivity");
            OyunMenu menu = Menu(game);

            Assert.Equal("Medium", menu.QualityText.text);
            Assert.Equal("ENABLED", menu.ShadowsText.text);
            Assert.Equal("DISABLED", menu.AnisotropicText.text);
            Assert.Equal("ENABLED", menu.FPSText.text);
            Assert.Equal("THIRD", menu.CameraText.text);
            Assert.Equal("%90", menu.VolumeText.text);
            // Sensitivity starts at 1.0 and aim sensitivity at 0.5, so one step of 0.1 each gives
            // 0.9 and 0.6.
            Assert.Equal("0.9", menu.SensitivityText.text);
            Assert.Equal("0.6", menu.AIMSensitivityText.text);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal(ShadowQuality.All, QualitySettings.shadows);
            Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
            // Four-digit precision allows the float error from the 0.1 steps.
            Assert.Equal(0.9f, AudioListener.volume, 4);
            Assert.Equal(0.9f, game.Find<MasterManager>().MouseSensitivity, 4);
            // Labels read ENABLED or DISABLED, while PlayerPrefs stores ON or OFF.
            Assert.Equal(new[] { "Medium", "ON", "OFF", "ON", "OFF" },
                new[] { "Quality", "Shadows", "Anisotropic", "FPS", "Camera" }.Select(k => PlayerPrefs.GetString(k)).ToArray());
            Assert.Equal(0.6f, PlayerPrefs.GetFloat("AIMSensitivity"), 4);
        }
    }

    [Fact]
    public void QualityStopsAtHighAndLowAndAnisotropicIsForcedOnlyAtHigh()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            // At High a forward step changes nothing, and level 0 stands for High.
            game.Do("click OyunMenu.IleriAyarlarQuality");
            Assert.Equal("High", menu.Quality);
            Assert.Equal(0, QualitySettings.GetQualityLevel());

            // High to Medium to Low, then Low stays Low; Low gives plain anisotropic Enable.
            game.Do("click OyunMenu.GeriAyarlarQuality", "click OyunMenu.GeriAyarlarQuality", "click OyunMenu.GeriAyarlarQuality");
            Assert.Equal("Low", menu.QualityText.text);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.Equal(AnisotropicFiltering.Enable, QualitySettings.anisotropicFiltering);

            // Low to Medium to High, then High stays High; only High forces anisotropic filtering
            // on.
            game.Do("click OyunMenu.IleriAyarlarQuality", "click OyunMenu.IleriAyarlarQuality", "click OyunMenu.IleriAyarlarQuality");
            Assert.Equal("High", menu.QualityText.text);
            Assert.Equal("High", PlayerPrefs.GetString("Quality"));
            Assert.Equal(AnisotropicFiltering.ForceEnable, QualitySettings.anisotropicFiltering);
        }
    }

    [Fact]
    public void VolumeWrapsAroundAtZeroAndAHundred()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            // A forward step from 100 wraps to 0 and mutes the listener; a backward step from 0
            // wraps back to 100.
            game.Do("click OyunMenu.IleriAyarlarSes");
            Assert.Equal("%0", menu.VolumeText.text);
            Assert.Equal(0f, AudioListener.volume);

            game.Do("click OyunMenu.GeriAyarlarSes");
            Assert.Equal("%100", menu.VolumeText.text);
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal(100f, PlayerPrefs.GetFloat("Volume"));
        }
    }

    [Fact]
    public void SensitivitiesStayBetweenATenthAndTen()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            // 120 steps of 0.1 are more than the 9 needed to go from 1.0 down to 0.1, and more
            // than the 99 needed to go from 0.1 up to 10.
            for (int i = 0; i < 120; i++) game.Do("click OyunMenu.GeriAyarlarSensitivity", "click OyunMenu.GeriAyarlarAIMSensitivity");
            Assert.Equal("0.1", menu.SensitivityText.text);
            Assert.Equal("0.1", menu.AIMSensitivityText.text);
            Assert.True(game.Find<MasterManager>().MouseSensitivity > 0.05f);

            for (int i = 0; i < 120; i++) game.Do("click OyunMenu.IleriAyarlarSensitivity", "click OyunMenu.IleriAyarlarAIMSensitivity");
            Assert.Equal("10", menu.SensitivityText.text);
            Assert.Equal("10", menu.AIMSensitivityText.text);
            // The range allows for error from adding 0.1 many times.
            Assert.InRange(PlayerPrefs.GetFloat("Sensitivity"), 9.95f, 10.05f);
        }
    }

    // Also the "Dil" labels: each shows the text of the language in PlayerPrefs.
    [Fact]
    public void LanguageSwitchesTheMenuAndItsDilLabels()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            // Diller[0] is one of the Dil labels; its text must follow the language setting.
            Text title = menu.Diller[0].GetComponent<Text>();

            // AyarlarDil toggles between the two languages, so two clicks return to English.
            game.Do("click OyunMenu.AyarlarDil");
            Assert.Equal("Türkçe", menu.LanguageText.text);
            Assert.Equal("TURKISH", PlayerPrefs.GetString("Language"));
            Assert.Equal(" Oyna", menu.PlayText.text);
            Assert.Equal("KAPALI", menu.ShadowsText.text);
            Assert.Equal("250 ALTIN", menu.SkillCoins1.text);
            Assert.Equal("AYARLAR", title.text);

            game.Do("click OyunMenu.AyarlarDil");
            Assert.Equal("English", menu.LanguageText.text);
            Assert.Equal("250 COINS", menu.SkillCoins1.text);
            Assert.Equal("SETTINGS", title.text);
        }
    }

    [Fact]
    public void BuyingASkillSpendsItsPriceAndRecordsTheLevel()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // The chest's 250 coins are exactly the price of the first Ammo level, so the purchase
            // leaves 0 coins.
            game.Do("click DailyReward.ChestAc", "click OyunMenu.SkillsMenu", "click OyunMenu.BuySkillAmmo");
            OyunMenu menu = Menu(game);
            Assert.Equal("250", menu.BuyCoinText.text);
            Assert.Equal("0/5", menu.LevelInfo.text);

            game.Do("click OyunMenu.SkillBuy");
            game.Frames(1);
            bl_SaveInfo save = game.Find<bl_SaveInfo>();
            Assert.Equal(0, save.Coins);
            Assert.Equal(1, save.m_AmmoLevel);
            Assert.Equal("1/5", menu.LevelInfo.text);
            Assert.Equal("1/5", menu.Level3.text);
            // After level 1 the next Ammo price is 750, shown on both the buy button and the
            // skill's price label.
            Assert.Equal("750", menu.BuyCoinText.text);
            Assert.Equal("750 COINS", menu.SkillCoins3.text);
            Assert.Equal("0", menu.CoinText.text);
            Assert.Contains("Satın Alındı", game.Log.ToString());
            // The new level also goes into the login database under the username, stored as the
            // string "1".
            Assert.Equal("1", bl_LoginDataBase.Instance.GetUserData(save.m_UserName)["AmmoLevel"]);
        }
    }

    [Fact]
    public void SkillBuyWithTooFewCoinsChangesNothing()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // One coin short of the 250 first-level price, so the purchase must not happen.
            game.Find<bl_SaveInfo>().Coins = 249;
            game.Do("click OyunMenu.SkillsMenu", "click OyunMenu.BuySkillAttack", "click OyunMenu.SkillBuy");

            Assert.Equal(249, game.Find<bl_SaveInfo>().Coins);
            Assert.Equal(0, game.Find<bl_SaveInfo>().m_AttackLevel);
            Assert.Equal("0/5", Menu(game).LevelInfo.text);
            Assert.DoesNotContain("Satın Alındı", game.Log.ToString());
        }
    }

    // Each skill has its own branch: the price of each level is Levellar[level] and level 5 is the cap.
    [Fact]
    public void EverySkillCostsItsLevelsPriceAndStopsAtLevelFive()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            OyunMenu menu = Menu(game);
            bl_SaveInfo save = game.Find<bl_SaveInfo>();
            var skills = new (string buy, Func<int> level, Text coins)[]
            {
                ("BuySkillAttack", () => save.m_AttackLevel, menu.SkillCoins1),
                ("BuySkillArmor", () => save.m_ArmorLevel, menu.SkillCoins2),
                ("BuySkillAmmo", () => save.m_AmmoLevel, menu.SkillCoins3),
                ("BuySkillSkill", () => save.m_SkillLevel, menu.SkillCoins4),
                ("BuySkillCoin", () => save.m_SecretLevel, menu.SkillCoins5),
            };
            foreach (var skill in skills)
            {
                game.Do("click OyunMenu.SkillsMenu", "click OyunMenu." + skill.buy);
                // Coins are set to exactly each level's price and must fall to 0, so every
                // purchase spends exactly that price; one skill costs 31000 in total.
                foreach (int price in new[] { 250, 750, 2500, 7500, 20000 })
                {
                    save.Coins = price;
                    game.Do("click OyunMenu.SkillBuy");
                    Assert.Equal(0, save.Coins);
                }
                Assert.Equal(5, skill.level());
                Assert.Equal("MAX", menu.BuyCoinText.text);
                Assert.Equal("MAXED OUT", skill.coins.text);
                Assert.Equal("5/5", menu.LevelInfo.text);

                // A maxed skill must take no coins even when the player can afford it.
                save.Coins = 100000;
                game.Do("click OyunMenu.SkillBuy");
                Assert.Equal(100000, save.Coins);
                Assert.Equal(5, skill.level());

                // InfoMenu comes first because a second SkillsMenu click would toggle back to Home
                // instead of reopening the skills panel.
                game.Do("click OyunMenu.InfoMenu", "click OyunMenu.SkillsMenu", "click OyunMenu." + skill.buy);
                Assert.Equal("MAX", menu.BuyCoinText.text);
                Assert.Equal(">> MAXED OUT", menu.SkillNewDescText.text);
                // Leaving the Info panel open lets the next skill's SkillsMenu click open Skills
                // instead of toggling it shut.
                game.Do("click OyunMenu.InfoMenu");
            }
        }
    }

    [Fact]
    public void StatsShowMatchesKillsDeathsRankAndXP()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            bl_SaveInfo save = game.Find<bl_SaveInfo>();
            save.m_MatchesWon = 12;
            save.m_MatchesLost = 8;
            save.m_Kills = 40;
            save.m_Deaths = 30;
            game.Find<MasterManager>().Rank = 3;
            game.Find<MasterManager>().XP = 1500;
            game.Do("click OyunMenu.StatsMenu");
            game.Frames(1);
            OyunMenu menu = Menu(game);

            // Played is won plus lost: 12 + 8 gives 20.
            Assert.Equal(new[] { "12", "8", "20", "40", "30" },
                new[] { menu.wonTXT, menu.lostTXT, menu.playedTXT, menu.killsTXT, menu.deathsTXT }.Select(t => t.text).ToArray());
            Assert.Equal("Rank : 3", menu.RankTXT.text);
            Assert.Equal("1500XP", menu.XPTXT.text);
        }
    }

    [Fact]
    public void AchievementsOpenEvenWhenSignInFails()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // In the TestGame the sign-in does not succeed, yet the achievements UI must still be
            // shown.
            game.Do("click OyunMenu.Achievements");
            Assert.Contains("Social.ShowAchievementsUI", game.Log.ToString());
        }
    }

    [Fact]
    public void DMMapOpensTheMatch()
    {
        using (var game = new TestGame())
        {
            game.ToMenu();
            // DMMap takes the scene name as its argument; the match loads two frames later and
            // MasterManager marks it started.
            game.Do("click OyunMenu.DMMap DeathMatch");
            game.Frames(2);
            Assert.Equal("DeathMatch", EngineHost.ActiveSceneName);
            Assert.True(game.Find<MasterManager>().started);
        }
    }
}
