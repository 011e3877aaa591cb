/*
 * Keeps one MasterManager alive across scenes, holding the session's username, score, mouse
 * settings and outfit choices. It finds the bl_SaveInfo on the object named "PlayerInfo" on its
 * own. Save copies the choices from whichever menu is open into that bl_SaveInfo and PlayerPrefs.
 * PostInfo sends progress to bl_LoginDataBase, and the Load methods switch scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the player's session across scenes: saves the menu's choices, posts progress to the login
/// service and opens the game scenes.
/// </summary>
public class MasterManager : MonoBehaviour
{
    public string Username;
    public int XP, Rank, Kills, Deaths;
    public float MouseSensitivity = 1f;
    public float MouseSmoothness;
    public bool SavedGlovesOn;
    public int SavedTauntID;
    public bool Banned, started, InGame, LoggedIn;
    public bl_SaveInfo SaveInfo;

    public string ShootingRangeScene = "ShootingRange";
    public string BotScene = "BotMap";

    /// <summary>
    /// If any other active MasterManager already exists, this copy is deactivated and destroyed.
    /// Destroy only takes effect at the end of the frame, so SetActive(false) stops it from running
    /// until then.
    /// </summary>
    void Awake()
    {
        foreach (MasterManager other in FindObjectsOfType<MasterManager>())
        {
            if (other != this)
            {
                gameObject.SetActive(false);
                Destroy(gameObject);
                return;
            }
        }
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        FindSaveInfo();
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so this is tried again every frame until a
    /// "PlayerInfo" turns up. Once found, the reference is kept.
    /// </summary>
    void FindSaveInfo()
    {
        if (SaveInfo == null && GameObject.Find("PlayerInfo") != null)
        {
            SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();
        }
    }

    /// <summary>
    /// Needs SaveInfo to be found, or it throws before anything is written. With a MenuFunctions
    /// present, its controls are copied into SaveInfo and this object first. Otherwise only the
    /// bandana, sunglasses and skin are read from an OyunMenu, if there is one.
    /// </summary>
    public void Save()
    {
        FindSaveInfo();

        // The menu's controls hold the newest choices when a MenuFunctions is in the scene.
        MenuFunctions menu = FindObjectOfType<MenuFunctions>();
        if (menu != null)
        {
            SaveInfo.m_SavedFace = menu.Face.value;
            SaveInfo.m_SavedTop = menu.Top.value;
            SaveInfo.m_SavedTopColor = menu.TopMat.value;
            SaveInfo.m_SavedBottom = menu.Bottom.value;
            SaveInfo.m_SavedBottomColor = menu.BottomMat.value;
            SaveInfo.m_SavedAttachment = menu.Extra.value;
            SaveInfo.m_SavedClass = menu.Class.value;
            SaveInfo.m_SavedTauntID = menu.tauntID.value;
            SavedGlovesOn = menu.Gloves.isOn;
            SavedTauntID = menu.tauntID.value;
            MouseSensitivity = menu.Sensitivity.value;
            MouseSmoothness = menu.Smoothness.value;

            PlayerPrefs.SetInt("Selected Bandana", menu.Bandana.isOn ? 1 : 0);
            PlayerPrefs.SetInt("Selected SunGlass", menu.SunGlass.isOn ? 1 : 0);
            PlayerPrefs.SetInt("Selected Skin", menu.skin.value);
            PlayerPrefs.SetString("Player Username", menu.UsernameTXT.text);
        }
        else
        {
            // In the main menu OyunMenu holds the same bandana, sunglasses and skin controls.
            OyunMenu oyunMenu = FindObjectOfType<OyunMenu>();
            if (oyunMenu != null)
            {
                PlayerPrefs.SetInt("Selected Bandana", oyunMenu.Bandana.isOn ? 1 : 0);
                PlayerPrefs.SetInt("Selected SunGlass", oyunMenu.SunGlass.isOn ? 1 : 0);
                PlayerPrefs.SetInt("Selected Skin", oyunMenu.skin.value);
            }
            PlayerPrefs.SetString("Player Username", Username);
        }

        // In the branch without MenuFunctions, these are the values SaveInfo already holds.
        // bl_SaveInfo.Awake loads them from these same keys, so they round-trip unchanged.
        PlayerPrefs.SetInt("Selected Face", SaveInfo.m_SavedFace);
        PlayerPrefs.SetInt("Selected Top", SaveInfo.m_SavedTop);
        PlayerPrefs.SetInt("Selected TopColor", SaveInfo.m_SavedTopColor);
        PlayerPrefs.SetInt("Selected Bottom", SaveInfo.m_SavedBottom);
        PlayerPrefs.SetInt("Selected BottomColor", SaveInfo.m_SavedBottomColor);
        PlayerPrefs.SetInt("Selected Extra", SaveInfo.m_SavedAttachment);
        PlayerPrefs.SetInt("Selected Class", SaveInfo.m_SavedClass);
        PlayerPrefs.SetInt("Selected Gloves", SavedGlovesOn ? 1 : 0);
        PlayerPrefs.SetInt("Taunt", SavedTauntID);
        // CamReposition.Savele writes these same two keys.
        PlayerPrefs.SetFloat("Sensitive", MouseSensitivity);
        PlayerPrefs.SetFloat("Smoothnesh", MouseSmoothness);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Kills and Deaths are written into SaveInfo first, so the numbers posted are this session's
    /// counts. The record is keyed by SaveInfo.m_UserName, not by Username.
    /// </summary>
    public void PostInfo()
    {
        FindSaveInfo();
        SaveInfo.m_Kills = Kills;
        SaveInfo.m_Deaths = Deaths;

        Dictionary<string, string> values = new Dictionary<string, string>();
        values["Coins"] = SaveInfo.Coins.ToString();
        values["AttackLevel"] = SaveInfo.m_AttackLevel.ToString();
        values["ArmorLevel"] = SaveInfo.m_ArmorLevel.ToString();
        values["AmmoLevel"] = SaveInfo.m_AmmoLevel.ToString();
        values["SkillLevel"] = SaveInfo.m_SkillLevel.ToString();
        values["SecretLevel"] = SaveInfo.m_SecretLevel.ToString();
        values["MatchesWon"] = SaveInfo.m_MatchesWon.ToString();
        values["MatchesLost"] = SaveInfo.m_MatchesLost.ToString();
        values["Kills"] = SaveInfo.m_Kills.ToString();
        values["Deaths"] = SaveInfo.m_Deaths.ToString();
        values["XP"] = XP.ToString();
        values["Rank"] = Rank.ToString();
        bl_LoginDataBase.Instance.SetUserData(SaveInfo.m_UserName, values);
    }

    public void LoadGameScene(string map)
    {
        // Only this loader sets started; the shooting-range and bot loaders leave it as it was.
        started = true;
        SceneManager.LoadScene(map);
    }

    public void LoadSRScene()
    {
        SceneManager.LoadScene(ShootingRangeScene);
    }

    public void LoadBOTScene()
    {
        SceneManager.LoadScene(BotScene);
    }
}
