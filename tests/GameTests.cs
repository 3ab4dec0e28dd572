// J7 to J19: the slot machine, played through the example's scene and commands.
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the slot machine end to end. Each test enters the English game from a fresh lobby and
/// drives it with click, tap and wait commands. It then checks screen texts, sprites and buttons,
/// the static state in S8Data and GameData, the credit saved to the prefs file, and the flow
/// transitions written to the log. The flow name read from S8Fruit_Play, such as Wait_Play,
/// Roll_Start, Roll_RunIng, Show_Win or Cmp_Big_Small, is what most steps wait on. Outcomes are
/// random, so tests spin until a win or a loss comes and take their expectations from S8Data's own
/// results.
/// </summary>
public class GameTests : GameTest {
	[Theory]
	[InlineData(10000, 1600, "2/3 = 50000", "0/7 = 5000")]
	[InlineData(600000, 4000, "2/3 = 100000", "0/7 = 10000")]
	[InlineData(1200000, 7200, "2/3 = 300000", "0/7 = 30000")]
	public void TheGameLoadsTheSavedDataAndTheCreditSetsTheBetMaxAndBonuses(int credit, int betMax, string bell, string cherry) {
		PlayerPrefs.SetInt("MyS8_Credit", credit);
		PlayerPrefs.SetInt("Prix_Bell_Cnt", 2);
		Enter();
		Assert.Equal(betMax, GameData.MyBetMax);
		Assert.Equal(bell, Text("Txt_PrixBell"));
		Assert.StartsWith(cherry, Text("Txt_PrixCherry"));
		Assert.Equal(credit.ToString(), Text("Txt_Credit"));
		// One chip on each of the 8 lines at 10 per chip makes 8 × 1 × 10 = 80.
		Assert.Equal("80", Text("Txt_TotalBet"));
		Assert.All(Enumerable.Range(0, 8), i => Assert.Equal("1", Text("MyBet" + i)));
		Assert.All(Enumerable.Range(0, 9), i => Assert.StartsWith("Roll_Tx", Sprite("MyImg00_" + i)));
		Assert.Equal("Ads: 49", Text("Txt_AdsCnt"));
		// Flow changes are logged as "from-->to", so the captured console proves the game passed
		// from PA_Ini to Wait_Play.
		Assert.Contains("PA_Ini-->Wait_Play", Log.ToString());
	}

	[Fact]
	public void BetOneAddsOneALineAndBetMaxFillsTheMax() {
		Enter();
		Run("click MyBTN_BetOne");
		// Every line goes from 1 to 2, so the total is 8 × 2 × 10 = 160.
		Assert.Equal(("2", "160"), (Text("MyBet0"), Text("Txt_TotalBet")));
		Run("click MyBTN_BetMax");
		// At credit 10000 the max is 1600, which is 20 per line: 8 × 20 × 10 = 1600.
		Assert.Equal(("20", "1600"), (Text("MyBet7"), Text("Txt_TotalBet")));
		Run("click MyBTN_BetOne");
		// A press past the max wraps every line back to 1, so the total returns to 80.
		Assert.Equal(("1", "80"), (Text("MyBet0"), Text("Txt_TotalBet")));
	}

	[Fact]
	public void ABetPressOutsideWaitPlayDoesNothing() {
		Enter();
		// The Play press starts a spin first, so none of the later bet presses may change the
		// total.
		Run("click MyBTN_Play", "click MyBTN_Auto", "click MyBTN_AutoIng", "click MyBTN_BetOne", "click MyBTN_BetMax");
		Assert.True(Get<Button>("MyBTN_BetOne").interactable);
		Assert.Equal("80", Text("Txt_TotalBet"));
	}

	[Fact]
	public void ASpinChargesTheBetAndTheReelsStopOnTheResult() {
		Enter();
		Run("click MyBTN_Play");
		// The default credit of 10000 less the bet of 80 is charged and saved as soon as Play is
		// pressed, before the reels stop.
		Assert.Equal(9920, Saved("MyS8_Credit"));
		Assert.Equal("9920", Text("Txt_Credit"));
		Assert.False(Get<Button>("MyBTN_BetOne").interactable);
		WaitFor("Show_Win");
		Assert.All(Enumerable.Range(0, 9), i => Assert.Equal("Roll_Tx" + S8Data.Roll_Fin[i], Sprite("MyImg00_" + i)));
	}

	[Fact]
	public void AWinShowsItsScoreLinesBoxesAndLightsAndOpensTheChoices() {
		Enter();
		Spin(true);
		Assert.Equal(S8Data.WinScore.ToString(), Text("Txt_WinScore"));
		Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(S8Data.LineWin[i] > 0, Find("Line0" + (i + 1) + "(Clone)") != null));
		// LineWin[9] flags a whole-grid win and LineWinType[9] gives its type; -1 stands for no
		// whole-grid win.
		int whole = S8Data.LineWin[9] > 0 ? S8Data.LineWinType[9] : -1;
		// A whole-grid type above 9 boxes all 9 cells. An any-7 win adds one box per cell counted
		// in Roll_WinAny7. All() walks every object tree, so each box is counted once.
		int boxes = (whole > 9 ? 9 : 0) + (S8Data.LineWin[8] > 0 ? S8Data.Roll_WinAny7.Sum() : 0);
		Assert.Equal(boxes, All().Count(g => g.name.StartsWith("WinBox0")));
		// Types 0 to 9 show animation Ani_0 numbered type + 1, for example type 4 shows Ani_05.
		Assert.Equal(whole >= 0 && whole <= 9, Find("Ani_0" + (whole + 1) + "(Clone)") != null);
		Assert.NotNull(Find("MyLight_R"));
		Assert.True(Get<Button>("MyBTN_Big").interactable && Get<Button>("MyBTN_Small").interactable && Get<Button>("MyBTN_Score").interactable);
	}

	[Fact]
	public void ARoundWithoutAWinGoesBackToWaitPlay() {
		Enter();
		Spin(false);
		Assert.NotNull(Find("MyBTN_Play"));
		Assert.Null(Find("MyBTN_Stop"));
		Assert.True(Get<Button>("MyBTN_BetOne").interactable);
		Assert.False(Get<Button>("MyBTN_Score").interactable);
	}

	[Fact]
	public void ASpinWithTooFewCreditsGrantsFreeChipsWhenNoVideoIsReady() {
		PlayerPrefs.SetInt("MyS8_Credit", 1000);
		Enter();
		// The 1600 max bet is more than the 1000 credit, so the spin is refused and the flow stays
		// in Wait_Play. With no video ready, 5000 free points are added at once: 1000 + 5000 =
		// 6000.
		Run("click MyBTN_BetMax", "click MyBTN_Play");
		Assert.Equal("Wait_Play", Flow);
		Assert.Equal(6000, Saved("MyS8_Credit"));
		Assert.Equal("Get Free Chips !\n\n+ 5000 Points", Text("TM_Text"));
	}

	[Fact]
	public void StopStopsEveryReelAtOnce() {
		Enter();
		// A wait of 0.4 seconds is enough to reach Show_Win only because Stop halts all nine reels
		// together.
		Run("click MyBTN_Play", "click MyBTN_Stop", "wait 0.4");
		Assert.Equal("Show_Win", Flow);
		Assert.All(Enumerable.Range(0, 9), i => Assert.Equal("Roll_Tx" + S8Data.Roll_Fin[i], Sprite("MyImg00_" + i)));
	}

	[Fact]
	public void AColumnButtonStopsItsColumnEarly() {
		Enter();
		// BTN_Stop03 stops the third column, cells 2, 5 and 8, while the other reels keep
		// spinning.
		Run("click MyBTN_Play", "click BTN_Stop03", "wait 0.5");
		Assert.Equal("Roll_RunIng", Flow);
		Assert.All(new[] { 2, 5, 8 }, i => Assert.Equal("Roll_Tx" + S8Data.Roll_Fin[i], Sprite("MyImg00_" + i)));
	}

	[Fact]
	public void ScoreCountsTheWinIntoTheCreditAndSavesIt() {
		Enter();
		Spin(true);
		int win = S8Data.WinScore, credit = GameData.MyCredit + win;
		// Score starts counting the win into the credit. A Big press during the count must leave
		// WinScore untouched.
		Run("click MyBTN_Score", "click MyBTN_Big");
		Assert.Equal(win, S8Data.WinScore);
		WaitFor("Wait_Play");
		Assert.Equal(credit, Saved("MyS8_Credit"));
		Assert.Equal("0", Text("Txt_WinScore"));
		// Once back in Wait_Play, Small and Score presses do nothing.
		Run("click MyBTN_Small", "click MyBTN_Score");
		Assert.Equal("Wait_Play", Flow);
	}

	[Fact]
	public void BigOrSmallDoublesTheWinOrLosesItAndEndsTheRound() {
		Enter();
		bool doubled = false;
		for (int round = 0; round < 20 && !doubled; round++) {
			Spin(true);
			// Presses alternate Big and Small. Each press either doubles WinScore and stays in
			// Cmp_Big_Small, or sets it to 0 and leaves. The loop ends on the first loss.
			for (int press = 0; Flow == "Cmp_Big_Small"; press++) {
				int win = S8Data.WinScore;
				Run(press % 2 == 0 ? "click MyBTN_Big" : "click MyBTN_Small");
				if (Flow == "Cmp_Big_Small") doubled = true;
				Assert.Equal(Flow == "Cmp_Big_Small" ? 2 * win : 0, S8Data.WinScore);
			}
			Run("click MyBTN_Score");
			// After a doubling or a loss, Score moves the flow to ck_BTN before it returns to
			// Wait_Play.
			Assert.Equal("ck_BTN", Flow);
			WaitFor("Wait_Play");
		}
		Assert.True(doubled);
	}

	[Fact]
	public void BellAndCherryBonusesPayAtTheRoundsEndAndCherriesGiveFiveFreeSpins() {
		PlayerPrefs.SetInt("Prix_Bell_Cnt", 3);
		PlayerPrefs.SetInt("Prix_Cherry_Cnt", 7);
		Enter();
		// A win stays open for the player, so Score closes it to let the round reach the bonus
		// payout.
		if (Roll()) Run("click MyBTN_Score");
		WaitFor("Add_WinSCore2");
		// A full bell count of 3/3 pays 50000 and a full cherry count of 7/7 pays 5000, each
		// scaled by bet over max bet: 50000 × 80 / 1600 + 5000 × 80 / 1600 = 2500 + 250 = 2750.
		Assert.Equal(50000 * 80 / 1600 + 5000 * 80 / 1600, S8Data.WinScore);
		Assert.NotNull(Find("MyPrix_A"));
		int credit = GameData.MyCredit + S8Data.WinScore;
		WaitFor("Wait_Play");
		Assert.Equal(credit, Saved("MyS8_Credit"));
		Assert.Equal("0/3 = 50000", Text("Txt_PrixBell"));
		Assert.Null(Find("MyPrix_B"));
		Run("click MyBTN_Play");
		Assert.Equal(credit, GameData.MyCredit);
		// The cherry bonus gives five free spins. This Play press uses one without charging the
		// credit, leaving "Free x4".
		Assert.Equal("Free x4", Text("Txt_FreeTimes"));
		Assert.True(Saved("Prix_Cherry_Cnt") < 7);
	}

	[Fact]
	public void TheBellBonusIsPaidAtTheHighestBet() {
		PlayerPrefs.SetInt("MyS8_Credit", 2000000);
		Enter();
		Run("click MyBTN_BetMax");
		Spin(true);
		// The bell count is set to full after the win is shown, so it pays when Score ends the
		// round. At the 2000000 tier and max bet, the bet-over-max scale is 1 and the full 300000
		// is paid.
		S8Data.Prix_Bell_Cnt = 3;
		Run("click MyBTN_Score");
		WaitFor("Add_WinSCore2");
		Assert.Equal(300000, S8Data.WinScore);
		int credit = GameData.MyCredit + 300000;
		Run("click MyBTN_Score");
		WaitFor("Wait_Play");
		Assert.Equal((0, credit), (S8Data.Prix_Bell_Cnt, Saved("MyS8_Credit")));
	}

	[Fact]
	public void AutoSpinsEveryHalfSecondCollectsWinsAndLocksTheBets() {
		Enter();
		Run("click MyBTN_Auto");
		Assert.Null(Find("MyBTN_Auto"));
		Assert.False(Get<Button>("MyBTN_BetMax").interactable);
		Assert.Equal(Color.gray, Get<Button>("MyBTN_BetOne").colors.normalColor);
		Run("wait 0.6");
		Assert.Equal("Roll_RunIng", Flow);
		Run("wait 30");
		string log = Log.ToString();
		// Thirty seconds of auto play must start at least three spins. Every win that reached the
		// Big/Small choice must also be collected automatically.
		Assert.True(Regex.Matches(log, "Wait_Play-->Roll_Start").Count >= 3);
		Assert.Equal(Regex.Matches(log, "Show_Win-->Cmp_Big_Small").Count, Regex.Matches(log, "Cmp_Big_Small-->Add_WinSCore").Count);
		Run("click MyBTN_AutoIng");
		Assert.NotNull(Find("MyBTN_Auto"));
		Assert.Equal(Color.white, Get<Button>("MyBTN_BetOne").colors.normalColor);
	}

	[Fact]
	public void TheFiftiethRoundGrants1000AndGoShowsTheWaitScreenThenCountsAgain() {
		// Ads_cnt of 1 makes this round the last of the count shown as "Ads: 49" on entry. When it
		// ends, 1000 is added, the GO box shows, and the count restarts at 50.
		Enter().Ads_cnt = 1;
		if (Roll()) Run("click MyBTN_Score");
		WaitFor("PA_Ini");
		int credit = GameData.MyCredit;
		Run("wait 0.1");
		Assert.Equal(credit + 1000, Saved("MyS8_Credit"));
		Assert.Equal(("PA_Ads_cnt", "GO"), (Flow, Text("TM_TextOK")));
		Run("tap AllMessage_OK", "wait 0.1");
		Assert.NotNull(Find("WaitUI"));
		Run("wait 1.6");
		Assert.Null(Find("WaitUI"));
		Assert.Equal(("Wait_Play", "Ads: 50"), (Flow, Text("Txt_AdsCnt")));
	}

	[Fact]
	public void ThePayTableHidesThePrizeBoardAndRaisesTheTopMenu() {
		Enter();
		Run("click MyBTN_PayTable", "wait 1");
		Assert.Null(Find("MyPrixBG"));
		// TopMenu starts at -480, so after one second it has only to be somewhere inside this
		// range.
		Assert.InRange(Get<Image>("TopMenu").rectTransform.localPosition.y, -430, 520);
		Run("click MyBTN_PayTable");
		Assert.NotNull(Find("MyPrixBG"));
		Assert.Equal(-480, Get<Image>("TopMenu").rectTransform.localPosition.y);
	}

	[Fact]
	public void SoundOffSilencesTheThreeSourcesAndSwapsTheSprite() {
		S8Fruit_Play game = Enter();
		// The three sources are private fields, so they are read by reflection from the game
		// instance.
		AudioSource[] sources = new[] { "Roll_Audio", "Sound_Audio", "Sound_Audio1" }
			.Select(n => (AudioSource)typeof(S8Fruit_Play).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game)).ToArray();
		Run("click MyBTN_SoundOff");
		Assert.Equal("Sound_Tx1", Sprite("MyBTN_SoundOff"));
		Assert.All(sources, s => Assert.Equal(0, s.volume));
		Run("click MyBTN_SoundOff");
		Assert.Equal("Sound_Tx0", Sprite("MyBTN_SoundOff"));
		Assert.All(sources, s => Assert.Equal(1, s.volume));
	}

	[Fact]
	public void FreeChipShowsTheNoVideoBoxOrTheOffer() {
		Enter();
		Run("click MyBTN_FreeChip");
		// The in-game message has one newline before its second sentence, the lobby's has two.
		Assert.Equal("Sorry！No Ad Video. \nPlease try again later!", Text("TM_Text"));
		Run("tap AllMessage_OK");
		AdmobInfo.IsVideoLoaded = "Yes";
		Run("click MyBTN_FreeChip");
		Assert.Equal(("Yes", "No"), (Text("TM_TextGO"), Text("TM_TextNO")));
		Assert.Null(Find("AllMessage_OK"));
	}

	[Fact]
	public void LeavingTheGameClearsItsEffectsAndReturnsToTheLobbyAfterTheSplash() {
		Enter();
		Spin(true);
		Run("click MyBTN_Exit");
		Assert.Equal("ExitS8Game", Flow);
		Assert.Null(Find("S8Fruit_Play_En(Clone)"));
		// All() checks the whole scene tree, so no win line, box or animation may survive anywhere
		// once the game closes.
		Assert.DoesNotContain(All(), g => g.name.StartsWith("Line0") || g.name.StartsWith("WinBox0") || g.name.StartsWith("Ani_0"));
		Assert.NotNull(Find("Loading(Clone)"));
		Run("wait 6");
		Assert.NotNull(Find("GameMenu(Clone)"));
	}
}
