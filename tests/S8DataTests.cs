// J22: the spin engine's rules, through S8Data itself. Lines: 1 = cells 3,4,5; 2 = 0,1,2; 3 = 6,7,8; 4 = 0,4,8.
using System;
using Xunit;

/// <summary>
/// Checks S8Data's win rules directly on grids written into Roll_Fin, without the scene.
/// Check_AllDesk judges the whole grid, Check_Line the four lines, Check_Any77 the sevens, and
/// Get_WinScore turns their results into a score. Other tests cover the drought-forced win in
/// Get_Roll_Fin and the save and load of the counters through the prefs file.
/// </summary>
public class S8DataTests : GameTest {
	/// <summary>
	/// The first nine values become the grid. Cells are numbered row by row, 0 to 8.
	/// </summary>
	static void Grid(params int[] cells) { Array.Copy(cells, S8Data.Roll_Fin, 9); }

	[Theory]
	[InlineData(new[] { 5, 5, 5, 5, 5, 5, 5, 5, 5 }, 1, 5)]
	[InlineData(new[] { 5, 6, 7, 7, 6, 5, 5, 6, 7 }, 1, 10)]
	[InlineData(new[] { 0, 1, 2, 3, 4, 0, 1, 2, 3 }, 1, 12)]
	[InlineData(new[] { 8, 9, 8, 9, 8, 9, 8, 9, 8 }, 1, 11)]
	[InlineData(new[] { 8, 9, 8, 9, 8, 9, 8, 9, 7 }, 0, 0)]
	public void CheckAllDeskKeepsAUniformSymbolThenFindsAllBarsFruitsOrSevens(int[] cells, int win, int type) {
		Grid(cells);
		S8Data.Check_AllDesk();
		Assert.Equal(win, S8Data.LineWin[9]);
		Assert.Equal(type, S8Data.LineWinType[9]);
	}

	[Theory]
	[InlineData(11, "ALL ANY 7", 200)]
	[InlineData(12, "ALL 水果盤", 15)]
	public void AMixedWholeGridIsFoundNamedAndPaidAsTheTypeThatDrewIt(int type, string name, int rate) {
		// Get_All_Fin draws a grid of the given type. It is paid at bet × rate: 80 × 200 = 16000
		// and 80 × 15 = 1200.
		S8Data.Get_All_Fin(type);
		S8Data.Check_AllDesk();
		S8Data.BetScore = 80;
		S8Data.Get_WinScore();
		Assert.Equal((type, name, 80 * rate), (S8Data.LineWinType[9], S8Data.WinNote_Txt, S8Data.WinScore));
	}

	[Fact]
	public void CheckLineRanksThreeOfAKindThenSevensBarsAndCherries() {
		Grid(0, 0, 3, 4, 4, 4, 8, 9, 8);
		S8Data.Check_Line();
		Assert.Equal(new[] { 4, 12, 10, 13 }, S8Data.LineWinType[0..4]);
		Grid(1, 2, 3, 5, 6, 7, 9, 9, 9);
		S8Data.Check_Line();
		Assert.Equal(new[] { 1, 0, 1, 0 }, S8Data.LineWin[0..4]);
		Assert.Equal(new[] { 11, 0, 9 }, S8Data.LineWinType[0..3]);
	}

	[Theory]
	[InlineData(new[] { 8, 9, 1, 1, 1, 1, 1, 1, 1 }, 1, 2)]
	[InlineData(new[] { 8, 8, 8, 1, 1, 1, 1, 1, 1 }, 2, 3)]
	[InlineData(new[] { 9, 9, 1, 1, 1, 1, 1, 1, 1 }, 3, 2)]
	[InlineData(new[] { 1, 1, 1, 1, 8, 1, 1, 1, 1 }, 0, 0)]
	public void CheckAny77NeedsOneOfEachKindOrTwoOfOne(int[] cells, int type, int count) {
		Grid(cells);
		S8Data.Check_Any77();
		Assert.Equal(type, S8Data.LineWinType[8]);
		Assert.Equal(count, S8Data.LineWin[8]);
	}

	[Fact]
	public void GetWinScoreSumsLinesAndSevensAndCapsTheBonusCounters() {
		S8Data.BetOne = 10;
		S8Data.BetScore = 80;
		S8Data.BetLine = new[] { 1, 2, 1, 1, 1, 1, 1, 1 };
		S8Data.LineWin = new[] { 1, 1, 0, 0, 0, 0, 0, 0, 3, 0 };
		S8Data.LineWinType = new[] { 12, 4, 0, 0, 0, 0, 0, 0, 2, 0 };
		S8Data.Prix_Cherry_Cnt = 7;
		S8Data.Prix_Bell_Cnt = 2;
		S8Data.Get_WinScore();
		Assert.Equal(1 * 5 * 10 + 2 * 20 * 10 + 80 * 4, S8Data.WinScore);
		Assert.Equal(7, S8Data.Prix_Cherry_Cnt);
		Assert.Equal(3, S8Data.Prix_Bell_Cnt);
		// WinLost starts at 0 after Restart and gains the win less the bet: 770 − 80 = 690.
		Assert.Equal(770 - 80, Saved("WinLost"));
	}

	[Fact]
	public void ALongDroughtForcesAWholeGridWinPaidOnTheBet() {
		// A count of 151 rounds without a whole-grid win forces one. The count then resets, and
		// the win is paid at the total bet times that type's Rate_All entry.
		S8Data.No_All_cnt = 151;
		S8Data.Get_Roll_Fin(10, 80, new[] { 1, 1, 1, 1, 1, 1, 1, 1 });
		Assert.Equal(1, S8Data.LineWin[9]);
		Assert.Equal(0, S8Data.No_All_cnt);
		Assert.Equal(80 * S8Data.Rate_All[S8Data.LineWinType[9]], S8Data.WinScore);
		Assert.Equal(S8Data.WinScore - 80, S8Data.WinLost);
	}

	[Theory]
	[InlineData(1200000, 300, 500)]
	[InlineData(600000, 200, 300)]
	public void SavedDataLoadsBackAfterARestartAndWinLostSetsTheSmallRateCount(int winLost, int min, int max) {
		S8Data.Prix_Bell_Cnt = 2;
		S8Data.Prix_Cherry_Cnt = 6;
		S8Data.WinLost = winLost;
		S8Data.SP7_Fin_Type_inx = 9;
		S8Data.No_All_cnt = 40;
		S8Data.No_AllBIG_cnt = 400;
		UnityEngine.PlayerPrefs.SetInt("MyS8_Credit", 777);
		S8Data.Save_GameData();
		// Restart wipes every static, so the asserted values can only come from the prefs saved
		// just before.
		Restart();
		S8Data.Load_GameData();
		Assert.Equal(new[] { 777, 2, 6, winLost, 9, 40, 400 }, new[] { GameData.MyCredit, S8Data.Prix_Bell_Cnt, S8Data.Prix_Cherry_Cnt,
			S8Data.WinLost, S8Data.SP7_Fin_Type_inx, S8Data.No_All_cnt, S8Data.No_AllBIG_cnt });
		// A WinLost of 1200000 draws Small_Rate_cnt from 300 to 499, and 600000 draws it from 200
		// to 299.
		Assert.InRange(S8Data.Small_Rate_cnt, min, max - 1);
	}
}
