/*
 * Runs the intro screen. It fades a canvas group in and later out, preloads the MenuWork scene
 * without activating it, picks the language from the system language, and asks the server for a
 * version string. After waitingTime, LoadScene waits for that check and then opens one of four
 * panels: internet error, database error, login or update prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GooglePlayGames.BasicApi;

using System.Collections;
using System.Collections.Generic;

public class Startup : MonoBehaviour
{

    public bl_SaveInfo SaveInfo;
    AsyncOperation asyncOperation;

    public string Language = "ENGLISH";

    public float waitingTime;
    public bool enableSkip;
    public GameObject LoginManager;
	public GameObject VersionGuncel;
	public GameObject InternetError;
	public GameObject DatabaseError;
	public GameObject LoadingScreen;
    private AsyncOperation async;
	public string version;
	bool versionChecked;

    public CanvasGroup target;

    float _t;

	public Text BeforePlaying;
	public Text BeforePlaying2;

    public float speed = 1;

    /// <summary>
    /// Loads MenuWork in the background but holds activation, so the scene waits at 90% progress
    /// until MapDegis releases it.
    /// </summary>
    IEnumerator LoadScene2()
    {
        yield return null;

        asyncOperation = SceneManager.LoadSceneAsync("MenuWork");

        asyncOperation.allowSceneActivation = false;

        Debug.Log("Pro :" + asyncOperation.progress);


    }

    /// <summary>
    /// Needs LoadScene2 to have passed its first yield, because asyncOperation is assigned only
    /// after that.
    /// </summary>
    public void MapDegis()
    {

        asyncOperation.allowSceneActivation = true;
    }



    /// <summary>
    /// Runs before Start, so the language is stored and any Turkish texts are set before the
    /// coroutines begin.
    /// </summary>
    void Awake()
    {

        if(Application.systemLanguage == SystemLanguage.Turkish) // eğer sistem dili türkçe ise
        {
            Language = "TURKISH"; // turkçe değerini alsın
            PlayerPrefs.SetString("Language", "TURKISH");   // playerprefse de aksın
            TurkceYap(); // ve türkçe yapsın
        }
        else
        {
            Language = "ENGLISH";
            PlayerPrefs.SetString("Language", "ENGLISH");
        }
    }


    void Start()
    {

        // Both fades start together. FadeIn adds deltaTime to alpha each frame and reaches 1 after
        // about a second, and FadeOut waits six seconds before lowering it over about a second.
        StartCoroutine(FadeIn());
        StartCoroutine(FadeOut());



        // If PlayerInfo is absent, SaveInfo keeps its inspector value, and PlayAsGuest writes to
        // that.
        if(GameObject.Find("PlayerInfo") != null)
        {

         SaveInfo = GameObject.Find("PlayerInfo").GetComponent<bl_SaveInfo>();

        }
        StartCoroutine(LoadScene2());
		StartCoroutine(GetVersion());
        // LoadScene reads version once waitingTime has elapsed and GetVersion has finished.
        Invoke("LoadScene", waitingTime);


    }

    public void TurkceYap()
    {
        BeforePlaying.text = "Oynamadan Önce"; // başlık
        BeforePlaying2.text = "<color=#FF0013>Sunucular</color> en fazla anlık <color=#FF0013>500 oyuncuya</color> kadar destekliyo.\n\nEğer <color=#FF0013>sunucuya bağlanamazsan</color>\n lütfen tekrar dene veya biraz <color=#FF0013>bekle</color>.\n\n<color=#FF0013>Sunucuya</color> yatırımlarım devam ediyor\n ve oyuncu sayısına göre <color=#FF0013>güncellencektir.</color>"; // yazını türkçeleştir
    }

    IEnumerator FadeIn() // baslangıdan ekrana gelme
    {
        while (target.alpha < 1)
        {
            target.alpha += Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator FadeOut() //ekrandan kaybolma
    {
        yield return new WaitForSeconds(6);
        while (target.alpha > 0)
        {
            target.alpha -= Time.deltaTime;
            yield return null;

        }
    }


    void LoadScene()
    {
		// On a slow network the check is still running: look again in a second.
		if (!versionChecked) {
			Invoke("LoadScene", 1);
			return;
		}
		// The two sentinel strings come from GetVersion's failure branch. Any other text that
		// differs from Application.version, including an unexpected reply, opens the update
		// prompt.
		if(version == "HATA1"){
			InternetError.SetActive(true);
		}else if(version == "HATA2"){
			DatabaseError.SetActive(true);
		}else if (version == Application.version){
			Debug.Log("VERSIYONLAR AYNI - " + version + " " + Application.version);
			LoginManager.SetActive(true);
		} else {
			Debug.Log("YENİ GÜNCELLEME VAR! " + version);
			VersionGuncel.SetActive(true);
		}

    }

	
	/// <summary>
	/// The guest number runs from 1000 to 9998, since the int overload of Random.Range excludes its
	/// upper bound.
	/// </summary>
	public void PlayAsGuest(){
        SaveInfo.m_UserName = "Guest" + Random.Range(1000,9999);
		LoadingScreen.SetActive(true);
		bl_LoginManager.LoadLevel(bl_LoginDataBase.Instance.OnLoginLoadLevel);
	}

	public void TryAgain(){
		Application.LoadLevel("Intro");
	}

	public void CloseGame(){
		Application.Quit();
	}
	
	public void UpdateGame(){
		Application.OpenURL("market://details?id=com.example.online.shooter");
	}
	
	public void NotNow(){
		VersionGuncel.SetActive(false);
		LoginManager.SetActive(true);
	}
	
	/// <summary>
	/// A failed request is split into two cases by a second request to a public site. If that also
	/// fails, version becomes HATA1, otherwise HATA2. On success, version holds the raw response
	/// text. versionChecked is set last, so LoadScene never reads a partial result.
	/// </summary>
	IEnumerator GetVersion(){
		Debug.Log("Versiyon Çekiliyor...");
		WWW www = new WWW(bl_LoginDataBase.Instance.GetUrl(bl_LoginDataBase.URLType.GetVersion));
		if(www == null){
			yield return null;
		}
		yield return www;
		version = www.text;
		Debug.Log (string.Empty + version);
		if(!string.IsNullOrEmpty(www.error)){
			//İnternet yoksa
			WWW www2 = new WWW("http://google.com");
			yield return www2;
			if(www2.error != null){
				version = ("HATA1");
				Debug.Log("INTERNET HATASI " + www.error);
			} else {
				version = ("HATA2");
				Debug.Log("DATABASE HATASI " + www.error);
			}
		} else if (version == Application.version){
			Debug.Log("VERSIYONLAR AYNI - " + version + " " + Application.version);
		} else {
			Debug.Log("YENİ GÜNCELLEME VAR! " + version);
		}
		versionChecked = true;
	}
}
