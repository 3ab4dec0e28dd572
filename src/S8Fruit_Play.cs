/*
 * Runs one slot-machine scene as a frame-driven state machine: Update switches on the static
 * PlayFlow_A string, and button handlers and other scripts move it between states with
 * ChangePlayFlow. A spin deducts the bet or uses a free spin, has S8Data decide the nine final
 * symbols up front, then animates nine cells until each lands on its result. A win can be doubled
 * or lost by big/small guesses, or counted into GameData.MyCredit a little each frame, after which
 * the bell and cherry bonus counters are checked. Every 50 rounds a counter grants credit and
 * shows an ad, and ad reward flags set elsewhere are polled every frame.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class S8Fruit_Play : MonoBehaviour {

	public Sprite[] Roll_Tx;
	public Sprite[] RollBG_Tx;
	public Sprite[] Sound_Tx;

	/// <summary>
	/// MyImg00 and MyImg01 are indexed 0..8 as a three-wide grid, with columns at i, i+3 and i+6.
	/// MyImg00 is the image that scrolls, and MyImg01 keeps the sprite it showed before the last
	/// swap.
	/// </summary>
	public GameObject[] MyRoll;
	public Image[] MyImg00;
	public Image[] MyImg01;
	public Image[] MyImgBG;
	public Image TopMenu;
	public Text[] MyBet;
	public Text Txt_TotalBet;
	public Text Txt_Credit;
	public Text Txt_WinScore;
	public Text Txt_PrixBell;
	public Text Txt_PrixCherry;
	public Text Txt_FreeTimes;

	public Text Txt_AdsCnt;

	public Button MyBTN_Exit;
	public Button MyBTN_BetOne;
	public Button MyBTN_BetMax;
	public Button MyBTN_Auto;
	public Button MyBTN_AutoIng;

	public Button MyBTN_FreeChip;
	public Button MyBTN_Play;
	public Button MyBTN_Stop;
	public Button MyBTN_Score;
	public Button MyBTN_Big;
	public Button MyBTN_Small;
	public Image MyLight_R;
	public Image MyLight_L;
	public Button MyBTN_SoundOff;
	public Button MyBTN_PayTable;
	public Image MyPrixBG;
	public Image MyPrix_A;
	public Image MyPrix_B;

	/// <summary>
	/// Toggled by BTN_PayTable; while true, Update slides TopMenu upward.
	/// </summary>
	private bool IsShowPayTable = false;

	[System.NonSerialized]
	public static string PlayFlow_A = "Nothing";

	/// <summary>
	/// Per-line bet units for the eight lines; TotalBet is their sum times OneBet, so the opening
	/// bets of 1 give 80.
	/// </summary>
	private int[] 	S8Bet 		= new int[8];
	private int TotalBet 		= 0;
	private int OneBet 			= 10;
	/// <summary>
	/// Frames left in the current scroll cycle. Start sets it to 7, and 7 frames at 16 px each move
	/// a cell exactly the 112 px it is reset by.
	/// </summary>
	private int Moive_y			= 14;
	private bool IsAutoPlay 	= false;

	/// <summary>
	/// Per cell: 0 while spinning, 1 once the final symbol is swapped in, 2 once landed and no
	/// longer moving.
	/// </summary>
	private int[] IsCanRun		= new int[9];
	/// <summary>
	/// Amount of the current win still to be moved into credit; AddScore counts it down.
	/// </summary>
	private int NeedAddScore 	= 0;

	/// <summary>
	/// Three sources let the looping reel sound, effect sounds and stop clicks play without cutting
	/// each other off.
	/// </summary>
	private AudioSource 	Roll_Audio;
	private AudioSource 	Sound_Audio;
	private AudioSource 	Sound_Audio1;

	public AudioClip  Button;
	public AudioClip  RollRuning;
	public AudioClip  RollStop;
	public AudioClip  LineWin;
	public AudioClip  AddCoin;
	public AudioClip  Win77;
	public AudioClip  Win_All;
	public AudioClip  Cmp_Win;
	public AudioClip  Cmp_Lose;

	public GameObject Tip;
	public Ani_MessageTip Js_Tip;

	/// <summary>
	/// Rounds left before the ad reward; Ads_mode picks which ad provider is tried next, 0 or 1.
	/// </summary>
	public int Ads_cnt 			= 0;
	public int Ads_NeedCnt 	= 50;
	public int Ads_mode		= 0;
	public GameObject WaitUI;

	/// <summary>
	/// Random swaps each cell makes before landing, rising by 4 per cell so cells stop one after
	/// another.
	/// </summary>
	private int[] StopCount		= new int[]{ 6, 10, 14, 18, 22, 26, 30, 34, 38 };
	/// <summary>
	/// Random swaps each cell has made this spin; the BTN_Stop0x handlers jump it to StopCount to
	/// land a column early.
	/// </summary>
	private int[] Roll_RunTimes = new int[9];
	/// <summary>
	/// Time.time recorded by DelayTime_Zero, the base for DelayTime_Chk.
	/// </summary>
	private float NowTimer;

	private bool IsSoundOff = false;

	public virtual void Awake () {
		Roll_Audio			= gameObject.AddComponent<AudioSource>();
		Roll_Audio.rolloffMode	= AudioRolloffMode.Linear;

		Sound_Audio			= gameObject.AddComponent<AudioSource>();
		Sound_Audio.rolloffMode	= AudioRolloffMode.Linear;

		Sound_Audio1			= gameObject.AddComponent<AudioSource>();
		Sound_Audio1.rolloffMode	= AudioRolloffMode.Linear;

		// Gamble and collect stay disabled until Show_Win finds a win.
		MyBTN_Big.interactable 	= false;
		MyBTN_Small.interactable 	= false;
		MyBTN_Score.interactable 	= false;

		S8Data.Load_GameData();

		// Both checks run in order, so a credit above 1000000 ends with the second, larger set of
		// limits and bonuses; at or below 500000 the loaded values are kept.
		if(GameData.MyCredit > 500000)
		{
			GameData.MyBetMax = 4000;
			S8Data.Prix_Bell_Add 		= 100000;
			S8Data.Prix_Cherry_Add 	= 10000;
		}
		if(GameData.MyCredit > 1000000)
		{
			GameData.MyBetMax = 7200;
			S8Data.Prix_Bell_Add 		= 300000;
			S8Data.Prix_Cherry_Add 	= 30000;
		}
			
		Txt_PrixBell.text 			= S8Data.Prix_Bell_Cnt + "/3 = " + S8Data.Prix_Bell_Add;
		Txt_PrixCherry.text 		= S8Data.Prix_Cherry_Cnt + "/7 = " + S8Data.Prix_Cherry_Add + "\n      Free x5";
		Txt_FreeTimes.text = string.Empty;

		// The ad countdown starts full on every load.
		Ads_cnt						= Ads_NeedCnt;
		Txt_AdsCnt.text = "Ads: " + Ads_cnt;

	}

	public virtual void Start () {
		// Publishes this object through S8Data for other code to reach.
		S8Data.MainUI = gameObject;

		ChangePlayFlow("PA_Ini");

		for(int i=0; i<9; i++)
		{
			// Range(0,10) on ints yields 0..9, so Roll_Tx needs at least ten sprites.
			MyImg00[i].sprite = Roll_Tx[ UnityEngine.Random.Range(0,10) ];
			MyImg01[i].sprite = Roll_Tx[ UnityEngine.Random.Range(0,10) ];
		}

		TotalBet = 0;
		for(int c=0; c<8; c++)
		{
			S8Bet[c] = 1;
			MyBet[c].text = S8Bet[c].ToString();

			TotalBet += (S8Bet[c] * OneBet);
		}
		Txt_TotalBet.text = TotalBet.ToString();

		// Starts the first scroll cycle at 7 frames rather than the field's 14.
		Moive_y = 7;

		Txt_Credit.text  = GameData.MyCredit.ToString();
	}

	public virtual void Update () {

		switch(PlayFlow_A)
		{
		// Entered once per round, at start and after each payout, so Ads_cnt counts rounds: from
		// 50, the 50th visit reaches 0 and grants 1000 credit.
		case "PA_Ini":
			Ads_cnt--;
			if(Ads_cnt < 0) Ads_cnt = 0;
			if(Ads_cnt <= 0)
			{
				GameData.MyCredit += 1000;
				Txt_Credit.text  = GameData.MyCredit.ToString();
				PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit );
				PlayerPrefs.Save();
	
				Tip.SetActive(true);
				Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
				Js_Tip.SetText("Spin "+Ads_NeedCnt.ToString()+"次任務成功!\n\n+ 1000 點\n\n現有："+GameData.MyCredit, string.Empty, string.Empty, "GO", "ShowAD");
				Txt_Credit.text  = GameData.MyCredit.ToString();

				ChangePlayFlow("PA_Ads_cnt");
			}
			else
				ChangePlayFlow("Wait_Play");

			Txt_AdsCnt.text = "Ads: " + Ads_cnt;
			PlayerPrefs.SetInt("Ads_cnt01", Ads_cnt);
			PlayerPrefs.Save();			
			break;


		// Idle; the flow waits here until other code calls ChangePlayFlow, which is public and
		// static.
		case "PA_Ads_cnt":
			break;

		case "PA_Ads_cnt01":
			WaitUI.SetActive(true);
			DelayTime_Zero();
			ChangePlayFlow("PA_Ads_cnt02");
			break;

		// After a 1.5 s wait screen, the ad providers are tried alternately: Unity Ads when
		// Ads_mode is 0, the AdMob interstitial flag when it is 1. If the chosen one is not ready,
		// nothing is shown and Ads_mode stays, but the counter still resets.
		case "PA_Ads_cnt02":
			if(DelayTime_Chk(1.5f) == true)
			{
				WaitUI.SetActive(false);

				if(Ads.MyUnityADS.IsReadyShow() == true && Ads_mode == 0)
				{
					Ads.MyUnityADS.ShowAd();
					Ads_mode = 1;
				}
				else if(AdmobInfo.IsAdInterstitial == "Yes" && Ads_mode == 1)
				{
				AdmobInfo.IsAdInterstitial = "Show";
					Ads_mode = 0;
				}

				Ads_cnt 			= Ads_NeedCnt;
				Txt_AdsCnt.text = "Ads: " + Ads_cnt;

				PlayerPrefs.SetInt("Ads_cnt01", Ads_cnt);
				PlayerPrefs.Save();				
				
				ChangePlayFlow("Wait_Play");
				DelayTime_Zero();
			}
			break;

        // Idle until a button calls GoPlay; with auto-play on, GoPlay runs once 0.5 s have passed
        // since the last DelayTime_Zero.
        case "Wait_Play":
            if (IsAutoPlay == true)
            {
                if(DelayTime_Chk(0.5f) == true)
                {				
                    GoPlay();
                }
            }
            break;

        // Run_Start resets the cells before S8Data fixes Roll_Fin, so the outcome is set before
        // any animation and the stop buttons change only when cells land, not what they show.
        case "Roll_Start":
            Run_Start();
            S8Data.Get_Roll_Fin(OneBet, TotalBet, S8Bet);
            ChangePlayFlow("Roll_RunIng");
            break;

        case "Roll_RunIng":
            Run_Roll();
            //檢查所有都停下來
            if (Ck_AllStop() == true)
            {
                DelayTime_Zero();
                ChangePlayFlow("Show_Win");
            }
            break;

        // Entered from BTN_Stop; every still-moving cell skips its remaining random swaps, so all
        // land within two more 7-frame cycles.
        case "Roll_Stop":
            Run_Roll_ToStop();
            //檢查所有都停下來
            if (Ck_AllStop() == true)
            {
                DelayTime_Zero();
                ChangePlayFlow("Show_Win");
            }
            break;

        // Waits 0.3 s after the last cell lands. With a win, the buttons open and the flow waits
        // in Cmp_Big_Small; without one it goes straight to the bonus check.
        case "Show_Win":
            if (DelayTime_Chk(0.3f) == false) break;
			Debug.Log("得分:"+S8Data.WinScore );
            if (S8Data.WinScore > 0)
            {
                Txt_WinScore.text = S8Data.WinScore.ToString();
                NeedAddScore = S8Data.WinScore;
                Set_WinEffect();

                MyBTN_Big.interactable = true;
                MyBTN_Small.interactable = true;
                MyBTN_Score.interactable = true;

                DelayTime_Zero();
                ChangePlayFlow("Cmp_Big_Small");
            }
            else
            {
                ChangePlayFlow("ck_BTN");
                DelayTime_Zero();
            }

            break;

        case "Cmp_Big_Small":
            // With auto-play on, the gamble is skipped and the win is collected at once; otherwise
            // the state waits for BTN_CmpBig, BTN_CmpSmall or BTN_Score.
            if (IsAutoPlay == true)
                ChangePlayFlow("Add_WinSCore");
            break;


        case "Add_WinSCore":
            // The win is being collected, so it can no longer be gambled.
            MyBTN_Big.interactable = false;
            MyBTN_Small.interactable = false;
            if (DelayTime_Chk(1.5f) == true) if (AddScore() == true)
                {
                    ChangePlayFlow("ck_BTN");
                    DelayTime_Zero();
                }
            break;

        // Pays a bell or cherry bonus found by Check_Prix, then resets only the counters that
        // reached their threshold.
        case "Add_WinSCore2":
            if (DelayTime_Chk(1.5f) == true)
                if (AddScore() == true)
                {
                    ChangePlayFlow("ck_BTN");
                    DelayTime_Zero();

                    if (S8Data.Prix_Bell_Cnt >= 3)
                    {
                        S8Data.Prix_Bell_Cnt = 0;
                        MyPrix_A.gameObject.SetActive(false);
                    }
                    if (S8Data.Prix_Cherry_Cnt >= 7)
                    {
                        S8Data.Prix_Cherry_Cnt = 0;
                        MyPrix_B.gameObject.SetActive(false);
                    }
                    Txt_PrixBell.text = S8Data.Prix_Bell_Cnt + "/3 = " + S8Data.Prix_Bell_Add;
                    Txt_PrixCherry.text = S8Data.Prix_Cherry_Cnt + "/7 = " + S8Data.Prix_Cherry_Add + "\n      Free x5";
                }
            break;

        case "ck_BTN":
            // The win is paid or lost: it can no longer be gambled or collected.
            MyBTN_Big.interactable = false;
            MyBTN_Small.interactable = false;
            MyBTN_Score.interactable = false;
            if (DelayTime_Chk(1.0f) == true) {
					// A bonus loops back through Add_WinSCore2 and returns here; otherwise Play is
					// shown again and the round ends in PA_Ini.
					if (Check_Prix() == true)
					{
						ChangePlayFlow("Add_WinSCore2");
					}
					else {
						MyBTN_Play.gameObject.SetActive(true);
						MyBTN_Stop.gameObject.SetActive(false);

						MyBTN_BetOne.interactable = true;
						MyBTN_BetMax.interactable = true;

						ChangePlayFlow("PA_Ini");
						DelayTime_Zero();
					}
            }
			break;

		case "ExitS8Game":
				break;
		}

		// While the pay table is shown, TopMenu climbs 1 px per frame; on reaching 520, or when
		// hidden, it is set back to -480.
		if(TopMenu.rectTransform.localPosition.y < 520 && IsShowPayTable == true)
		{
			TopMenu.rectTransform.localPosition = new Vector3(TopMenu.rectTransform.localPosition.x,TopMenu.rectTransform.localPosition.y+1f, TopMenu.rectTransform.localPosition.z);
		}
		else
		{
			TopMenu.rectTransform.localPosition = new Vector3(TopMenu.rectTransform.localPosition.x, -480f, TopMenu.rectTransform.localPosition.z);
		}

		// Reward flags from ad code are cleared before crediting, so each set of the flag grants
		// 5000 once; this runs in every state.
		if(UnityAdsInfo.Ads_Flow == "ShowAds_OK")
		{	
			UnityAdsInfo.Ads_Flow = string.Empty;
			GameData.MyCredit += 5000;
			Txt_Credit.text  = GameData.MyCredit.ToString();
			PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit );
			PlayerPrefs.Save();
			Tip.SetActive(true);
			Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
			if(GameData.LanguageMode==0)
				Js_Tip.SetText("獲得 5000 點" + "\n\n$：" + GameData.MyCredit, string.Empty, string.Empty, "OK", "Nothing");
			else
				Js_Tip.SetText("Get Free Chips !"+ "\n\n+ 5000 Points" , string.Empty, string.Empty, "OK", "Nothing");
		}

		if(AdmobInfo.IsVideoShowed == "Show_Ok")
		{	
			AdmobInfo.IsVideoShowed = string.Empty;
			GameData.MyCredit += 5000;
			Txt_Credit.text  = GameData.MyCredit.ToString();
			PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit );
			PlayerPrefs.Save();
			Tip.SetActive(true);
			Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
			if(GameData.LanguageMode==0)
				Js_Tip.SetText("獲得 5000 點" + "\n\n$：" + GameData.MyCredit, string.Empty, string.Empty, "OK", "Nothing");
			else
				Js_Tip.SetText("Get Free Chips !"+ "\n\n+ 5000 Points" , string.Empty, string.Empty, "OK", "Nothing");
		}
	}

	//贏的動畫
	public virtual void Set_WinEffect()
	{
		// Turns on the side lights, spawns one Line0N prefab per winning line (0..7 giving
		// Line01..Line08), and plays the line sound once if any line won.
		bool IsWinLine = false;
		MyLight_R.gameObject.SetActive(true);
		MyLight_L.gameObject.SetActive(true);

		for(int jj=0; jj<8; jj++)
		{
			if(S8Data.LineWin[jj] > 0)
			{
				Instantiate(Resources.Load("Prefabs/Line0"+(jj+1), typeof(GameObject)));
				IsWinLine = true;
			}
		}

		if(IsWinLine == true)
		{
			Sound_Audio.clip 		= LineWin;
			Sound_Audio.Play();
		}

		// LineWin[9] marks an all-cell win: a type up to 9 shows the matching Ani_0 prefab, a
		// larger type highlights all nine cells.
		if(S8Data.LineWin[9] > 0)
		{
			Sound_Audio.clip 		= Win_All;
			Sound_Audio.Play();

			if(S8Data.LineWinType[9] <= 9)
			{
				Instantiate(Resources.Load("Prefabs/Ani_0"+(S8Data.LineWinType[9]+1), typeof(GameObject)));
				S8Data.WinBlueBoxClear = 0;
			}
			if(S8Data.LineWinType[9] > 9)
			{
				for(int jj=0; jj<9; jj++)
				{
					Instantiate(Resources.Load("Prefabs/WinBox0"+(jj+1), typeof(GameObject)));
					S8Data.WinBlueBoxClear = 0;
				}
			}
		}
		bool iWin7 = false;
		// LineWin[8] marks the any-7 win; only cells flagged in Roll_WinAny7 get a box, and Win77
		// replaces the reel sound.
		if(S8Data.LineWin[8] > 0)
		{
			for(int jj=0; jj<9; jj++)
			{
				if(S8Data.Roll_WinAny7[jj] > 0) 
				{
					Instantiate(Resources.Load("Prefabs/WinBox0"+(jj+1), typeof(GameObject)));
					S8Data.WinBlueBoxClear = 0;
					iWin7 = true;
				}
			}
		}

		if(iWin7 == true)
		{
			Roll_Audio.clip 	= Win77;
			Roll_Audio.loop 	= false;
			Roll_Audio.Play();
		}

		Txt_PrixBell.text 			= S8Data.Prix_Bell_Cnt + "/3 = " + S8Data.Prix_Bell_Add;
		Txt_PrixCherry.text 		= S8Data.Prix_Cherry_Cnt + "/7 = " + S8Data.Prix_Cherry_Add + "\n      Free x5";

	}

	/// <summary>
	/// Rebuilds WinScore from the bonus counters alone, so a false return means nothing is owed.
	/// Cherry at 7 adds its scaled bonus and sets five free spins, e.g. 10000*800/4000 = 2000.
	/// </summary>
	public virtual bool Check_Prix()
	{
		S8Data.WinScore = 0;
		if(S8Data.Prix_Bell_Cnt >= 3)
		{
			// Bonus is scaled by the share of the max bet played. Example: Prix_Bell_Add 100000,
			// TotalBet 800, MyBetMax 4000 gives 100000*800/4000 = 20000. The product is taken as a
			// long, as 300000*7200 overflows an int; MyBetMax must not be 0.
			S8Data.WinScore = (int)((long)S8Data.Prix_Bell_Add * TotalBet / GameData.MyBetMax);
			MyPrix_A.gameObject.SetActive(true);
		}
		if(S8Data.Prix_Cherry_Cnt >= 7)
		{
			S8Data.WinScore += (S8Data.Prix_Cherry_Add * TotalBet) / GameData.MyBetMax;
			MyPrix_B.gameObject.SetActive(true);

			S8Data.FreeTimes		= 5;
		}
		
		if(S8Data.WinScore > 0)
		{
			Txt_WinScore.text = S8Data.WinScore.ToString();
			NeedAddScore = S8Data.WinScore;

			Sound_Audio.clip 		= Win_All;
			Sound_Audio.Play();

			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Called each frame once its delay passes. The steps run in sequence on the already-reduced
	/// amount: 25000 becomes 24000, 23900, 23890, then 23889, moving 1111 that frame. Each step
	/// moves the same amount into credit, and the guards keep NeedAddScore from going below 0.
	/// </summary>
	public virtual bool AddScore()
	{
		// True only on the first call for a win, so the coin sound starts once.
		if(NeedAddScore == S8Data.WinScore)
		{
			Roll_Audio.clip 	= AddCoin;
			Roll_Audio.loop 	= false;
			Roll_Audio.Play();
		}

		if(NeedAddScore > 100000)
		{
			NeedAddScore -= 10000;
			GameData.MyCredit += 10000;
		}
		if(NeedAddScore > 10000)
		{
			NeedAddScore -= 1000;
			GameData.MyCredit += 1000;
		}			
		if(NeedAddScore > 1000)
		{
			NeedAddScore -= 100;
			GameData.MyCredit += 100;
		}
		if(NeedAddScore > 100)
		{
			NeedAddScore -= 10;
			GameData.MyCredit += 10;
		}
		if(NeedAddScore > 0)
		{
			NeedAddScore -= 1;
			GameData.MyCredit += 1;
		}

		Txt_WinScore.text = NeedAddScore.ToString();
		Txt_Credit.text = GameData.MyCredit.ToString();

		// Credit is saved only when the count finishes; returning true lets the caller move on.
		if(NeedAddScore <= 0)
		{
			PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit);
			PlayerPrefs.Save();
			Roll_Audio.Stop();
			return true;
		}
		return false;
	}

    #region Run
	/// <summary>
	/// Puts every cell back to phase 0, zero swaps and y = 112, and starts the looping reel sound
	/// stopped by Ck_AllStop.
	/// </summary>
	public virtual void Run_Start()
	{
		for(int i=0; i<9; i++)
		{
			IsCanRun[i] = 0;
			Roll_RunTimes[i] = 0;

			Vector3 _newpos = MyImg00[i].rectTransform.localPosition;
			_newpos.y = 112;
			MyImg00[i].rectTransform.localPosition = _newpos;
		}

		Roll_Audio.clip 	= RollRuning;
		Roll_Audio.loop 	= true;
		Roll_Audio.Play();
	}

	/// <summary>
	/// Each frame moves unlanded cells down 16 px. Every 7th frame a cell either shows a new random
	/// symbol or, once its StopCount is used up, its Roll_Fin symbol. The second final swap brings
	/// IsCanRun to 2, clicks, and halts the cell. Cell 0 lands after 6+2 cycles, cell 8 after 38+2.
	/// </summary>
	public virtual void Run_Roll()
	{
		for(int i=0; i<9; i++) if(Moive_y > 0 && IsCanRun[i] < 2)
		{
			Vector3 _newpos = MyImg00[i].rectTransform.localPosition;
			_newpos.y -= 16;
			MyImg00[i].rectTransform.localPosition = _newpos;
		}

		Moive_y --;
		if(Moive_y == 0)
		{
			Moive_y = 7;
			for(int i=0; i<9; i++) if(Roll_RunTimes[i] < StopCount[i])
			{
				MyImg01[i].sprite = MyImg00[i].sprite;
				MyImg00[i].sprite = Roll_Tx[UnityEngine.Random.Range(0, 10)];

				Vector3 _newpos = MyImg00[i].rectTransform.localPosition;
				_newpos.y = 112;
				MyImg00[i].rectTransform.localPosition = _newpos;

				Roll_RunTimes[i] ++;
			}
			else if(IsCanRun[i] < 2)
			{
				// The old sprite moves to MyImg01 so the one scrolling out stays visible behind
				// the new one.
				MyImg01[i].sprite = MyImg00[i].sprite;
				MyImg00[i].sprite = Roll_Tx[S8Data.Roll_Fin[i]];

				Vector3 _newpos = MyImg00[i].rectTransform.localPosition;
				_newpos.y = 112;
				MyImg00[i].rectTransform.localPosition = _newpos;
				
				IsCanRun[i] ++;
				if(IsCanRun[i] == 2)
				{
					Sound_Audio1.clip 	= RollStop;
					Sound_Audio1.Play();
				}

			}
		}
	}

	/// <summary>
	/// Same movement as Run_Roll, but the random phase is skipped: every unlanded cell takes its
	/// final symbol each cycle.
	/// </summary>
	public virtual void Run_Roll_ToStop()
	{
		for(int i=0; i<9; i++) if(Moive_y > 0 && IsCanRun[i] < 2)
		{
			Vector3 _newpos = MyImg00[i].rectTransform.localPosition;
			_newpos.y -= 16;
			MyImg00[i].rectTransform.localPosition = _newpos;
		}

		Moive_y --;
		if(Moive_y == 0)
		{
			Moive_y = 7;
			for(int i=0; i<9; i++) if(IsCanRun[i] < 2)
			{
				MyImg01[i].sprite = MyImg00[i].sprite;
				MyImg00[i].sprite = Roll_Tx[S8Data.Roll_Fin[i]];
				
				Vector3 _newpos = MyImg00[i].rectTransform.localPosition;
				_newpos.y = 112;
				MyImg00[i].rectTransform.localPosition = _newpos;
				
				IsCanRun[i] ++;
				if(IsCanRun[i] == 2)
				{
					Sound_Audio1.clip 	= RollStop;
					Sound_Audio1.Play();
				}
			}
		}
	}
		
	/// <summary>
	/// Ends the spin only when all nine cells report 2, disabling Stop and ending the reel loop.
	/// </summary>
	public virtual bool Ck_AllStop()
	{
		int i=0;
		for(int j=0; j<9; j++) if(IsCanRun[j] == 2) i++;
		if(i == 9) 
		{
			MyBTN_Stop.interactable = false;
			Roll_Audio.Stop();
			return true;
		}

		return false;
	}

	public virtual void Cul_WinScore()
	{

	}
    #endregion

	/// <summary>
	/// True once strictly more than _time seconds of scaled time have passed since DelayTime_Zero.
	/// </summary>
	public virtual bool DelayTime_Chk(float _time)
	{
		if (Time.time > NowTimer + _time) return true;
		else 
			return false;
	}

	public virtual void DelayTime_Zero()
	{
		NowTimer = Time.time;
	}

	/// <summary>
	/// Logs each transition; public and static so other scripts can drive the flow.
	/// </summary>
	public static void ChangePlayFlow(string Go)
	{
		Debug.Log(PlayFlow_A + "-->" + Go);
		PlayFlow_A = Go;
	}

	#region  Button
	public virtual void GoPlay()
	{
		MyLight_R.gameObject.SetActive(false);
		MyLight_L.gameObject.SetActive(false);

		// A free spin is allowed even without enough credit and costs nothing; otherwise TotalBet
		// is taken and saved at once.
		if(GameData.MyCredit >= TotalBet || S8Data.FreeTimes > 0)
		{
			if(S8Data.FreeTimes == 0)
			{
				GameData.MyCredit -= (TotalBet);
				PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit);
				PlayerPrefs.Save();
				Txt_Credit.text = GameData.MyCredit.ToString();
				Txt_FreeTimes.text = string.Empty;
			}
			else
			{
				S8Data.FreeTimes --;
				Txt_FreeTimes.text = "Free x"+S8Data.FreeTimes.ToString();
			}

			ChangePlayFlow("Roll_Start");
			MyBTN_Play.gameObject.SetActive(false);
			MyBTN_Stop.gameObject.SetActive(true);

			MyBTN_Stop.interactable = true;

			MyBTN_Big.interactable 	= false;
			MyBTN_Small.interactable 	= false;
			MyBTN_BetOne.interactable = false;
			MyBTN_BetMax.interactable = false;
			MyBTN_Score.interactable 	= false;
		}
		else
		{
			// With too little credit, auto-play is switched off so Wait_Play stops retrying, and
			// free chips are offered.
			if(IsAutoPlay == true)
			{
				IsAutoPlay = false;
				MyBTN_Auto.gameObject.SetActive(true);
				MyBTN_AutoIng.gameObject.SetActive(false);
			}
			Get_FreeChip_Tip();
		}
	}

	/// <summary>
	/// The prize panel is hidden while the pay table shows, and restored when it closes.
	/// </summary>
	public virtual void BTN_PayTable()
	{
		IsShowPayTable = !IsShowPayTable;
		if(IsShowPayTable == true)
		{
			MyPrixBG.gameObject.SetActive(false);
		}
		else
		{
			MyPrixBG.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Mutes by setting all three sources' volume to 0; Sound_Tx[1] is the muted icon.
	/// </summary>
	public virtual void BTN_SoundOff()
	{
		Debug.Log("Hit Down BTN_SoundOff");
		IsSoundOff = !IsSoundOff;

		if(IsSoundOff == true)
		{
			MyBTN_SoundOff.image.sprite = Sound_Tx[1];
			Roll_Audio.volume = 0;
			Sound_Audio.volume = 0;
			Sound_Audio1.volume = 0;

		}
		else
		{
			MyBTN_SoundOff.image.sprite = Sound_Tx[0];
			Roll_Audio.volume = 1;
			Sound_Audio.volume = 1;
			Sound_Audio1.volume = 1;
		}
	}

	/// <summary>
	/// Range(0,14) gives 0..13, and 7..13 wins, half the values. A win doubles the amount and stays
	/// in Cmp_Big_Small, so it can be gambled again; a loss zeroes it and ends the round.
	/// </summary>
	public virtual void BTN_CmpBig()
	{
		Debug.Log("Hit Down BTN_CmpBig");

		if(UnityEngine.Random.Range(0, 14) >= 7)
		{
			S8Data.WinScore *= 2;
			NeedAddScore = S8Data.WinScore;
			Txt_WinScore.text = S8Data.WinScore.ToString();

			Sound_Audio.clip 		= Cmp_Win;
			Sound_Audio.Play();
		}
		else
		{
			S8Data.WinScore = 0;
			Txt_WinScore.text = S8Data.WinScore.ToString();

			Sound_Audio.clip 		= Cmp_Lose;
			Sound_Audio.Play();
			ChangePlayFlow("ck_BTN");
			DelayTime_Zero();
		}
	}	

	public virtual void BTN_CmpSmall()
	{
		Debug.Log("Hit Down BTN_CmpBig");
		
		// Wins on 0..6, the complement of BTN_CmpBig's range.
		if(UnityEngine.Random.Range(0, 14) < 7)
		{
			S8Data.WinScore *= 2;
			NeedAddScore = S8Data.WinScore;
			Txt_WinScore.text = S8Data.WinScore.ToString();
			
			Sound_Audio.clip 		= Cmp_Win;
			Sound_Audio.Play();
		}
		else
		{
			S8Data.WinScore = 0;
			Txt_WinScore.text = S8Data.WinScore.ToString();
			
			Sound_Audio.clip 		= Cmp_Lose;
			Sound_Audio.Play();
			ChangePlayFlow("ck_BTN");
			DelayTime_Zero();
		}
	}	

	public virtual void BTN_Play()
	{
		Debug.Log("Hit Down BTN_Play");
		GoPlay();
	}

	/// <summary>
	/// Hands landing over to Roll_Stop; disabled so it acts once per spin.
	/// </summary>
	public virtual void BTN_Stop()
	{
		Debug.Log("Hit Down BTN_Stop");

		ChangePlayFlow("Roll_Stop");
 		MyBTN_Stop.interactable = false;
	}

	/// <summary>
	/// Lands column 0 (cells 0, 3, 6) by using up their random swaps; they take the final symbol on
	/// the next cycle.
	/// </summary>
	public virtual void BTN_Stop01()
	{
		Debug.Log("Hit Down BTN_Stop01");
		Roll_RunTimes[0] = StopCount[0];
		Roll_RunTimes[3] = StopCount[3];
		Roll_RunTimes[6] = StopCount[6];
	}
	public virtual void BTN_Stop02()
	{
		Debug.Log("Hit Down BTN_Stop02");
		Roll_RunTimes[1] = StopCount[1];
		Roll_RunTimes[4] = StopCount[4];
		Roll_RunTimes[7] = StopCount[7];
	}
	public virtual void BTN_Stop03()
	{
		Debug.Log("Hit Down BTN_Stop03");
		Roll_RunTimes[2] = StopCount[2];
		Roll_RunTimes[5] = StopCount[5];
		Roll_RunTimes[8] = StopCount[8];
	}

	/// <summary>
	/// Starts collecting the current win, closing the gamble.
	/// </summary>
	public virtual void BTN_Score()
	{
		Debug.Log("Hit Down BTN_Score");
		ChangePlayFlow("Add_WinSCore");
	}

	public virtual void BTN_GameExit()
	{
		Sound_Audio.clip 		= Button;
		Sound_Audio.Play();

		Debug.Log("Hit Down BTN_GameExit");
		ChangePlayFlow("ExitS8Game");

		// Flags highlight boxes for clearing, shows the loading prefab and removes this object;
		// the flow sits in the idle ExitS8Game state.
		S8Data.WinBlueBoxClear = 1;
		Instantiate(Resources.Load("Prefabs/Lobby/Loading"));
		Destroy(gameObject.GetComponent<Renderer>().material);
		Destroy(gameObject);
	}

	/// <summary>
	/// Bets change only between spins. Each press adds one unit to all eight lines, 80 to 160, for
	/// example; at or past MyBetMax it wraps back to 1 each.
	/// </summary>
	public virtual void BTN_BetOne()
	{
		if (PlayFlow_A != "Wait_Play") return;

		Debug.Log("Hit Down BTN_BetOne");

		if(TotalBet >= GameData.MyBetMax)
		{
			TotalBet = 0;
			for(int c=0; c<8; c++)
			{
				S8Bet[c] = 1;
				MyBet[c].text = S8Bet[c].ToString();
				TotalBet += (S8Bet[c] * OneBet);
			}
		}
		else
		{
			TotalBet = 0;
			for(int c=0; c<8; c++)
			{
				S8Bet[c] += 1;
				MyBet[c].text = S8Bet[c].ToString();
				
				TotalBet += (S8Bet[c] * OneBet);
			}
		}

		Txt_TotalBet.text = TotalBet.ToString();
		Sound_Audio.clip 	= Button;
		Sound_Audio.Play();
	}

	/// <summary>
	/// With MyBetMax 4000, each line gets 500/10 = 50 units, so TotalBet is 4000; integer division
	/// drops any remainder.
	/// </summary>
	public virtual void BTN_BetMax()
	{
		if (PlayFlow_A != "Wait_Play") return;

		Debug.Log("Hit Down BTN_BetMax");

		TotalBet = 0;
		for(int c=0; c<8; c++)
		{
			S8Bet[c] = (GameData.MyBetMax/8) / OneBet;
			MyBet[c].text = S8Bet[c].ToString();
			TotalBet += (S8Bet[c] * OneBet);
		}

		Txt_TotalBet.text = TotalBet.ToString();
		Sound_Audio.clip 	= Button;
		Sound_Audio.Play();
	}

	public virtual void BTN_AutoIng()
	{

	}

	/// <summary>
	/// Auto-play greys out and locks the bet buttons and swaps in the running button; turning it
	/// off restores them.
	/// </summary>
	public virtual void BTN_Auto()
	{
		Debug.Log("Hit Down BTN_Auto");
		IsAutoPlay = !IsAutoPlay;
		if(IsAutoPlay == true)
		{
			ColorBlock _betMaxColors = MyBTN_BetMax.colors;
			_betMaxColors.normalColor = Color.gray;
			MyBTN_BetMax.colors = _betMaxColors;
			ColorBlock _betOneColors = MyBTN_BetOne.colors;
			_betOneColors.normalColor = Color.gray;
			MyBTN_BetOne.colors = _betOneColors;

			MyBTN_BetMax.interactable = false;
			MyBTN_BetOne.interactable = false;
			
			MyBTN_Auto.gameObject.SetActive(false);
			MyBTN_AutoIng.gameObject.SetActive(true);
		}
		else
		{
			ColorBlock _betMaxColors = MyBTN_BetMax.colors;
			_betMaxColors.normalColor = Color.white;
			MyBTN_BetMax.colors = _betMaxColors;
			ColorBlock _betOneColors = MyBTN_BetOne.colors;
			_betOneColors.normalColor = Color.white;
			MyBTN_BetOne.colors = _betOneColors;

			MyBTN_BetMax.interactable = true;
			MyBTN_BetOne.interactable = true;
			
			MyBTN_Auto.gameObject.SetActive(true);
			MyBTN_AutoIng.gameObject.SetActive(false);
		}
	}	

	/// <summary>
	/// Shown when credit is short: with a video ready it offers an ad whose reward is granted later
	/// by the flag checks in Update; otherwise it adds 5000 at once.
	/// </summary>
	public virtual void Get_FreeChip_Tip()
	{
		Tip.SetActive(true);
		Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;

		if(Ads.MyUnityADS.IsReady() == true || AdmobInfo.IsVideoLoaded == "Yes")
		{
			if(GameData.LanguageMode==0)
				Js_Tip.SetText("點數不足了！" + "\n\n是否接受影片任務補點" + "\n\n領取 5000 點", "否", "是", string.Empty, "AdsPoint");
			else
				Js_Tip.SetText("Tips！Look Ad Video. " + "\n\nGet Free Chips？", "No", "Yes", string.Empty, "AdsPoint");
		}
		else
		{
			GameData.MyCredit += 5000;
			Txt_Credit.text  = GameData.MyCredit.ToString();
			PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit );
			PlayerPrefs.Save();
			Tip.SetActive(true);
			Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
			if(GameData.LanguageMode==0)
				Js_Tip.SetText("點數不足了！補點成功!"+ "\n\n+ 5000 點" + "\n\n現有："+GameData.MyCredit, string.Empty, string.Empty, "確認", "Nothing");
			else
				Js_Tip.SetText("Get Free Chips !"+ "\n\n+ 5000 Points" , string.Empty, string.Empty, "OK", "Nothing");
		}
	}

	/// <summary>
	/// Offers a video for 5000 credit when either provider has one loaded, otherwise only a notice.
	/// </summary>
	public virtual void BTN_FreeChip()
	{
		Debug.Log("Hit Down BTN_FreeChip");

		Tip.SetActive(true);
		Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;

		if(!Ads.MyUnityADS.IsReady() && AdmobInfo.IsVideoLoaded != "Yes")
		{
			if(GameData.LanguageMode==0)
				Js_Tip.SetText("小提示！\n\n目前已無影片任務，\n請稍後再試", string.Empty, string.Empty, "確認", "Nothing");
			else
				Js_Tip.SetText("Sorry！No Ad Video. \nPlease try again later!" , string.Empty, string.Empty, "OK", "Nothing");
		}
		else
		{
			if(GameData.LanguageMode==0)
				Js_Tip.SetText("領取 5000 點" + "\n\n是否接受影片任務得點數？", "No", "Yes", string.Empty, "AdsPoint");
			else
				Js_Tip.SetText("Tips！Look Ad Video. " + "\n\nGet Free Chips？", "No", "Yes", string.Empty, "AdsPoint");
		}

		Sound_Audio.clip 	= Button;
		Sound_Audio.Play();
	}

	//---------------------------------------------------------------------------
	public virtual void Main () 
	{

	}
	// END <<<
	#endregion
}
