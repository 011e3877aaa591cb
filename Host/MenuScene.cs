/*
 * Builds the menu scene. It creates a camera, a Menu object carrying OyunMenu and DailyReward, a
 * preview character with outfit parts and class guns, and one object per menu panel. Only Home
 * starts active; the other panels and the reward chest start inactive. Labels are bound to the
 * menu's text fields by name, and their starting texts are written right after binding. Fill runs
 * last on both components. Outfit is public because the player prefab builder reuses it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameHost.Kit;

namespace GameHost
{
    // Scene 1 "MenuWork": the main menu with its panels, the outfit preview and the daily chest.
    public static class MenuScene
    {
        /// <summary>
        /// ClassPreview builds one gun per entry in this order, so CustomClass.Guns[i] is always
        /// the object named ClassGuns[i].
        /// </summary>
        public static readonly string[] ClassGuns = { "MedGun", "RecGun", "EngGun", "HeavGun", "AssauGun" };

        public static void Build()
        {
            // The camera starts at the same position as CamPosDefault, (0, 1.5, -4). CamPosCustom
            // sits closer, at (0.3, 1.3, -2.5).
            GameObject camera = Obj("Main Camera", null, 0, 1.5f, -4);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            GameObject root = Obj("Menu");
            OyunMenu menu = root.AddComponent<OyunMenu>();
            DailyReward reward = root.AddComponent<DailyReward>();

            menu.Cam = camera.transform;
            menu.CamPosDefault = Obj("CamPosDefault", root, 0, 1.5f, -4).transform;
            menu.CamPosCustom = Obj("CamPosCustom", root, 0.3f, 1.3f, -2.5f).transform;

            GameObject preview = Obj("PreviewCharacter");
            preview.AddComponent<Animator>();
            menu.CustomCharacter = Outfit(preview);
            menu.Class_Script = ClassPreview(preview);

            menu.RotateChar = Obj("RotateChar", root);
            menu.RotateChar2 = Inactive("RotateChar2", root);
            GameObject clothTools = Inactive("ClothTools", root);
            // Both lists hold the same single inactive ClothTools object.
            menu.ClothsEnable = new List<GameObject> { clothTools };
            menu.ClothsDisable = new List<GameObject> { clothTools };
            // There are five ascending values: 250, 750, 2500, 7500 and 20000.
            menu.Levellar = new List<int> { 250, 750, 2500, 7500, 20000 };
            // Home is the only panel built active; every other panel here starts inactive.
            menu.Home = Obj("Home", root);
            menu.Settings = Inactive("Settings", root);
            menu.Skills = Inactive("Skills", root);
            menu.Info = Inactive("Info", root);
            menu.Stats = Inactive("Stats", root);
            menu.Shop = Inactive("Shop", root);
            menu.Cloth = Inactive("Cloth", root);
            menu.RewardMenu = Inactive("RewardMenu", root);
            Texts(menu, menu.Home, "RankTXT", "XPTXT", "PlayText", "SkillsText", "ClothText", "ShopText", "StatsText");
            // Texts creates these labels empty, so their captions are written only after binding.
            menu.PlayText.text = "PLAY";
            menu.SkillsText.text = "SKILLS";
            menu.ClothText.text = "CLOTHES";
            menu.ShopText.text = "SHOP";
            menu.StatsText.text = "STATS";
            Texts(menu, menu.Settings, "QualityText", "ShadowsText", "AnisotropicText", "FPSText", "CameraText", "VolumeText", "SensitivityText", "AIMSensitivityText", "LanguageText");
            Texts(menu, menu.Skills, "CoinText3", "Level1", "Level2", "Level3", "Level4", "Level5", "SkillCoins1", "SkillCoins2", "SkillCoins3", "SkillCoins4", "SkillCoins5");
            // What the labels hold in the scene before the menu writes them (English, first launch).
            string[] settings = { "High", "DISABLED", "ENABLED", "DISABLED", "First", "%100", "1", "0.5", "English" };
            // The loop walks settings by its length (9) and indexes this array with the same i, so
            // both arrays must keep the same length and order. For example, index 5 writes "%100"
            // to VolumeText.
            Text[] settingTexts = { menu.QualityText, menu.ShadowsText, menu.AnisotropicText, menu.FPSText, menu.CameraText, menu.VolumeText, menu.SensitivityText, menu.AIMSensitivityText, menu.LanguageText };
            for (int i = 0; i < settings.Length; i++) settingTexts[i].text = settings[i];
            // Every skill starts with level text "0/5" and a price text of "250 COINS".
            foreach (Text level in new[] { menu.Level1, menu.Level2, menu.Level3, menu.Level4, menu.Level5 }) level.text = "0/5";
            foreach (Text price in new[] { menu.SkillCoins1, menu.SkillCoins2, menu.SkillCoins3, menu.SkillCoins4, menu.SkillCoins5 }) price.text = "250 COINS";
            Texts(menu, menu.Info, "SkillNameText", "SkillOldDescText", "SkillNewDescText", "BuyCoinText", "LevelInfo");
            Texts(menu, menu.Stats, "wonTXT", "lostTXT", "playedTXT", "killsTXT", "deathsTXT");
            Texts(menu, menu.Shop, "CoinText2");
            Texts(menu, menu.Cloth, "DanceText");
            Texts(reward, menu.RewardMenu, "TimeText");
            // The chest starts inactive inside the reward panel and carries its own caption label.
            reward.Chest = Inactive("Chest", menu.RewardMenu);
            Label("ChestText", reward.Chest, "OPEN THE DAILY CHEST");
            // Each entry shows its English text when built and stores both the Turkish and English
            // strings on its Dil component.
            menu.Diller = new[]
            {
                Translated("SettingsTitle", menu.Settings, "AYARLAR", "SETTINGS"),
                Translated("SkillsTitle", menu.Skills, "YETENEKLER", "SKILLS"),
                Translated("RewardTitle", menu.RewardMenu, "GÜNLÜK ÖDÜL", "DAILY REWARD"),
            };
            // Filling last keeps every hand-set field and creates defaults only for fields that
            // are still empty.
            Fill(menu);
            Fill(reward);
        }

        // The outfit parts a character shows; CustomCharacter turns on the selected ones.
        public static CustomCharacter Outfit(GameObject body)
        {
            CustomCharacter character = body.AddComponent<CustomCharacter>();
            // Faces, tops, bottoms and attachments get 9, 6, 6 and 7 inactive parts. Gloves,
            // bandana and sunglasses are single inactive objects.
            character.Faces = Parts("Face", 9, body);
            character.Tops = Parts("Top", 6, body);
            character.Bottoms = Parts("Bottom", 6, body);
            character.Attachments = Parts("Attachment", 7, body);
            character.Gloves = Inactive("Gloves", body);
            character.Bandana = Inactive("Bandana", body);
            character.SunGlass = Inactive("SunGlass", body);
            return character;
        }

        static GameObject[] Parts(string name, int count, GameObject parent)
        {
            GameObject[] parts = new GameObject[count];
            // Names count from 1 while indices count from 0. For example, Parts("Face", 9) gives
            // Face1 to Face9 at indices 0 to 8.
            for (int i = 0; i < count; i++) parts[i] = Inactive(name + (i + 1), parent);
            return parts;
        }

        static CustomClass ClassPreview(GameObject character)
        {
            // This is the same local offset, (0.3, 1.1, 0.3), that the player prefab uses for
            // HandPos.
            GameObject hand = Obj("ClassGuns", character, 0.3f, 1.1f, 0.3f);
            CustomClass classPreview = hand.AddComponent<CustomClass>();
            classPreview.Guns = new GameObject[ClassGuns.Length];
            for (int i = 0; i < ClassGuns.Length; i++)
            {
                GameObject gun = Obj(ClassGuns[i], hand);
                // Each gun carries three inactive skins, for example MedGunSkin1 to MedGunSkin3.
                gun.AddComponent<CustomWeapon>().Skins = Parts(ClassGuns[i] + "Skin", 3, gun);
                classPreview.Guns[i] = gun;
            }
            return classPreview;
        }

        static Dil Translated(string name, GameObject parent, string turkish, string english)
        {
            // The label starts out showing the English string.
            Dil label = Label(name, parent, english).gameObject.AddComponent<Dil>();
            label.Turkce = turkish;
            label.English = english;
            return label;
        }
    }
}
