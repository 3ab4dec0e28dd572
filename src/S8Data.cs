/*
 * Generates and scores spins of a 3x3 slot grid whose state lives in static fields shared by all
 * callers. Get_Roll_Fin is the entry point: it stores the bet and picks one generator to fill
 * Roll_Fin. It then runs Check_AllDesk, runs Check_Line and Check_Any77 only when there is no
 * full-board win, and finally runs Get_WinScore, which turns LineWin and LineWinType into a
 * payout. Drought counters, the seven-pattern cursor and the running win/loss balance steer later
 * draws, and Load_GameData and Save_GameData keep them in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class S8Data : MonoBehaviour
{
	[NonSerialized]
	public static GameObject MainUI;

	[NonSerialized]
	public static int WinBlueBoxClear;

	[NonSerialized]
	public static int WinScore;

	[NonSerialized]
	public static int BetScore;

	[NonSerialized]
	public static int BetOne;

	[NonSerialized]
	public static int Prix_Bell_Cnt;

	[NonSerialized]
	public static int Prix_Cherry_Cnt;

	[NonSerialized]
	public static int FreeTimes;

	[NonSerialized]
	public static int WinLost;

	/// <summary>
	/// Symbol per cell. LineData treats cells as row-major (0-2 top, 3-5 middle, 6-8 bottom).
	/// Values 0-4 are fruit, 5-7 bars, and 8 and 9 the two sevens, in AllName order.
	/// </summary>
	[NonSerialized]
	public static int[] Roll_Fin = new int[9];

	[NonSerialized]
	public static int[] Roll_Win = new int[9];

	/// <summary>
	/// Check_Any77 sets a cell to 1 when it holds 8 or 9, whether or not that pays.
	/// </summary>
	[NonSerialized]
	public static int[] Roll_WinAny7 = new int[9];

	[NonSerialized]
	public static int[] FreeGame_Roll_Fin = new int[9];

	/// <summary>
	/// Slots 0-7 flag a win on the matching LineData line, slot 8 holds the seven count from
	/// Check_Any77, and slot 9 flags a full-board win; LineWinType keeps the type code in the same
	/// slots.
	/// </summary>
	[NonSerialized]
	public static int[] LineWin = new int[10];

	[NonSerialized]
	public static int[] LineWinType = new int[10];

	/// <summary>
	/// Indexed by seven count minus 2, so 2 sevens use index 0 and 8 sevens use index 6; nine
	/// sevens never get here, because Check_AllDesk catches them and Check_Any77 is then skipped.
	/// </summary>
	[NonSerialized]
	public static int[] Rate_Any7 = new int[] { 1, 2, 5, 10, 20, 40, 60 };

	[NonSerialized]
	public static int[] Rate_Red7 = new int[] { 2, 4, 8, 20, 50, 100, 150 };

	[NonSerialized]
	public static int[] Rate_Blue7 = new int[] { 3, 6, 12, 30, 70, 140, 200 };

	/// <summary>
	/// Full-board multiplier of BetScore indexed by LineWinType[9]: 0-9 one symbol everywhere, 10
	/// all bars, 11 all sevens, 12 all fruit.
	/// </summary>
	[NonSerialized]
	public static int[] Rate_All = new int[] { 40, 50, 60, 70, 80, 80, 100, 200, 500, 700, 40, 200, 15 };

	/// <summary>
	/// Per-line multiplier indexed by LineWinType 0-13: 0-9 three equal symbols, 10 mixed sevens,
	/// 11 mixed bars, 12 two leading 0s, 13 one leading 0.
	/// </summary>
	[NonSerialized]
	public static int[] Rate_Line = new int[] { 10, 14, 16, 18, 20, 30, 50, 100, 200, 300, 50, 10, 5, 2 };

	[NonSerialized]
	public static int[] Pool_Line = new int[14];

	[NonSerialized]
	public static string WinNote_Txt = string.Empty;

	/// <summary>
	/// Replaced by the caller's array reference in Get_Roll_Fin; only entries 0-7 are read, one per
	/// line.
	/// </summary>
	[NonSerialized]
	public static int[] BetLine = new int[8];

	[NonSerialized]
	public static string[] AllName = new string[] { "荔枝", "橘子", "葡萄", "西瓜", "桃子", "1BAR", "2BAR", "3BAR", "紅7", "藍7", "ANY BAR", "ANY 7", "水果盤" };

	[NonSerialized]
	public static int SP7_Fin_Type_inx;

	[NonSerialized]
	public static int Prix_Bell_Add = 50000;

	[NonSerialized]
	public static int Prix_Cherry_Add = 5000;

	[NonSerialized]
	public static int ShowMode = 1;

	[NonSerialized]
	public static int[] Fin_SP7 = new int[] { 8, 9, 8, 9, 8, 9, 8, 9, 8 };

	[NonSerialized]
	public static int[] Fin_SP7_XY = new int[] { 1, 3, 5, 7, 0, 2, 4, 6, 8 };

	/// <summary>
	/// These three tables are mixed on purpose of the code's checks: no table is a single symbol,
	/// so Check_AllDesk skips its all-same test and scores the board as bars (10), sevens (11) or
	/// fruit (12).
	/// </summary>
	[NonSerialized]
	public static int[] Fin_All_Any7 = new int[] { 8, 8, 9, 9, 8, 8, 9, 9, 8 };

	[NonSerialized]
	public static int[] Fin_All_AnyBAR = new int[] { 5, 6, 5, 6, 7, 6, 7, 5, 6 };

	[NonSerialized]
	public static int[] Fin_All_Fruit = new int[] { 1, 0, 2, 3, 0, 1, 0, 2, 3 };

	/// <summary>
	/// Get_Normal_Fin picks entries uniformly, so repeated values are likelier; 8 and 9 each appear
	/// once in 40.
	/// </summary>
	[NonSerialized]
	public static UnityScript.Lang.Array FinList_M1 = new UnityScript.Lang.Array(new object[] { 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 6, 6, 7, 7, 8, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 6, 6, 7, 7, 9 });

	/// <summary>
	/// Here 8 and 9 each appear once in 16, so sevens are far likelier than from FinList_M1.
	/// </summary>
	[NonSerialized]
	public static UnityScript.Lang.Array FinList_M77 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 1, 1, 2, 2, 3, 3 });

	/// <summary>
	/// Counts losing spins since the last full-board win; above 150 a bar, seven or fruit board is
	/// forced.
	/// </summary>
	[NonSerialized]
	public static int No_All_cnt;

	/// <summary>
	/// Above 500 a full board of symbol 0, 1 or 2 is forced.
	/// </summary>
	[NonSerialized]
	public static int No_AllBIG_cnt;

	/// <summary>
	/// While positive, Small_Rate drops to 50; it counts down only on losing spins and is refilled
	/// when WinLost is high.
	/// </summary>
	[NonSerialized]
	public static int Small_Rate_cnt;

	[NonSerialized]
	public static int Small_Rate = 70;

	/// <summary>
	/// Counts down on losing spins; a seven pattern may only be drawn at 0, after which it is reset
	/// to 30-99.
	/// </summary>
	[NonSerialized]
	public static int Next_SP7_Cnt = 5;

	/// <summary>
	/// Seven counts passed to Get_SP7_Fin in order; the cursor SP7_Fin_Type_inx persists and wraps
	/// to 0.
	/// </summary>
	[NonSerialized]
	public static UnityScript.Lang.Array SP7_Fin_Type = new UnityScript.Lang.Array(new object[] { 2, 2, 2, 7, 2, 3, 3, 2, 5, 3, 3, 2, 2, 4, 2, 2, 2, 5, 2, 2, 2, 6, 2, 2, 2, 2, 3, 7, 2, 2, 2, 2, 8, 2, 2, 2, 3, 3, 3, 4, 2, 2, 5, 2, 3, 3, 2, 6 });

	[NonSerialized]
	public static UnityScript.Lang.Array LineData = new UnityScript.Lang.Array(new object[] { new int[] { 3, 4, 5 }, new int[] { 0, 1, 2 }, new int[] { 6, 7, 8 }, new int[] { 0, 4, 8 }, new int[] { 6, 4, 2 }, new int[] { 0, 3, 6 }, new int[] { 1, 4, 7 }, new int[] { 2, 5, 8 } });

	[NonSerialized]
	public static string[] Any7Name = new string[] { "紅藍7", "紅7", "藍7" };

	[NonSerialized]
	public static string[] LineName = new string[] { "荔枝", "橘子", "葡萄", "西瓜", "桃子", "1BAR", "2BAR", "3BAR", "紅7", "藍7", "ANY 7", "ANY BAR", "荔枝X2", "荔枝X1" };

	public static void Load_GameData()
	{
		GameData.MyCredit = UnityEngine.PlayerPrefs.GetInt("MyS8_Credit");
		Prix_Bell_Cnt = UnityEngine.PlayerPrefs.GetInt("Prix_Bell_Cnt");
		Prix_Cherry_Cnt = UnityEngine.PlayerPrefs.GetInt("Prix_Cherry_Cnt");
		WinLost = UnityEngine.PlayerPrefs.GetInt("WinLost");
		SP7_Fin_Type_inx = UnityEngine.PlayerPrefs.GetInt("SP7_Fin_Type_inx");
		No_All_cnt = UnityEngine.PlayerPrefs.GetInt("No_All_cnt");
		No_AllBIG_cnt = UnityEngine.PlayerPrefs.GetInt("No_AllBIG_cnt");
		// Random.Range with ints excludes its upper bound, so this gives 300-499 and the next
		// branch 200-299.
		if (WinLost > 1000000)
		{
			Small_Rate_cnt = UnityEngine.Random.Range(300, 500);
		}
		else if (WinLost > 500000)
		{
			Small_Rate_cnt = UnityEngine.Random.Range(200, 300);
		}
	}

	public static void Save_GameData()
	{
		// Credit, Small_Rate_cnt and Next_SP7_Cnt are not written here.
		UnityEngine.PlayerPrefs.SetInt("Prix_Bell_Cnt", Prix_Bell_Cnt);
		UnityEngine.PlayerPrefs.SetInt("Prix_Cherry_Cnt", Prix_Cherry_Cnt);
		UnityEngine.PlayerPrefs.SetInt("WinLost", WinLost);
		UnityEngine.PlayerPrefs.SetInt("SP7_Fin_Type_inx", SP7_Fin_Type_inx);
		UnityEngine.PlayerPrefs.SetInt("No_All_cnt", No_All_cnt);
		UnityEngine.PlayerPrefs.SetInt("No_AllBIG_cnt", No_AllBIG_cnt);
		UnityEngine.PlayerPrefs.Save();
		UnityEngine.Debug.Log("WinLost:" + WinLost);
	}

	public static void Get_WinScore()
	{
		WinScore = 0;
		WinNote_Txt = string.Empty;
		// A full-board win pays BetScore times Rate_All, for example 80 × 40 = 3200 for all bars.
		// Slots 0-8 are then zero, because Check_AllDesk reset them and the line checks were
		// skipped.
		if ((LineWin[9]) > 0)
		{
			WinScore = BetScore * (Rate_All[LineWinType[9]]);
			WinNote_Txt = "ALL " + AllName[LineWinType[9]];
		}
		var i = 0;
		while (i < 8)
		{
			if ((LineWin[i]) > 0)
			{
				// Example: BetLine[i] = 2, type 10 (rate 50) and BetOne 5 add 500.
				WinScore += (BetLine[i] * Rate_Line[LineWinType[i]]) * BetOne;
				if (((LineWinType[i]) == 12) && (Prix_Cherry_Cnt < 7))
				{
					Prix_Cherry_Cnt++;
				}
				if (((LineWinType[i]) == 4) && (Prix_Bell_Cnt < 3))
				{
					Prix_Bell_Cnt++;
				}
			}
			i++;
		}
		if ((LineWin[8]) > 0)
		{
			if ((LineWinType[8]) == 1)
			{
				// Example: two red and one blue seven give count 3 and Rate_Any7[1] = 2, adding
				// BetScore × 2.
				WinScore += BetScore * (Rate_Any7[(LineWin[8]) - 2]);
			}
			if ((LineWinType[8]) == 2)
			{
				WinScore += BetScore * (Rate_Red7[(LineWin[8]) - 2]);
			}
			if ((LineWinType[8]) == 3)
			{
				WinScore += BetScore * (Rate_Blue7[(LineWin[8]) - 2]);
			}
		}
		// Rises when a spin pays more than the bet, so a high value means the player is ahead.
		WinLost += WinScore - BetScore;
		S8Data.Save_GameData();
		// Starts a reduced-rate stretch only when none is running; if the first check sets it, the
		// 500,000 check sees a nonzero count and does nothing.
		if ((WinLost > 1000000) && (Small_Rate_cnt == 0))
		{
			Small_Rate_cnt = UnityEngine.Random.Range(300, 500);
		}
		if ((WinLost > 500000) && (Small_Rate_cnt == 0))
		{
			Small_Rate_cnt = UnityEngine.Random.Range(200, 300);
		}
	}

	public static void Get_OneLine_Fin()
	{
		Get_Non_Fin();
		// Example: i = 3 picks line (0,4,8) and copies the symbol now in cell 3 into cells 0, 4
		// and 8, so the copied cell need not lie on the line.
		int i = UnityEngine.Random.Range(0, 8);
		int[] m = (int[])LineData[i];
		Roll_Fin[m[0]] = Roll_Fin[i];
		Roll_Fin[m[1]] = Roll_Fin[i];
		Roll_Fin[m[2]] = Roll_Fin[i];
	}

	public static void Get_SmallWin_Fin()
	{
		Get_Non_Fin();
		UnityScript.Lang.Array lineStart = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 6 });
		// Cells 0, 1, 2, 3 and 6 start all eight lines, so a 0 there gives type 13, or type 12 if
		// the next cell is also 0. In 30% of cases two draws are made, which may hit the same
		// cell.
		if ((UnityEngine.Random.Range(0, 10)) < 7)
		{
			Roll_Fin[(int)lineStart[UnityEngine.Random.Range(0, lineStart.length)]] = 0;
		}
		else
		{
			Roll_Fin[(int)lineStart[UnityEngine.Random.Range(0, lineStart.length)]] = 0;
			Roll_Fin[(int)lineStart[UnityEngine.Random.Range(0, lineStart.length)]] = 0;
		}
	}

	public static void Get_Non_Fin()
	{
		// Two fixed layouts, each chosen half the time. In both, cells 0, 1, 2, 3 and 6 never get
		// 0, so leading-0 wins need Get_SmallWin_Fin.
		if ((UnityEngine.Random.Range(0, 10)) < 5)
		{
			Roll_Fin[0] = UnityEngine.Random.Range(1, 3);
			Roll_Fin[1] = UnityEngine.Random.Range(3, 6);
			Roll_Fin[2] = UnityEngine.Random.Range(5, 7);
			Roll_Fin[3] = UnityEngine.Random.Range(5, 7);
			Roll_Fin[4] = UnityEngine.Random.Range(3, 5);
			Roll_Fin[5] = UnityEngine.Random.Range(0, 3);
			Roll_Fin[6] = UnityEngine.Random.Range(1, 5);
			Roll_Fin[7] = UnityEngine.Random.Range(5, 10);
			Roll_Fin[8] = UnityEngine.Random.Range(5, 7);
		}
		else
		{
			Roll_Fin[0] = UnityEngine.Random.Range(3, 6);
			Roll_Fin[1] = UnityEngine.Random.Range(5, 7);
			Roll_Fin[2] = UnityEngine.Random.Range(1, 3);
			Roll_Fin[3] = UnityEngine.Random.Range(1, 3);
			Roll_Fin[4] = UnityEngine.Random.Range(0, 3);
			Roll_Fin[5] = UnityEngine.Random.Range(5, 10);
			Roll_Fin[6] = UnityEngine.Random.Range(5, 8);
			Roll_Fin[7] = UnityEngine.Random.Range(0, 5);
			Roll_Fin[8] = UnityEngine.Random.Range(0, 3);
		}
	}

	/// <summary>
	/// The first num cells of fin get sevens and the rest get 1..7. Type 89 alternates 8 and 9 via
	/// Fin_SP7, while 8 or 9 uses one kind. fin is read from a random start with wrap-around.
	/// Fin_SP7_XY fills cells 1, 3, 5 and 7 first, so sevens land on edge cells before corners and
	/// centre.
	/// </summary>
	public static void Get_SP7_Fin(int num, int type)
	{
		int i = default(int);
		int j = default(int);
		var fin = new int[9];
		i = 0;
		while (i < 9)
		{
			if (i < num)
			{
				if ((type) == 89)
				{
					fin[i] = Fin_SP7[i];
				}
				if ((type) == 8)
				{
					fin[i] = 8;
				}
				if ((type) == 9)
				{
					fin[i] = 9;
				}
			}
			else
			{
				// Fillers are 1-7, so they add no sevens and no 0s.
				fin[i] = UnityEngine.Random.Range(1, 8);
			}
			i++;
		}
		// Example: num 3, type 89 and j = 8 put fin[8] (a filler) in cell 1, then 8, 9 and 8 in
		// cells 3, 5 and 7.
		j = UnityEngine.Random.Range(0, 9);
		i = 0;
		while (i < 9)
		{
			Roll_Fin[Fin_SP7_XY[i]] = fin[j];
			j++;
			if ((j) == 9)
			{
				j = 0;
			}
			i++;
		}
	}

	public static void Get_All_Fin(int type)
	{
		int i = default(int);
		int j = default(int);
		// Types 0-9 fill every cell; 10-12 copy a table rotated from a random start.
		if ((type) < 10)
		{
			i = 0;
			while (i < 9)
			{
				Roll_Fin[i] = type;
				i++;
			}
		}
		if ((type) == 10)
		{
			j = UnityEngine.Random.Range(0, 9);
			i = 0;
			while (i < 9)
			{
				Roll_Fin[i] = Fin_All_AnyBAR[j];
				j++;
				if ((j) == 9)
				{
					j = 0;
				}
				i++;
			}
		}
		if ((type) == 11)
		{
			j = UnityEngine.Random.Range(0, 9);
			i = 0;
			while (i < 9)
			{
				Roll_Fin[i] = Fin_All_Any7[j];
				j++;
				if ((j) == 9)
				{
					j = 0;
				}
				i++;
			}
		}
		if ((type) == 12)
		{
			j = UnityEngine.Random.Range(0, 9);
			i = 0;
			while (i < 9)
			{
				Roll_Fin[i] = Fin_All_Fruit[j];
				j++;
				if ((j) == 9)
				{
					j = 0;
				}
				i++;
			}
		}
	}

	public static void Get_Normal_Fin(UnityScript.Lang.Array FinList)
	{
		int i = default(int);
		i = 0;
		while (i < 9)
		{
			// Each cell is drawn on its own, so the same list can also yield line wins.
			Roll_Fin[i] = (int)FinList[UnityEngine.Random.Range(0, FinList.length)];
			i++;
		}
	}

	public static void Get_Roll_Fin(int _BetOne, int _Bet, int[] _LineBet)
	{
		WinBlueBoxClear = 1;
		BetOne = _BetOne;
		BetScore = _Bet;
		BetLine = _LineBet;
		var isAllFin = false;
		var j = default(int);
		// Random.Range(0, 300) yields 0-299, so this is 16 in 300, about 5.3%.
		if ((UnityEngine.Random.Range(0, 300)) <= 15)
		{
			j = UnityEngine.Random.Range(0, 13);
			S8Data.Get_All_Fin(j);
			isAllFin = true;
			No_All_cnt = 0;
			// Only boards of symbol 0-2 reset the big-symbol drought.
			if ((j) < 3)
			{
				No_AllBIG_cnt = 0;
			}
		}
		else if ((No_All_cnt) > 150)
		{
			j = UnityEngine.Random.Range(10, 13);
			S8Data.Get_All_Fin(j);
			isAllFin = true;
			No_All_cnt = 0;
		}
		else if ((No_AllBIG_cnt) > 500)
		{
			j = UnityEngine.Random.Range(0, 3);
			S8Data.Get_All_Fin(j);
			isAllFin = true;
			No_All_cnt = 0;
			No_AllBIG_cnt = 0;
		}
		if (!(isAllFin))
		{
			if ((Small_Rate_cnt) > 0)
			{
				Small_Rate = 50;
			}
			else
			{
				Small_Rate = 70;
			}
			// Bands of rnd 0-99: 0-5 one line, 6-10 the seven-rich list, 11-15 the seven pattern
			// only when Next_SP7_Cnt is 0 (otherwise these values fall into the 11-25 FinList_M1
			// band), up to Small_Rate a small win, and above it a loss.
			int rnd = UnityEngine.Random.Range(0, 100);
			if ((rnd) <= 5)
			{
				S8Data.Get_OneLine_Fin();
			}
			else if ((rnd) <= 10)
			{
				S8Data.Get_Normal_Fin(FinList_M77);
			}
			else if (((rnd) <= 15) && ((Next_SP7_Cnt) == 0))
			{
				Next_SP7_Cnt = UnityEngine.Random.Range(30, 100);
				int rnd7 = UnityEngine.Random.Range(0, 100);
				if ((rnd7) <= 50)
				{
					S8Data.Get_SP7_Fin((int)SP7_Fin_Type[SP7_Fin_Type_inx], 89);
				}
				else if ((rnd7) <= 85)
				{
					S8Data.Get_SP7_Fin((int)SP7_Fin_Type[SP7_Fin_Type_inx], 8);
				}
				else
				{
					S8Data.Get_SP7_Fin((int)SP7_Fin_Type[SP7_Fin_Type_inx], 9);
				}
				SP7_Fin_Type_inx++;
				if ((SP7_Fin_Type_inx) >= SP7_Fin_Type.length)
				{
					SP7_Fin_Type_inx = 0;
				}
			}
			else if ((rnd) <= 25)
			{
				S8Data.Get_Normal_Fin(FinList_M1);
			}
			else if ((rnd) <= Small_Rate)
			{
				S8Data.Get_SmallWin_Fin();
			}
			else
			{
				S8Data.Get_Non_Fin();
				// Drought and countdown counters move only on this losing branch.
				No_All_cnt++;
				No_AllBIG_cnt++;
				if ((Small_Rate_cnt) > 0)
				{
					Small_Rate_cnt--;
				}
				if ((Next_SP7_Cnt) > 0)
				{
					Next_SP7_Cnt--;
				}
			}
		}
		// Check_Line reallocates LineWin and LineWinType, so Check_Any77 must run after it or slot
		// 8 would be wiped.
		S8Data.Check_AllDesk();
		if ((LineWin[9]) == 0)
		{
			S8Data.Check_Line();
			S8Data.Check_Any77();
		}
		S8Data.Get_WinScore();
	}

	public static void Check_Any77()
	{
		int i = default(int);
		var red7 = 0;
		var blue7 = 0;
		LineWinType[8] = 0;
		LineWin[8] = 0;
		Roll_WinAny7 = new int[9];
		i = 0;
		while (i < 9)
		{
			if ((Roll_Fin[i]) == 8)
			{
				red7++;
				Roll_WinAny7[i] = 1;
			}
			if ((Roll_Fin[i]) == 9)
			{
				blue7++;
				Roll_WinAny7[i] = 1;
			}
			i++;
		}
		// Red and blue together pay from two sevens total; a single colour needs at least two, and
		// a lone seven pays nothing.
		if (((red7) > 0) && ((blue7) > 0))
		{
			LineWinType[8] = 1;
			LineWin[8] = red7 + blue7;
		}
		else if (((red7) > 1) && ((blue7) == 0))
		{
			LineWinType[8] = 2;
			LineWin[8] = red7;
		}
		else if (((red7) == 0) && ((blue7) > 1))
		{
			LineWinType[8] = 3;
			LineWin[8] = blue7;
		}
		if ((LineWinType[8]) > 0)
		{
			UnityEngine.Debug.Log("Any " + Any7Name[LineWinType[8] - 1] + " : " + LineWin[8]);
		}
	}

	public static void Check_Line()
	{
		int i = default(int);
		LineWin = new int[10];
		LineWinType = new int[10];
		for (i = 0; i < 8; i++)
		{
			int[] m = (int[])LineData[i];
			// Equal symbols are tested first, so three red sevens score type 8 rather than 10, and
			// three equal bars score 5-7 rather than 11.
			if (((Roll_Fin[m[0]]) == (Roll_Fin[m[1]])) && ((Roll_Fin[m[1]]) == (Roll_Fin[m[2]])))
			{
				LineWin[i] = 1;
				LineWinType[i] = Roll_Fin[m[0]];
			}
			else
			{
				if (((Roll_Fin[m[0]]) == 9) || ((Roll_Fin[m[0]]) == 8))
				{
					if (((Roll_Fin[m[1]]) == 9) || ((Roll_Fin[m[1]]) == 8))
					{
						if (((Roll_Fin[m[2]]) == 9) || ((Roll_Fin[m[2]]) == 8))
						{
							LineWin[i] = 1;
							LineWinType[i] = 10;
							continue;
						}
					}
				}
				if (((Roll_Fin[m[0]]) <= 7) && ((Roll_Fin[m[0]]) >= 5) && ((Roll_Fin[m[1]]) <= 7) && ((Roll_Fin[m[1]]) >= 5) && ((Roll_Fin[m[2]]) <= 7) && ((Roll_Fin[m[2]]) >= 5))
				{
					LineWin[i] = 1;
					LineWinType[i] = 11;
				}
				else if ((Roll_Fin[m[0]]) == 0 && (Roll_Fin[m[1]]) == 0)
				{
					LineWin[i] = 1;
					LineWinType[i] = 12;
				}
				else if ((Roll_Fin[m[0]]) == 0)
				{
					LineWin[i] = 1;
					LineWinType[i] = 13;
				}
			}
		}
		i = 0;
		while (i < 8)
		{
			if ((LineWin[i]) > 0)
			{
				UnityEngine.Debug.Log("Line:" + (i + 1).ToString() + " 中: " + LineName[LineWinType[i]]);
			}
			i++;
		}
	}

	public static void Check_AllDesk()
	{
		// Starts at 1 because cell 0 always matches itself. The tests run from most to least
		// specific and return early, so an all-red board pays Rate_All[8], not [11].
		var cnt = 1;
		var i = default(int);
		LineWin = new int[10];
		LineWinType = new int[10];
		i = 1;
		while (i < 9)
		{
			if ((Roll_Fin[i]) == (Roll_Fin[0]))
			{
				cnt++;
			}
			i++;
		}
		if ((cnt) == 9)
		{
			LineWin[9] = 1;
			LineWinType[9] = Roll_Fin[0];
			return;
		}
		cnt = 0;
		i = 0;
		while (i < 9)
		{
			if (((Roll_Fin[i]) < 8) && ((Roll_Fin[i]) > 4))
			{
				cnt++;
			}
			i++;
		}
		if ((cnt) == 9)
		{
			LineWin[9] = 1;
			LineWinType[9] = 10;
			return;
		}
		cnt = 0;
		i = 0;
		while (i < 9)
		{
			// Any fruit values 0-4 count, so an all-fruit board with different fruits still pays
			// type 12.
			if ((Roll_Fin[i]) < 5)
			{
				cnt++;
			}
			i++;
		}
		if ((cnt) == 9)
		{
			LineWin[9] = 1;
			LineWinType[9] = 12;
			return;
		}
		cnt = 0;
		i = 0;
		while (i < 9)
		{
			if (((Roll_Fin[i]) == 8) || ((Roll_Fin[i]) == 9))
			{
				cnt++;
			}
			i++;
		}
		if ((cnt) == 9)
		{
			LineWin[9] = 1;
			LineWinType[9] = 11;
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
