// J20 and J21: the message box's taps and texts, and the win effects, through the example's scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test builds the example's scene through GameTest, issues Player.Run commands or drives
/// Engine directly, and then looks up objects by name.
/// </summary>
public class EffectTests : GameTest {
	static Ani_MessageTip Box() { return Get<Ani_MessageTip>("Tip"); }

	/// <summary>
	/// This samples look once and then advances one frame, repeated for the given number of frames.
	/// The count of distinct samples shows change: 2 means a renderer showed both on and off.
	/// </summary>
	static HashSet<string> Seen(int frames, Func<string> look) {
		var seen = new HashSet<string>();
		for (int i = 0; i < frames; i++, Engine.Frame()) seen.Add(look());
		return seen;
	}

	[Fact]
	public void APressTintsTheButtonMovingOffWhitensItAndOnlyAReleaseOverItActs() {
		Lobby();
		Run("click BTN_GetPoint");
		Renderer ok = Get<Renderer>("AllMessage_OK");
		// Frame runs Update with the pointer already pressed and wasPressed false, so the press is
		// seen within this one frame.
		Engine.Pointer(ok.transform.position, true);
		Engine.Frame();
		Assert.Equal(Color.yellow, ok.material.color);
		// The pointer is still held but is now over the panel's centre, off the OK key.
		Engine.Pointer(Find("Tip").transform.position, true);
		Engine.Frame();
		Assert.Equal(Color.white, ok.material.color);
		// A release away from OK must leave the box open.
		Engine.Pointer(Find("Tip").transform.position, false);
		Engine.Frame();
		Assert.NotNull(Find("Tip"));
		Run("tap AllMessage_OK");
		Assert.Null(Find("Tip"));
	}

	[Fact]
	public void NoAndTheCloseButtonCloseTheBoxAndTheSharedFlagClosesAnyBox() {
		// The flag is set first so that the last assert can show closing a box leaves it
		// unchanged.
		AdmobInfo.IsVideoLoaded = "Yes";
		Lobby();
		foreach (string key in new[] { "AllMessage_NO", "AllMessageCloseBTN" }) {
			Run("click BTN_GetPoint", "tap " + key);
			Assert.Null(Find("Tip"));
		}
		Run("click BTN_GetPoint");
		GameData.NeedCloseTipBox = true;
		// "wait 0.1" runs round(0.1 × 60) = 6 frames.
		Run("wait 0.1");
		Assert.Null(Find("Tip"));
		Assert.Equal("Yes", AdmobInfo.IsVideoLoaded);
	}

	[Fact]
	public void OkWithCloseAppQuits() {
		Lobby();
		Run("click BTN_GetPoint");
		Box().SetText("Quit?", "", "", "OK", "CloseApp");
		// Player.Run returns false as soon as Application.HasQuit is set.
		Assert.False(Player.Run("tap AllMessage_OK"));
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void Language0SwapsInTheBoxFontExceptForOk() {
		// "zh_TW.UTF-8" makes Application.systemLanguage ChineseTraditional.
		Environment.SetEnvironmentVariable("LC_ALL", "zh_TW.UTF-8");
		Lobby();
		Run("click BTN_GetPoint", "wait 0.1");
		Ani_MessageTip box = Box();
		Assert.All(new[] { box.TM_Text, box.TM_TextGO, box.TM_TextNO }, t => Assert.Same(box.font, t.font));
		Assert.Same(box.font.material, box.TM_TextNO.GetComponent<Renderer>().sharedMaterial);
		Assert.Null(box.TM_TextOK.font);
	}

	[Fact]
	public void SetTextLeftShowsTheButtonsThatAnEarlierMessageHid() {
		Lobby();
		Run("click BTN_GetPoint");
		Box().SetText_Left("Left", "No", "Yes", "AdsPoint", "");
		Assert.Equal(("Left", ""), (Text("TM_Text_Left"), Text("TM_Text")));
		Assert.NotNull(Find("AllMessage_NO"));
		Assert.Null(Find("AllMessage_OK"));
		Run("tap AllMessage_GO", "wait 0.1");
		Assert.Equal(15000, GameData.MyCredit);
	}

	[Fact]
	public void ASecondSetTextExKeepsTheButtonsNamedForTheirBox() {
		Lobby();
		Run("click BTN_GetPoint");
		Box().SetTextEx("One", "", "", "OK", "Nothing", "_1");
		Box().SetTextEx("Two", "", "", "OK", "Nothing", "_1");
		Assert.Null(Find("AllMessage_GO_1"));
		Run("tap AllMessage_OK_1");
		Assert.Null(Find("Tip"));
	}

	[Fact]
	public void ALineBlinksAndGoesWhenARollStarts() {
		Enter();
		Object.Instantiate(Resources.Load("Prefabs/Line01"));
		// Thirty frames are enough to see the line both shown and hidden.
		Assert.Equal(2, Seen(30, () => Get<Renderer>("Line01(Clone)").enabled.ToString()).Count);
		Run("click MyBTN_Play");
		Assert.Null(Find("Line01(Clone)"));
	}

	[Fact]
	public void WinBoxesBlinkUnderTheGameAndGoWithTheAnimationOnTheClearFlag() {
		S8Fruit_Play game = Enter();
		S8Data.WinBlueBoxClear = 0;
		var box = (GameObject)Object.Instantiate(Resources.Load("Prefabs/WinBox05"));
		var all = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Ani_03"));
		Assert.Equal(2, Seen(20, () => box.GetComponent<Renderer>().enabled.ToString()).Count);
		Assert.Same(game.transform, box.transform.parent);
		Ani_01 boxes = all.GetComponent<Ani_01>();
		Assert.All(boxes.MyAni, a => Assert.Same(boxes.Myanim, a.GetComponent<Animator>().runtimeAnimatorController));
		S8Data.WinBlueBoxClear = 1;
		Engine.Frame();
		// Destroy takes effect at the end of the frame, and a destroyed object tests false.
		Assert.False(box);
		Assert.False(all);
	}

	[Fact]
	public void TheTopLightCyclesFrames1And2InMode1AndHoldsFrame0InMode0() {
		Enter();
		// "wait 0.25" runs round(0.25 × 60) = 15 frames before sampling starts.
		Run("wait 0.25");
		Assert.Equal(new HashSet<string> { "Spr_Light1", "Spr_Light2" }, Seen(40, () => Sprite("TopLight")));
		S8Data.ShowMode = 0;
		Engine.Frame();
		Assert.Equal(new HashSet<string> { "Spr_Light0" }, Seen(20, () => Sprite("TopLight")));
	}
}
