/*
 * Runs the lobby menu. It shows the version, settles the language mode, opens the privacy prompt
 * until that has been accepted, and handles the menu buttons. Update watches two reward flags, one
 * from Unity Ads and one from AdMob. Either flag grants 5000 credits, saves them and shows the tip
 * box. The language buttons only stage a choice, which BTN_Set_Ok applies.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Scripts/Fun_GameMenu")]
public class Fun_GameMenu : MonoBehaviour {
	public TextMesh TM_Ver;
	public GameObject Tip;
	public Ani_MessageTip Js_Tip;
	public GameObject Set_UI;
	public Button MyBTN_TW;
	public Button MyBTN_EN;
	public Sprite[] BtnImage;
	public Button M_En;
	public Button M_Tw;
	private  int L_Mode;
	private bool IsHitMode;
	// Use this for initialization
	void Start () {
		TM_Ver.text = GameData.GameVer;

		// Until a language is set, the device language sets LanguageMode on entry; Chinese or
		// Traditional Chinese gives 0, anything else 1. Later entries keep the choice.
		if (!GameData.IsHaveSet) GameData.LanguageMode = 1;
		if (!GameData.IsHaveSet && (Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese)) GameData.LanguageMode = 0;
		GameData.IsHaveSet = true;
		// Only English needs the switch; in mode 0 both game buttons keep their scene state.
		if (GameData.LanguageMode == 1){
			M_En.gameObject.SetActive(true);
			M_Tw.gameObject.SetActive(false);
		}
		// Until a _PrivacyOK key exists for this bundle id, the banner is hidden and the privacy
		// UI is loaded on each entry.
		if (!PlayerPrefs.HasKey(Application.bundleIdentifier + "_PrivacyOK")) {
			AdmobInfo.BannerCmd = "Hide";
			Instantiate(Resources.Load("PrivacyUI/PrivacyUI01")); 
		}
	}

	// Update is called once per frame
	void Update () {
		// The flag is cleared first so each flag grants the reward once; credits are saved under
		// MyS8_Credit, the key GSMain reads at start.
		if (UnityAdsInfo.Ads_Flow == "ShowAds_OK"){
			UnityAdsInfo.Ads_Flow = "";

			GameData.MyCredit +=5000;
			PlayerPrefs.SetInt("MyS8_Credit",GameData.MyCredit);
			PlayerPrefs.Save();

			Tip.SetActive(true);
			Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip");
			// Example: 12000 credits become 17000 and the Chinese text shows 17000, while the
			// English text shows only the +5000.
			if (GameData.LanguageMode == 0) Js_Tip.SetText("獲得 5000 點\n\n$：" +  GameData.MyCredit , "", "", "OK", "Nothing");
			else Js_Tip.SetText("Get Free Chips !\n\n+ 5000 Points" , "", "", "OK", "Nothing");
		}
		//--------Admob--------
		if (AdmobInfo.IsVideoShowed == "Show_Ok"){
			AdmobInfo.IsVideoShowed = "";
			
			GameData.MyCredit +=5000;
			PlayerPrefs.SetInt("MyS8_Credit",GameData.MyCredit);
			PlayerPrefs.Save();
			
			Tip.SetActive(true);
			Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip");
			if (GameData.LanguageMode == 0) Js_Tip.SetText("獲得 5000 點\n\n$：" +  GameData.MyCredit , "", "", "OK", "Nothing");
			else Js_Tip.SetText("Get Free Chips !\n\n+ 5000 Points" , "", "", "OK", "Nothing");		
		}
	}

	/// <summary>
	/// The TW button takes BtnImage 1 when chosen and 0 otherwise; the EN button takes 3 when
	/// chosen and 2 otherwise.
	/// </summary>
	public void BTN_Set_TW(){
		MyBTN_TW.image.sprite = BtnImage[1];
		MyBTN_EN.image.sprite = BtnImage[2];
		L_Mode = 0;
		IsHitMode = true;
	}

	public void BTN_Set_EN(){
		MyBTN_TW.image.sprite = BtnImage[0];
		MyBTN_EN.image.sprite = BtnImage[3];
		L_Mode = 1;
		IsHitMode = true;
	}

	public void BTN_Set_Ok(){
		// OK does nothing until one language button has been picked; then it shows that language's game button.
		if (!IsHitMode) return;
		GameData.LanguageMode = L_Mode;
		if (L_Mode == 1){
			M_En.gameObject.SetActive(true);
			M_Tw.gameObject.SetActive(false);
		}else{
			M_En.gameObject.SetActive(false);
			M_Tw.gameObject.SetActive(true);
		}
		Set_UI.SetActive(false);
	}
	/// <summary>
	/// Loads the Chinese or English play prefab by LanguageMode, then destroys this menu and its
	/// material instance.
	/// </summary>
	public void BTN_S8Game(){
		if (GameData.LanguageMode == 0) Instantiate(Resources.Load("Prefabs/S8Fruit_Play")); 
		else Instantiate(Resources.Load("Prefabs/S8Fruit_Play_En")); 
		Destroy(GetComponent<Renderer>().material); 
		Destroy(this.gameObject);
	}
	public void BTN_GetPoint(){
		Tip.SetActive(true);
		Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip");
		// Offers the reward only when Unity Ads is ready or an AdMob video is flagged as loaded;
		// the offer's GO button carries Go_Type AdsPoint, which Ani_MessageTip.ChkButtonUp
		// handles.
		if (!Ads.MyUnityADS.IsReady() && AdmobInfo.IsVideoLoaded != "Yes") {
			if (GameData.LanguageMode == 0) Js_Tip.SetText("目前已無影片任務，\n請稍後再試" , "", "", "確認", "Nothing");
			else Js_Tip.SetText("Sorry！No Ad Video. \n\nPlease try again later!" , "", "", "OK", "Nothing");
		}else{
			if (GameData.LanguageMode == 0) Js_Tip.SetText("5000 點\n\n免費贈送點數！\n\n完成影片任務馬上送點數！", "取消", "領取", "", "AdsPoint");
			else Js_Tip.SetText("Tips！Look Ad Video. \nGet Free Chips？", "No", "Yes", "", "AdsPoint");
		}
	}
	public void BTN_S8Online() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.MaLi");
	}
	public void BTN_GoCoin5() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Galritec.Coin5");
	}
	public void BTN_Exit() {
		Application.Quit();
	}
}
