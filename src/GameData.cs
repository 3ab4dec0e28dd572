using UnityEngine;

public class GameData : MonoBehaviour {
	public static bool IsHaveSet = false;
	public static GameObject GameMenu;
	public static string GameVer = "V1.00.b1";
	/// <summary>
	/// Starting balance for a first launch and the value restored when the saved balance drops
	/// under 80.
	/// </summary>
	public static int MyCredit = 10000;			//★☆遊戲基本設定★☆
	public static int MyBetMax = 1600; //台下最大押注點數
	public static int LanguageMode = 0;// 0=中文  1=英文
	
	/// <summary>
	/// While true, every open message box closes itself each frame.
	/// </summary>
	public static bool NeedCloseTipBox;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public static void InitAdMobEx(int offsetX, int offsetY) {
	}
}
