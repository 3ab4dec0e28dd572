// J1 to J6: the splash, the lobby and its buttons, played through the example's scene and commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the start of the program: the blinking splash, the first save of the credit, and the lobby
/// it opens. They also cover the language settings and privacy screen, the free-points video offer,
/// the store links and exit. Each test sets its prefs, environment locale or AdmobInfo flags before
/// loading the scene, because the lobby reads them on start.
/// </summary>
public class LobbyTests : GameTest {
	[Fact]
	public void FirstLaunchSavesTheCreditAndTheSplashBlinksThenOpensTheLobby() {
		Scene.Load();
		Run("wait 0.35");
		Assert.Equal(10000, Saved("MyS8_Credit"));
		// At 0.35 seconds the splash's loading text is in its hidden blink phase.
		Assert.False(Get<Renderer>("TM_Loading").enabled);
		Run("wait 4.3");
		// At 4.65 seconds the lobby is still not open, and by 5.65 it is. The lobby is also kept
		// in GameData.GameMenu.
		Assert.Null(Find("GameMenu(Clone)"));
		Run("wait 1");
		Assert.Same(Find("GameMenu(Clone)"), GameData.GameMenu);
		Assert.Null(Find("Loading(Clone)"));
	}

	[Theory]
	[InlineData(79, 10000)]
	[InlineData(80, 80)]
	public void ASavedCreditUnder80IsSetBackTo10000(int saved, int credit) {
		PlayerPrefs.SetInt("MyS8_Credit", saved);
		Scene.Load();
		Run("wait 0.1");
		Assert.Equal(credit, GameData.MyCredit);
		Assert.Equal(credit, PlayerPrefs.GetInt("MyS8_Credit"));
	}

	[Fact]
	public void APendingInterstitialEndsTheSplashAfterSixBlinks() {
		AdmobInfo.IsAdInterstitial = "Yes";
		Scene.Load();
		// With an interstitial pending, the splash ends after six blinks, well before its usual
		// five seconds, and the interstitial is marked "Show".
		Run("wait 2.2");
		Assert.NotNull(Find("GameMenu(Clone)"));
		Assert.Equal("Show", AdmobInfo.IsAdInterstitial);
	}

	[Fact]
	public void TheLobbyShowsTheVersionTheLanguageAndThePrivacyScreen() {
		Lobby();
		Assert.Equal("V1.00.b1", Text("TM_Ver"));
		Assert.Equal(1, GameData.LanguageMode);
		Assert.NotNull(Find("M_En"));
		Assert.Null(Find("M_Tw"));
		Assert.NotNull(Find("PrivacyUI01(Clone)"));
		Assert.Equal("Hide", AdmobInfo.BannerCmd);
	}

	[Fact]
	public void AChineseSystemGivesLanguage0AndASavedPrivacyOkShowsNoPrivacyScreen() {
		Environment.SetEnvironmentVariable("LC_ALL", "zh_TW.UTF-8");
		// The privacy key is the bundle identifier followed by "_PrivacyOK".
		PlayerPrefs.SetInt(Application.bundleIdentifier + "_PrivacyOK", 1);
		Lobby();
		Assert.Equal(0, GameData.LanguageMode);
		Assert.NotNull(Find("M_Tw"));
		Assert.Null(Find("M_En"));
		Assert.Null(Find("PrivacyUI01(Clone)"));
		// With no privacy screen the banner command stays empty instead of "Hide".
		Assert.Equal("", AdmobInfo.BannerCmd);
	}

	[Fact]
	public void TheLanguageButtonsSwapTheirSpritesAndOkAppliesOnlyAPick() {
		Lobby();
		Run("click BTN_Set_Ok");
		Assert.NotNull(Find("Set_UI"));
		Run("click MyBTN_EN");
		// The picked button takes the pressed sprite, BtnImage3 for EN and BtnImage1 for TW, and
		// the other takes its plain one.
		Assert.Equal(("BtnImage0", "BtnImage3"), (Sprite("MyBTN_TW"), Sprite("MyBTN_EN")));
		Run("click MyBTN_TW");
		Assert.Equal(("BtnImage1", "BtnImage2"), (Sprite("MyBTN_TW"), Sprite("MyBTN_EN")));
		// A pick changes nothing until OK, which then switches to language 0 and its lobby button.
		Assert.Equal(1, GameData.LanguageMode);
		Run("click BTN_Set_Ok");
		Assert.Null(Find("Set_UI"));
		Assert.Equal(0, GameData.LanguageMode);
		Assert.NotNull(Find("M_Tw"));
		Assert.Null(Find("M_En"));
		Run("click M_Tw");
		Assert.NotNull(Find("S8Fruit_Play(Clone)"));
	}

	[Fact]
	public void TheLanguagePickedInTheLobbyHoldsAfterAGame() {
		Environment.SetEnvironmentVariable("LC_ALL", "zh_TW.UTF-8");
		Lobby();
		// The English pick must survive a round trip into the game, out again and through the
		// splash.
		Run("click MyBTN_EN", "click BTN_Set_Ok", "click M_En", "click MyBTN_Exit", "wait 6");
		Assert.Equal(1, GameData.LanguageMode);
		Assert.NotNull(Find("M_En"));
		Run("click M_En");
		Assert.NotNull(Find("S8Fruit_Play_En(Clone)"));
	}

	[Fact]
	public void GetPointWithoutAVideoShowsTheNoVideoBox() {
		Lobby();
		Run("click BTN_GetPoint");
		Assert.Equal("Sorry！No Ad Video. \n\nPlease try again later!", Text("TM_Text"));
		Assert.Null(Find("AllMessage_GO"));
		Run("tap AllMessage_OK");
		Assert.Null(Find("Tip"));
		Assert.Equal(10000, GameData.MyCredit);
	}

	[Fact]
	public void AReadyVideoIsOfferedPlayedOnYesAndItsFinishAdds5000() {
		AdmobInfo.IsVideoLoaded = "Yes";
		Lobby();
		Run("click BTN_GetPoint");
		Assert.Equal(("Yes", "No"), (Text("TM_TextGO"), Text("TM_TextNO")));
		Assert.Null(Find("AllMessage_OK"));
		Run("tap AllMessage_GO");
		Assert.Equal("Show", AdmobInfo.IsVideoLoaded);
		Assert.Equal(10000, GameData.MyCredit);
		// Setting IsVideoShowed simulates the video finishing. The 5000 is only added on the next
		// frame: 10000 + 5000 = 15000.
		AdmobInfo.IsVideoShowed = "Show_Ok";
		Run("wait 0.1");
		Assert.Equal(15000, Saved("MyS8_Credit"));
		Assert.Equal("Get Free Chips !\n\n+ 5000 Points", Text("TM_Text"));
	}

	[Fact]
	public void YesWithNoVideoLeftGrantsTheRewardAtOnce() {
		AdmobInfo.IsVideoLoaded = "Yes";
		Lobby();
		Run("click BTN_GetPoint");
		// The video becomes unavailable between the offer and the Yes press, so the reward is paid
		// without one.
		AdmobInfo.IsVideoLoaded = "";
		Run("tap AllMessage_GO", "wait 0.1");
		Assert.Equal(15000, Saved("MyS8_Credit"));
		Assert.NotNull(Find("Tip"));
	}

	[Fact]
	public void TheLinksOpenTwoStorePagesAndExitQuits() {
		Lobby();
		Run("click BTN_S8Online", "click BTN_GoCoin5");
		string[] opened = Log.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: https://play.google.com/store/apps/details?id=")).ToArray();
		// Each link logs an OpenURL line, and the two lines must name different store pages.
		Assert.Equal(2, opened.Distinct().Count());
		// The command reports false here, and the application is marked as quit.
		Assert.False(Player.Run("click BTN_Exit"));
		Assert.True(Application.HasQuit);
	}

	[Theory]
	[InlineData("en_US.UTF-8", "M_En", "S8Fruit_Play_En(Clone)")]
	[InlineData("zh_CN.UTF-8", "M_Tw", "S8Fruit_Play(Clone)")]
	public void TheGameButtonOpensTheGameOfTheLanguageAndClosesTheLobby(string lang, string button, string game) {
		Environment.SetEnvironmentVariable("LC_ALL", lang);
		Lobby();
		Run("click " + button);
		Assert.NotNull(Find(game));
		Assert.Null(Find("GameMenu(Clone)"));
	}
}
