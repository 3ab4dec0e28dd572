/*
 * Blinks a loading text on a timer that restarts at each toggle, then loads the lobby menu prefab
 * into GameData.GameMenu and destroys itself.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Ani_Loading")]
public class Ani_Loading : MonoBehaviour {
	public TextMesh TM_Loading;
	public bool Isshow = true;
	public int showcnt;
	private float NowTimer; 	//現在時間
	// Use this for initialization
	void Start () {
		Screen.SetResolution(640,960, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DelayTime_Zero();
		showcnt = 0;
	}

	  //建立計時器「_time」秒 真 倒數完畢 or 假 未到
	public bool DelayTime_Chk(float _time){
		// True once strictly more than _time seconds have passed since the last DelayTime_Zero.
		if (Time.time>NowTimer + _time) return true;
		return false;
	}

	// 計時器歸零
	public void DelayTime_Zero(){
		NowTimer = Time.time;
	}

	// Update is called once per frame
	void Update () {
		if (DelayTime_Chk(0.3f)){
			Isshow = !Isshow;
			TM_Loading.GetComponent<Renderer>().enabled = Isshow;
			DelayTime_Zero();
			showcnt +=1;
		}
		// Leaves after 6 toggles (about 1.8 s) when an interstitial is flagged Yes, otherwise
		// after 16 toggles (about 4.8 s); a Yes flag is switched to Show before leaving.
		if ( (AdmobInfo.IsAdInterstitial == "Yes" && showcnt > 5) || showcnt > 15 ){
			if (AdmobInfo.IsAdInterstitial == "Yes")          			AdmobInfo.IsAdInterstitial = "Show";
			GameData.GameMenu = (GameObject)Instantiate(Resources.Load("Prefabs/Lobby/GameMenu"));
			Destroy(this.gameObject);
		}

	}
}
