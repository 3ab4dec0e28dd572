/*
 * Drives a message box with up to three labelled buttons (GO, NO, OK) and a close button. A
 * SetText method fills the text, shows only the buttons given a non-empty label and stores
 * Go_Type, which picks what a release does. Each frame Update raycasts from the camera while the
 * pointer is down, stores the hit collider's name, and passes it to ChkButtonDown, ChkButton and
 * ChkButtonUp. These tint a button yellow while it is pressed, turn it back to white when the
 * pointer moves off or lifts, and run the action. Buttons are matched by their base name plus the
 * _name suffix.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Ani_MessageTip")]
public class Ani_MessageTip : MonoBehaviour {
	public TextMesh TM_Text;
	public TextMesh TM_Text_Left;
	public TextMesh TM_TextGO;
	public TextMesh TM_TextNO;
	public TextMesh TM_TextOK;
	public GameObject obj_GO;
	public GameObject obj_NO;
	public GameObject obj_OK;
	public GameObject obj_Close;
	public Font font;
	public string Go_Type ="";
	private bool obj_GO_sw;
	private bool obj_OK_sw;
	private bool obj_NO_sw;
	private string _name = "";
	private GameObject Tip;
	private Ani_MessageTip Js_Tip;
	private string hitGameObjectName = "";

	// Use this for initialization
	void Start () {
		// Language mode 0 gives the main, GO and NO labels the assigned font and its material; the
		// OK and left-aligned labels keep theirs.
		if (GameData.LanguageMode == 0){
			TM_Text.font	   = font;
			TM_Text.GetComponent<Renderer>().sharedMaterial = font.material;
			TM_TextGO.font	   = font;
			TM_TextGO.GetComponent<Renderer>().sharedMaterial = font.material;
			TM_TextNO.font	   = font;
			TM_TextNO.GetComponent<Renderer>().sharedMaterial = font.material;
		}
	}

	public void SetTM_TextColor(Color cc) {
		TM_Text.color = cc;
	}

	/// <summary>
	/// An empty button label hides that button and a given one shows it, as in SetText.
	/// </summary>
	public void SetText_Left(string ShowTxt, string Btn_NO, string Btn_GO, string go_Type, string Btn_OK){
		// Empties the centred text so only the left-aligned label shows; SetText and SetTextEx do
		// the reverse.
		TM_Text.text = "";
		TM_Text_Left.text = ShowTxt;
		TM_TextGO.text = "";
		TM_TextNO.text = "";
		TM_TextOK.text = "";
		if (Btn_GO!="") {TM_TextGO.text = Btn_GO; obj_GO.SetActive(true);}
		else            obj_GO.SetActive(false);
		if (Btn_NO!="") {TM_TextNO.text = Btn_NO; obj_NO.SetActive(true);}
		else            obj_NO.SetActive(false);
		if (Btn_OK!="") {TM_TextOK.text = Btn_OK; obj_OK.SetActive(true);}
		else            obj_OK.SetActive(false);
		Go_Type = go_Type;
	}

	/// <summary>
	/// Names the buttons from their base names plus the suffix, so hit tests can tell apart several
	/// boxes open at once.
	/// </summary>
	public void SetTextEx(string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type, string _nn){
		TM_Text.text = ShowTxt;
		TM_Text_Left.text = "";
		_name = _nn;
		// The close button is renamed even though it has no label, so ChkButtonUp can match it by
		// the same suffix.
		obj_Close.name = "AllMessageCloseBTN" + _nn;
		if (Btn_GO!="") {
			TM_TextGO.text = Btn_GO;
			obj_GO.name = "AllMessage_GO" + _nn;
			obj_GO.SetActive(true);
		}else           obj_GO.SetActive(false);
		if (Btn_NO!="") {
			TM_TextNO.text = Btn_NO;
			obj_NO.name = "AllMessage_NO" + _nn;
			obj_NO.SetActive(true);
		}else           obj_NO.SetActive(false);
		if (Btn_OK!="") {
			TM_TextOK.text = Btn_OK;
			obj_OK.name = "AllMessage_OK" + _nn;
			obj_OK.SetActive(true);
		}else           obj_OK.SetActive(false);
		Go_Type = go_Type;
	}

	/// <summary>
	/// Neither renames the buttons nor changes _name, so hit tests keep the names and suffix that
	/// were last set.
	/// </summary>
	public void SetText(string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type){
		TM_Text.text = ShowTxt;
		TM_Text_Left.text = "";
		if (Btn_GO!="") {
			TM_TextGO.text = Btn_GO;
			obj_GO.SetActive(true);
		}else           obj_GO.SetActive(false);
		if (Btn_NO!="") {
			TM_TextNO.text = Btn_NO;
			obj_NO.SetActive(true);
		}else           obj_NO.SetActive(false);
		if (Btn_OK!="") {
			TM_TextOK.text = Btn_OK;
			obj_OK.SetActive(true);
		}else           obj_OK.SetActive(false);
		Go_Type = go_Type;
	}

	public void CloseBox(){
		gameObject.SetActive(false);
	}

	public void OnApplicationPause(bool pauseStatus) {
	}

	/// <summary>
	/// Uses a Camera on this object when there is one, otherwise Camera.main.
	/// </summary>
	public Camera FindCamera(){
		if (GetComponent<Camera>())
			return GetComponent<Camera>();
		else
			return Camera.main;
	}

	/// <summary>
	/// The pressed flag records which button's yellow tint ChkButton or ChkButtonUp must later
	/// undo.
	/// </summary>
	public void ChkButtonDown(){
		if (hitGameObjectName == "AllMessage_OK"+_name)   {obj_OK.GetComponent<Renderer>().material.color = Color.yellow; obj_OK_sw = true;}
		if (hitGameObjectName == "AllMessage_NO"+_name)   {obj_NO.GetComponent<Renderer>().material.color = Color.yellow; obj_NO_sw = true;}
		if (hitGameObjectName == "AllMessage_GO"+_name)   {obj_GO.GetComponent<Renderer>().material.color = Color.yellow; obj_GO_sw = true;}
	}

	/// <summary>
	/// Runs while the pointer is held: a pressed button whose name no longer matches the hit, as
	/// after dragging onto another collider, goes back to white.
	/// </summary>
	public void ChkButton(){
		if (obj_OK_sw && (hitGameObjectName != "AllMessage_OK"+_name) ){obj_OK.GetComponent<Renderer>().material.color = Color.white;obj_OK_sw = false;}
		if (obj_NO_sw && (hitGameObjectName != "AllMessage_NO"+_name) ){obj_NO.GetComponent<Renderer>().material.color = Color.white;obj_NO_sw = false;}
		if (obj_GO_sw && (hitGameObjectName != "AllMessage_GO"+_name) ){obj_GO.GetComponent<Renderer>().material.color = Color.white;obj_GO_sw = false;}
	}

	public void ChkButtonUp(){
		// OK acts by Go_Type: ShowAD changes the play flow and closes, Nothing only closes,
		// CloseApp quits; any other value leaves the box open.
		if (hitGameObjectName == "AllMessage_OK"+_name) 		 {obj_OK.GetComponent<Renderer>().material.color = Color.white;obj_OK_sw = false;
			switch(Go_Type){
			case "ShowAD": 		  S8Fruit_Play.ChangePlayFlow("PA_Ads_cnt01"); 			 CloseBox();            break;
			case "Nothing": 	  CloseBox();           break;
			case "CloseApp": 	 Application.Quit();    break;
			}
		}
		if (hitGameObjectName == "AllMessageCloseBTN"+_name)   CloseBox();
		if (hitGameObjectName == "AllMessage_NO"+_name) 		 {obj_NO.GetComponent<Renderer>().material.color = Color.white;obj_NO_sw = false;
			CloseBox();
		}
		// With AdsPoint, GO first tries an AdMob video flagged as loaded, then a ready Unity Ads
		// video. If neither is available it sets Ads_Flow to ShowAds_OK, which Fun_GameMenu.Update
		// rewards with 5000 credits. The box closes whatever the Go_Type.
		if (hitGameObjectName == "AllMessage_GO"+_name) 		 {obj_GO.GetComponent<Renderer>().material.color = Color.white;obj_GO_sw = false;
			switch(Go_Type){
			case "AdsPoint":
				if(AdmobInfo.IsVideoLoaded == "Yes")             	AdmobInfo.IsVideoLoaded = "Show";
				else if (Ads.MyUnityADS.IsReady()) Ads.MyUnityADS.ShowRewardedAd();
				else{
					UnityAdsInfo.Ads_Flow = "ShowAds_OK"; 
				}
				break;
			default:
				break;
			}
			CloseBox();
		}
	}

	void Update () {
		// The flag is not cleared here, so the box closes on every frame it stays set; the rest of
		// this frame still runs.
		if (GameData.NeedCloseTipBox) CloseBox();

		Camera mainCamera = FindCamera();
		RaycastHit hit = new RaycastHit();
		if(Input.GetMouseButton(0)){
			// A ray that misses within 1000 units leaves hitGameObjectName at its last value and
			// skips the check.
			if (Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit, 1000)){
				hitGameObjectName = hit.collider.gameObject.name;
				ChkButton();
			}
		}
		if (Input.GetMouseButtonUp(0)){
			if (Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit, 1000)){
				hitGameObjectName = hit.collider.gameObject.name;
				ChkButtonUp();
			}
		}
		
		if (Input.GetMouseButtonDown(0)){
			if (Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit, 1000)){
				hitGameObjectName = hit.collider.gameObject.name;
				ChkButtonDown();
			}
		}

	}
}
