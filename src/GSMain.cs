/*
 * Keeps itself alive across scene loads and brings the credit balance in line with PlayerPrefs at
 * start.
 */
using UnityEngine;

[AddComponentMenu("Scripts/GSMain")]
public class GSMain : MonoBehaviour {
	public string hitGameObjectName = "";
	public static int UnloadResourcesSW;    //重新Load主程式後，即進入遊戲第一頁，否則回到遊戲先前進入到的頁面。
	public AudioClip Button; 				//按鈕聲
	public GameObject Tip;
	public Ani_MessageTip Js_Tip;
	
	public void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}
	
	
	// Use this for initialization
	void Start () {
		//---新設定--Start
		if (PlayerPrefs.HasKey("MyS8_Credit") == true) {
			GameData.MyCredit = PlayerPrefs.GetInt("MyS8_Credit");
			// A saved balance under 80 is reset to 10000 and saved; with no saved key, the default
			// GameData.MyCredit is written instead.
			if (GameData.MyCredit <80 ){
				GameData.MyCredit = 10000;
				PlayerPrefs.SetInt("MyS8_Credit",GameData.MyCredit);
				PlayerPrefs.Save();
			}
		}else {
			PlayerPrefs.SetInt("MyS8_Credit",GameData.MyCredit);
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
