/*
 * Runs the main menu. On start it either restores the saved coins, rating flag, graphics, sound,
 * sensitivity and language settings, or writes first-launch defaults and sets the Basladi flag.
 * Coins and the rating flag live in ObscuredPrefs. Settings live in PlayerPrefs as strings such as
 * "ON"/"OFF" and "High"/"Medium"/"Low", plus two floats. The Geri and Ileri handlers step a
 * setting backward or forward, save it at once, apply it to QualitySettings or AudioListener, and
 * relabel it. TurkceYap and IngilizceYap relabel the toggles from the current string fields, so
 * those fields must hold their values before either is called.
 */
using UnityEngine;
using System;
//social
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {
	//------------Public------------/
	//Sesler
	public AudioClip purchaseSound;
	public AudioClip errorSound;
	//Objeler
	public GameObject EventSystem;
	[Header("Objeler")]
	public GameObject AnaEkran;
	public GameObject Market;
	public GameObject Shop;
	public GameObject Skills;
	public GameObject Rate;
	public GameObject Settings;
	public GameObject Arkaplan;
	public GameObject BuyPremium;
	public GameObject Purchase;
	public GameObject Blok;

	//Sayı Objeleri
	private static Action<bool> yd;
	[Header("Sayılar")]
	public ObscuredInt Coins = 0;
	/// <summary>
	/// Stays 0 until RateUs runs; while it is 0, returning launches open the Rate panel.
	/// </summary>
	ObscuredInt Rated = 0;
	ObscuredInt LimitedTime = 0;
	public UnityEngine.UI.Text CoinText;
	public UnityEngine.UI.Text CoinText2;
	[Header("Ayarlar")]
	public UnityEngine.UI.Text QualityText;
	public UnityEngine.UI.Text ShadowsText;
	public UnityEngine.UI.Text AnisotropicText;
	public UnityEngine.UI.Text FPSText;
	public UnityEngine.UI.Text SESText;
	public UnityEngine.UI.Text SensitivityText;
	public UnityEngine.UI.Text AIMSensitivityText;
	public UnityEngine.UI.Text LanguageText;

	/// <summary>
	/// Holds the English value "High", "Medium" or "Low", which drives QualitySettings and the
	/// label choice. The label itself may be Turkish, so compare against this field rather than the
	/// label text.
	/// </summary>
	public string Quality = "High";
	public string Shadows = "ON";
	public string Anisotropic = "ON";
	/// <summary>
	/// Stored and labelled in this class; toggling it makes no rendering change here.
	/// </summary>
	public string FPS = "OFF";
	public string SES = "ON";
	public float Sensitivity = 1f;
	public float AIMSensitivity = 1;
	public string Language = "ENGLISH";
	/// <summary>
	/// Set to 1 once the first launch has written its defaults.
	/// </summary>
	public int Basladi;

	[Header("Dil")]
	public UnityEngine.UI.Text ItemShopText;
	public UnityEngine.UI.Text PurchaseText;
	public UnityEngine.UI.Text BlokText;
	public UnityEngine.UI.Text CancelText2;
	public UnityEngine.UI.Text CancelText3;
	public UnityEngine.UI.Text PreTextBuy;
	public UnityEngine.UI.Text PreTextClose;
	public UnityEngine.UI.Text PremiumText;
	public UnityEngine.UI.Text PlayText;
	public UnityEngine.UI.Text SkillsText;
	public UnityEngine.UI.Text BuyText;
	public UnityEngine.UI.Text CancelText;
	public UnityEngine.UI.Text SettingsText;
	public UnityEngine.UI.Text ExitText;
	public UnityEngine.UI.Text OtherGameText;
	public UnityEngine.UI.Text RateText;
	public UnityEngine.UI.Text RateText3;
	public UnityEngine.UI.Text RateYESText;
	public UnityEngine.UI.Text AQualityText;
	public UnityEngine.UI.Text AShadowsText;
	public UnityEngine.UI.Text AAnisotropicText;
	public UnityEngine.UI.Text AFPSText;
	public UnityEngine.UI.Text ASESText;
	public UnityEngine.UI.Text ASensitivityText;
	public UnityEngine.UI.Text AAIMSensitivityText;
	public UnityEngine.UI.Text ALanguageText;
	public UnityEngine.UI.Text AReturnText;
	public UnityEngine.UI.Text XBuyCoinsText;
	public UnityEngine.UI.Text XRestoreText;
	public UnityEngine.UI.Text FreeText;
	public UnityEngine.UI.Text VideoCoins;
	public UnityEngine.UI.Text Coins1;
	public UnityEngine.UI.Text Coins2;
	public UnityEngine.UI.Text Coins3;
	public UnityEngine.UI.Text Coins4;
	public UnityEngine.UI.Text Coins5;
	public UnityEngine.UI.Text Coins6;

	public void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		// Restores normal game speed on entering the menu, whatever scale an earlier scene left.
		Time.timeScale = 1;
		Destroy(GameObject.Find("GUI"));
		EventSystem.SetActive(true);
	    if (ObscuredPrefs.HasKey("premium")){
			Debug.Log("Premium Mevcut");
		}
        // Any saved value other than 1, including the 0 returned for a missing key, takes the
        // first-launch branch.
        Basladi = PlayerPrefs.GetInt("Basladi"); //Daha onceden giris yapilmis mi kontrol et
		if (PlayerPrefs.GetInt("Basladi") == 1) { //Daha onceden giris yapilmissa guncelle
			Debug.Log("Daha Once Basladi");
			Rated = ObscuredPrefs.GetInt("Rated");
			LimitedTime = ObscuredPrefs.GetInt("LimitedTime");
			Coins = ObscuredPrefs.GetInt("Coins");
			//
			Quality = PlayerPrefs.GetString("Quality");
			// The label first shows the stored English word; TurkceYap below relabels it when
			// Turkish is saved.
			QualityText.text = "" + PlayerPrefs.GetString("Quality");
			// High uses level 0, Medium 1 and Low 2. Any other stored string leaves the current
			// level unchanged.
			if (Quality == "High") {
				QualitySettings.SetQualityLevel(0);
			} else if (Quality == "Medium") {
				QualitySettings.SetQualityLevel(1);
			} else if (Quality == "Low") {
				QualitySettings.SetQualityLevel(2);
			}
			//
			Shadows = PlayerPrefs.GetString("Shadows");
			ShadowsText.text = "" + PlayerPrefs.GetString("Shadows");
			// Any value but "OFF" turns hard shadows on.
			if (Shadows == "OFF") {
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.HardOnly;
			}
			//
			Anisotropic = PlayerPrefs.GetString("Anisotropic");
			AnisotropicText.text = "" + PlayerPrefs.GetString("Anisotropic");
			if (Anisotropic == "OFF") {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
			//
			FPS = PlayerPrefs.GetString("FPS");
			FPSText.text = "" + PlayerPrefs.GetString("FPS");
			//
			Sensitivity = PlayerPrefs.GetFloat("Sensitivity");
			SensitivityText.text = "" + PlayerPrefs.GetFloat("Sensitivity");
			// The raw float text is replaced at once by a two-decimal rounding, e.g. 0.50000006
			// shows as 0.5.
			SensitivityText.text = "" + Mathf.Round(Sensitivity * 100f) / 100f;
			//
			AIMSensitivity = PlayerPrefs.GetFloat("AIMSensitivity");
			AIMSensitivityText.text = "" + PlayerPrefs.GetFloat("AIMSensitivity");
			AIMSensitivityText.text = "" + Mathf.Round(AIMSensitivity * 100f) / 100f;
			//
			SES = PlayerPrefs.GetString("SES");
			// Values other than "ON" and "OFF" leave the listener volume as it is.
			if (SES == "OFF") {
				AudioListener.volume = 0;
			} else if (SES == "ON") {
				AudioListener.volume = 1;
			}
			//
			Language = PlayerPrefs.GetString("Language");
			// Any saved language other than "TURKISH" gets English labels, and "ENGLISH" is saved
			// back.
			if (Language == "TURKISH") {
				TurkceYap();
			} else {
				IngilizceYap();
			}
			// A returning player who has not pressed rate sees the Rate panel on every launch
			// until RateUs sets the flag.
			if(Rated == 0){
				Rate.SetActive(true);
			}
		} else { //Daha Onceden Giris Yapilmamissa
			Debug.Log("Oyunu Ilk Defa Acti2");
			//Sayilari Yarat
			Coins = 0;
			Rated = 0;
			LimitedTime = 0;
			//Ayarlari Yarat
			Quality = "High";
			Shadows = "OFF";
			Anisotropic = "ON";
			FPS = "OFF";
			SES = "ON";
			Sensitivity = 1;
			AIMSensitivity = 0.5f;
			//
			Basladi = 1;
			//Dil Sistemi
			if (Application.systemLanguage == SystemLanguage.Turkish) {//Cihaz Turkce ise Uygulamayi da Turkce yap
				Debug.Log("Cihaz Turkce");
				TurkceYap();
			} else { //Cihaz Turkce Degil ise Uygulamayi Ingilizce Yap
				Language = "ENGLISH";
				PlayerPrefs.SetString("Language", "ENGLISH");
			}
			// Only the stored values are written here. QualitySettings and AudioListener are set
			// from them on the next launch's restore branch, or when a setting button is pressed.
			PlayerPrefs.SetString("Quality", "High");
			PlayerPrefs.SetString("Shadows", "OFF");
			PlayerPrefs.SetString("Anisotropic", "ON");
			PlayerPrefs.SetString("FPS", "OFF");
			PlayerPrefs.SetString("SES", "ON");
			PlayerPrefs.SetFloat("Sensitivity", 1);
			PlayerPrefs.SetFloat("AIMSensitivity", 0.5f);
			PlayerPrefs.SetInt("Basladi", Basladi);
			//Verileri Kaydet
			ObscuredPrefs.Save();
			PlayerPrefs.Save();
		}
	}

	// Update is called once per frame
	void Update () {
		// Refreshed every frame, so a coin change made anywhere shows without an explicit call.
		CoinText.text = "" + Mathf.Round((int)Coins);
		CoinText2.text = "" + Mathf.Round((int)Coins);
	}

	/// <summary>
	/// When the user is not signed in, authentication is requested and the achievements UI is
	/// opened from its callback, whatever the success flag.
	/// </summary>
	public void Achievements(){
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI();
		}
		else {
			Social.localUser.Authenticate((bool success) => {
				Social.ShowAchievementsUI();
			});
		}
	}

	public void PremiumAc(){

		// The presence of the "premium" key, whatever its value, counts as owned premium and opens
		// Blok instead of the offer. Either panel is scaled to 0.65 before being shown.
		if (ObscuredPrefs.HasKey("premium")){
			Blok.transform.localScale = new Vector3(0.65f,0.65f,0.65f);
			Blok.SetActive(true);
		} else {
			BuyPremium.transform.localScale = new Vector3(0.65f,0.65f,0.65f);
			BuyPremium.SetActive(true);
		}

	}

	public void PurchaseAc(){
		Debug.Log("Purchased");
		// Reloads the stored balance before the purchase panel opens.
		Coins = ObscuredPrefs.GetInt("Coins");
		Purchase.transform.localScale = new Vector3(0.65f,0.65f,0.65f);
		Purchase.SetActive(true);
	}

	public void OtherGames(){
		Application.OpenURL("market://details?id=com.dorvonia.zombie.survival");
	}

	public void RateUs(){
		Application.OpenURL("market://details?id=com.dorvonia.justsurvive");
		// The store page opens on every call, but the flag flips and is saved only the first time,
		// with the current coins saved alongside it.
		if(Rated == 0){
			Rated = 1;
			ObscuredPrefs.SetInt("Coins", Coins);
			ObscuredPrefs.SetInt("Rated", Rated);
			ObscuredPrefs.Save();
			PlayerPrefs.Save();
		}
	}

//Quality
	public void GeriAyarlarQuality(){
		if(Quality == "High"){
			if(Language == "TURKISH"){
				QualityText.text = "Orta";
			} else {
				QualityText.text = "Medium";
			}
			Quality = "Medium";
			PlayerPrefs.SetString("Quality", "Medium");
			PlayerPrefs.Save();
			QualitySettings.SetQualityLevel(1);
			if(Shadows == "OFF"){
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.HardOnly;
			}
			if(Anisotropic == "OFF"){
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		} else if(Quality == "Medium") {
			if(Language == "TURKISH"){
				QualityText.text = "Düşük";
			} else {
				QualityText.text = "Low";
			}
			Quality = "Low";
			PlayerPrefs.SetString("Quality", "Low");
			PlayerPrefs.Save();
			QualitySettings.SetQualityLevel(2);
			if(Shadows == "OFF"){
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.HardOnly;
			}
			if(Anisotropic == "OFF"){
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		}
	}

	/// <summary>
	/// Mirror of GeriAyarlarQuality, stepping Low to Medium to High and stopping at High.
	/// </summary>
	public void IleriAyarlarQuality(){
		if(Quality == "Low"){
			if(Language == "TURKISH"){
				QualityText.text = "Orta";
			} else {
				QualityText.text = "Medium";
			}
			Quality = "Medium";
			PlayerPrefs.SetString("Quality", "Medium");
			PlayerPrefs.Save();
			QualitySettings.SetQualityLevel(1);
			if(Shadows == "OFF"){
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.HardOnly;
			}
			if(Anisotropic == "OFF"){
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		} else if(Quality == "Medium") {
			if(Language == "TURKISH"){
				QualityText.text = "Yüksek";
			} else {
				QualityText.text = "High";
			}
			Quality = "High";
			PlayerPrefs.SetString("Quality", "High");
			PlayerPrefs.Save();
			QualitySettings.SetQualityLevel(0);
			if(Shadows == "OFF"){
				QualitySettings.shadows = ShadowQuality.Disable;
			} else {
				QualitySettings.shadows = ShadowQuality.HardOnly;
			}
			if(Anisotropic == "OFF"){
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		}
	}

//Shadows
	public void GeriAyarlarShadows(){
		// Each shadow and anisotropic handler acts only from the opposite value, so repeated
		// presses in one direction change nothing after the first.
		if(Shadows == "ON"){
			if(Language == "TURKISH"){
				ShadowsText.text = "KAPALI";
			} else {
				ShadowsText.text = "OFF";
			}
			Shadows = "OFF";
			PlayerPrefs.SetString("Shadows", "OFF");
			PlayerPrefs.Save();
			QualitySettings.shadows = ShadowQuality.Disable;
		}
	}
	public void IleriAyarlarShadows(){
		if(Shadows == "OFF"){
			if(Language == "TURKISH"){
				ShadowsText.text = "AÇIK";
			} else {
				ShadowsText.text = "ON";
			}
			Shadows = "ON";
			PlayerPrefs.SetString("Shadows", "ON");
			PlayerPrefs.Save();
			QualitySettings.shadows = ShadowQuality.HardOnly;
		}
	}
//Anisotropic
	public void GeriAyarlarAnisotropic(){
		if(Anisotropic == "ON"){
			if(Language == "TURKISH"){
				AnisotropicText.text = "KAPALI";
			} else {
				AnisotropicText.text = "OFF";
			}
			Anisotropic = "OFF";
			PlayerPrefs.SetString("Anisotropic", "OFF");
			PlayerPrefs.Save();
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
	}
	public void IleriAyarlarAnisotropic(){
		if(Anisotropic == "OFF"){
			if(Language == "TURKISH"){
				AnisotropicText.text = "AÇIK";
			} else {
				AnisotropicText.text = "ON";
			}
			Anisotropic = "ON";
			PlayerPrefs.SetString("Anisotropic", "ON");
			PlayerPrefs.Save();
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		}
	}

//FPS
	public void IleriAyarlarFPS(){
		// Unlike the stepped settings, FPS flips on every call. Its label turns green when on and
		// red when off.
		if(FPS == "OFF"){
			if(Language == "TURKISH"){
				FPSText.text = "AÇIK";
				FPSText.color = new Color32(114, 255, 0, 255);
			} else {
				FPSText.text = "ON";
				FPSText.color = new Color32(114, 255, 0, 255);
			}
			FPS = "ON";
			PlayerPrefs.SetString("FPS", "ON");
			PlayerPrefs.Save();
		} else if (FPS == "ON"){
			if(Language == "TURKISH"){
				FPSText.text = "KAPALI";
				FPSText.color = new Color32(255, 0, 0, 255);
			} else {
				FPSText.text = "OFF";
				FPSText.color = new Color32(255, 0, 0, 255);
			}
			FPS = "OFF";
			PlayerPrefs.SetString("FPS", "OFF");
			PlayerPrefs.Save();
		}
	}

//SES
	public void IleriAyarlarSES(){
		// Sound toggles the same way and also mutes or restores the AudioListener at once.
		if(SES == "OFF"){
			if(Language == "TURKISH"){
				SESText.text = "AÇIK";
				SESText.color = new Color32(114, 255, 0, 255);
			} else {
				SESText.text = "ON";
				SESText.color = new Color32(114, 255, 0, 255);
			}
			SES = "ON";
			PlayerPrefs.SetString("SES", "ON");
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		} else if (SES == "ON"){
			if(Language == "TURKISH"){
				SESText.text = "KAPALI";
				SESText.color = new Color32(255, 0, 0, 255);
			} else {
				SESText.text = "OFF";
				SESText.color = new Color32(255, 0, 0, 255);
			}
			SES = "OFF";
			PlayerPrefs.SetString("SES", "OFF");
			PlayerPrefs.Save();
			AudioListener.volume = 0;
		}
	}
//Sensitivity
	public void GeriAyarlarSensitivity(){
		// Steps by 0.1, down only while above 0.15 (so drift such as 0.10000001 stops there, not at
		// 0) and up only while below 10. Float steps drift,
		// so the label is rounded to two decimals, e.g. 1.0999999 shows as 1.1.
		if (Sensitivity > 0.15f) {
			SensitivityText.text = "" + (Sensitivity -= 0.1f);
			SensitivityText.text = "" + Mathf.Round(Sensitivity * 100f) / 100f;
			PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
			PlayerPrefs.Save();      
		}
	}
	public void IleriAyarlarSensitivity(){
		// The ceiling check happens before the step, so from 9.95 one press gives 10.05 and the
		// limit can be passed by less than one step.
		if (Sensitivity < 10.0f) {
			SensitivityText.text = "" + (Sensitivity += 0.1f);
			SensitivityText.text = "" + Mathf.Round(Sensitivity * 100f) / 100f;
			PlayerPrefs.SetFloat("Sensitivity", Sensitivity);
			PlayerPrefs.Save();
		}
	}
//AIMSensitivity
	public void GeriAyarlarAIMSensitivity(){
		// Uses the same floor, ceiling and step as Sensitivity. From the 0.5 default, four presses
		// reach about 0.1 and the next press is refused.
		if (AIMSensitivity > 0.15f) {
			AIMSensitivityText.text = "" + (AIMSensitivity -= 0.1f);
			AIMSensitivityText.text = "" + Mathf.Round(AIMSensitivity * 100f) / 100f;
			PlayerPrefs.SetFloat("AIMSensitivity", AIMSensitivity);
			PlayerPrefs.Save();      
		}
	}
	public void IleriAyarlarAIMSensitivity(){
		if (AIMSensitivity < 10.0f) {
			AIMSensitivityText.text = "" + (AIMSensitivity += 0.1f);
			AIMSensitivityText.text = "" + Mathf.Round(AIMSensitivity * 100f) / 100f;
			PlayerPrefs.SetFloat("AIMSensitivity", AIMSensitivity);
			PlayerPrefs.Save();
		}
	}
//DİL
	public void GeriAyarlarDil(){
		if(Language == "ENGLISH"){
			TurkceYap();
		}
		return;
	}
	public void IleriAyarlarDil(){
		if(Language == "TURKISH"){
			IngilizceYap();
		}
		
	}
	/// <summary>
	/// Sets Language first, then picks each label from the English field values; a field holding
	/// any other value leaves its label untouched. The sensitivity labels are numeric and are not
	/// relabelled.
	/// </summary>
	public void TurkceYap(){
		Language = "TURKISH";
		PlayerPrefs.SetString("Language", "TURKISH");
		if(Quality == "Low"){
			QualityText.text = "DÜŞÜK";
		}else if(Quality == "Medium"){
			QualityText.text = "ORTA";
		}else if(Quality == "High"){
			QualityText.text = "YÜKSEK";
		}
		if(Shadows == "OFF"){
			ShadowsText.text = "KAPALI";
		}else if (Shadows == "ON"){
			ShadowsText.text = "AÇIK";
		}
		if(Anisotropic == "OFF"){
			AnisotropicText.text = "KAPALI";
		}else if(Anisotropic == "ON"){
			AnisotropicText.text = "AÇIK";
		}
		if(FPS == "OFF"){
			FPSText.text = "KAPALI";
			FPSText.color = new Color32(255, 0, 0, 255);
		} else if(FPS == "ON"){
			FPSText.text = "AÇIK";
			FPSText.color = new Color32(114, 255, 0, 255);
		}
		if(SES == "OFF"){
			SESText.text = "KAPALI";
			SESText.color = new Color32(255, 0, 0, 255);
		} else if(SES == "ON"){
			SESText.text = "AÇIK";
			SESText.color = new Color32(114, 255, 0, 255);
		}
		// Saves the language key set above; the setting values themselves are not rewritten.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// English counterpart of TurkceYap: it writes the field values themselves as labels, with the
	/// same on/off colours.
	/// </summary>
	public void IngilizceYap(){
		Language = "ENGLISH";
		PlayerPrefs.SetString("Language", "ENGLISH");
		if(Quality == "Low"){
			QualityText.text = "Low";
		}else if(Quality == "Medium"){
			QualityText.text = "Medium";
		}else if(Quality == "High"){
			QualityText.text = "High";
		}
		if(Shadows == "OFF"){
			ShadowsText.text = "OFF";
		}else if (Shadows == "ON"){
			ShadowsText.text = "ON";
		}
		if(Anisotropic == "OFF"){
			AnisotropicText.text = "OFF";
		}else if(Anisotropic == "ON"){
			AnisotropicText.text = "ON";
		}
		if(FPS == "OFF"){
			FPSText.text = "OFF";
			FPSText.color = new Color32(255, 0, 0, 255);
		} else if(FPS == "ON"){
			FPSText.text = "ON";
			FPSText.color = new Color32(114, 255, 0, 255);
		}
		if(SES == "OFF"){
			SESText.text = "OFF";
			SESText.color = new Color32(255, 0, 0, 255);
		} else if(SES == "ON"){
			SESText.text = "ON";
			SESText.color = new Color32(114, 255, 0, 255);
		}
		PlayerPrefs.Save();
	}
}
