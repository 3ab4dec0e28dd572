// The Unity player's part: the game's scene and the prefabs that the scripts load, wired as the Inspector would.
// Art and sound are blank placeholders named after their fields. Every rule of the game stays in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds in code the prefabs and the first scene that the scripts expect, with each prefab
/// registered in Resources under the path the scripts load it from. Load is the only public entry.
/// </summary>
public static class Scene {
	// The game's buttons whose handler is not their own name less "My".
	static Dictionary<string, string> handlers = new Dictionary<string, string> {
		{ "MyBTN_Exit", "BTN_GameExit" }, { "MyBTN_AutoIng", "BTN_Auto" }, { "MyBTN_Big", "BTN_CmpBig" }, { "MyBTN_Small", "BTN_CmpSmall" },
	};

	/// <summary>Registers the prefabs, then makes the scene: the main camera, GSMain and the Loading splash.</summary>
	public static void Load() {
		// This must come before the Instantiate below. Resources.Load returns null for a path not
		// yet registered, and Instantiate throws on null.
		Prefabs();
		new GameObject("Main Camera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
		// This object is neither an asset nor a child, so it is active in the hierarchy and
		// AddComponent wakes GSMain at once.
		new GameObject("GSMain").AddComponent<GSMain>();
		// The copy is named "Loading(Clone)". Clone wakes it because a copy is no longer an asset.
		Object.Instantiate(Resources.Load("Prefabs/Lobby/Loading"));
	}

	static void Prefabs() {
		// Children made under a registered asset are not active in the hierarchy either, so the
		// components added to them below are not woken.
		GameObject loading = Prefab("Prefabs/Lobby/Loading", "Loading");
		TextMesh loadingText = Child(loading, "TM_Loading").AddComponent<TextMesh>();
		loadingText.text = "Loading...";
		// This field points at the prefab's own TextMesh. Clone remaps public fields, so a copy's
		// Ani_Loading points at the copy's TextMesh.
		loading.AddComponent<Ani_Loading>().TM_Loading = loadingText;

		GameObject menu = Prefab("Prefabs/Lobby/GameMenu", "GameMenu");
		menu.AddComponent<Renderer>();
		Fun_GameMenu lobby = menu.AddComponent<Fun_GameMenu>();
		lobby.TM_Ver = Child(menu, "TM_Ver").AddComponent<TextMesh>();
		lobby.Set_UI = Child(menu, "Set_UI");
		// The listener is bound to the prefab's component. When the prefab is instantiated,
		// UnityEvent.Copy rebinds it to the copy's component.
		lobby.MyBTN_TW = Button(lobby.Set_UI, "MyBTN_TW", lobby.BTN_Set_TW);
		lobby.MyBTN_EN = Button(lobby.Set_UI, "MyBTN_EN", lobby.BTN_Set_EN);
		Button(lobby.Set_UI, "BTN_Set_Ok", lobby.BTN_Set_Ok);
		lobby.BtnImage = Sprites("BtnImage", 4);
		lobby.M_Tw = Button(menu, "M_Tw", lobby.BTN_S8Game);
		lobby.M_En = Button(menu, "M_En", lobby.BTN_S8Game);
		// Only M_Tw starts active, so GameObject.Find and the show listing see M_En only once it
		// is activated.
		lobby.M_En.gameObject.SetActive(false);
		// Each button's handler is the Fun_GameMenu method with the button's own name.
		foreach (string name in new[] { "BTN_GetPoint", "BTN_S8Online", "BTN_GoCoin5", "BTN_Exit" }) Button(menu, name, Handler(lobby, name));
		lobby.Tip = TipBox(menu);
		lobby.Js_Tip = lobby.Tip.GetComponent<Ani_MessageTip>();

		Game("Prefabs/S8Fruit_Play", "S8Fruit_Play");
		Game("Prefabs/S8Fruit_Play_En", "S8Fruit_Play_En");

		for (int i = 1; i <= 8; i++) {
			GameObject line = Prefab("Prefabs/Line0" + i, "Line0" + i);
			line.AddComponent<Renderer>();
			line.AddComponent<G_SLine>().textures = new[] { new Texture2D { name = "Line0" + i } };
		}
		for (int i = 1; i <= 9; i++) {
			GameObject box = Prefab("Prefabs/WinBox0" + i, "WinBox0" + i);
			// This lays out a centred 3×3 grid with cells 150 apart. For example, i=1 gives (-150,
			// 150), i=5 gives (0, 0) and i=9 gives (150, -150).
			box.transform.localPosition = new Vector3((i - 1) % 3 * 150 - 150, 150 - (i - 1) / 3 * 150, 0);
			box.AddComponent<Renderer>();
			box.AddComponent<Ani_RollBox>();
		}
		for (int i = 1; i <= 10; i++) {
			GameObject all = Prefab("Prefabs/Ani_0" + i, "Ani_0" + i);
			Ani_01 boxes = all.AddComponent<Ani_01>();
			// Each prefab gets nine children, MyAni0 to MyAni8. Each child gets an Animator, and
			// the controller is named after the prefab.
			boxes.MyAni = Enumerable.Range(0, 9).Select(k => Child(all, "MyAni" + k)).ToArray();
			foreach (GameObject ani in boxes.MyAni) ani.AddComponent<Animator>();
			boxes.Myanim = new RuntimeAnimatorController { name = "Ani_0" + i };
		}
		Prefab("PrivacyUI/PrivacyUI01", "PrivacyUI01");
	}

	/// <summary>
	/// The explicit arrays are set first. Array fields do not match the exact-type tests in the
	/// reflection loop, so the loop leaves them alone.
	/// </summary>
	static void Game(string path, string name) {
		GameObject root = Prefab(path, name);
		root.AddComponent<Renderer>();
		S8Fruit_Play play = root.AddComponent<S8Fruit_Play>();
		play.Roll_Tx = Sprites("Roll_Tx", 10);
		play.Sound_Tx = Sprites("Sound_Tx", 2);
		play.MyImg00 = Enumerable.Range(0, 9).Select(i => Child(root, "MyImg00_" + i).AddComponent<Image>()).ToArray();
		play.MyImg01 = Enumerable.Range(0, 9).Select(i => Child(root, "MyImg01_" + i).AddComponent<Image>()).ToArray();
		play.MyBet = Enumerable.Range(0, 8).Select(i => Child(root, "MyBet" + i).AddComponent<Text>()).ToArray();
		// Every public instance field whose declared type is exactly Text, Image, AudioClip or
		// Button is filled with a child or asset named after the field.
		foreach (FieldInfo field in typeof(S8Fruit_Play).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof(Text)) field.SetValue(play, Child(root, field.Name).AddComponent<Text>());
			if (field.FieldType == typeof(Image)) field.SetValue(play, Child(root, field.Name).AddComponent<Image>());
			if (field.FieldType == typeof(AudioClip)) field.SetValue(play, new AudioClip { name = field.Name });
			// Handler resolves the method name when the prefab is built, so a name with no
			// matching method fails here rather than on a click.
			if (field.FieldType == typeof(Button))
				field.SetValue(play, Button(root, field.Name, Handler(play, handlers.TryGetValue(field.Name, out string handler) ? handler : field.Name.Substring(2))));
		}
		// These buttons are not fields. Each is wired to the method that shares its name.
		foreach (string stop in new[] { "BTN_Stop01", "BTN_Stop02", "BTN_Stop03" }) Button(root, stop, Handler(play, stop));
		// TopMenu is read only after the reflection loop above has filled the public fields.
		play.TopMenu.transform.localPosition = new Vector3(0, -480, 0);
		play.WaitUI = Child(root, "WaitUI");
		// These parts start inactive, so Find and the show listing skip them until a script
		// activates them.
		foreach (Component part in new Component[] { play.MyBTN_Stop, play.MyBTN_AutoIng, play.MyLight_R, play.MyLight_L, play.MyPrix_A, play.MyPrix_B })
			part.gameObject.SetActive(false);
		play.WaitUI.SetActive(false);
		play.Tip = TipBox(root);
		play.Js_Tip = play.Tip.GetComponent<Ani_MessageTip>();
		GameObject light = Child(root, "TopLight");
		Ani_TopLight topLight = light.AddComponent<Ani_TopLight>();
		topLight.Img_Light = light.AddComponent<Image>();
		topLight.Spr_Light = Sprites("Spr_Light", 3);
	}

	// The message box, inactive: a panel with its texts and four buttons, each at its own place so a tap hits one.
	static GameObject TipBox(GameObject parent) {
		// The tip sits at z -1 and its keys at a further -1, so a key is nearer the camera than
		// the panel. With the root at z 0 and the camera at -10, the panel lies 9 away and a key
		// 8, so Raycast picks the key.
		GameObject tip = Child(parent, "Tip", 0, 0, -1);
		// This 600×400 rectangle catches a tap anywhere on the panel.
		tip.AddComponent<Collider>().size = new Vector3(600, 400, 0);
		Ani_MessageTip box = tip.AddComponent<Ani_MessageTip>();
		box.TM_Text = Child(tip, "TM_Text").AddComponent<TextMesh>();
		box.TM_Text_Left = Child(tip, "TM_Text_Left").AddComponent<TextMesh>();
		// Keys are 100 wide with centres 150 apart (-150, 0, 150), so no two rectangles overlap.
		box.obj_GO = Key(tip, "AllMessage_GO", -150, -120);
		box.TM_TextGO = Child(box.obj_GO, "TM_TextGO").AddComponent<TextMesh>();
		box.obj_NO = Key(tip, "AllMessage_NO", 150, -120);
		box.TM_TextNO = Child(box.obj_NO, "TM_TextNO").AddComponent<TextMesh>();
		box.obj_OK = Key(tip, "AllMessage_OK", 0, -120);
		box.TM_TextOK = Child(box.obj_OK, "TM_TextOK").AddComponent<TextMesh>();
		box.obj_Close = Key(tip, "AllMessageCloseBTN", 260, 160);
		box.font = new Font { name = "font", material = new Material { name = "font" } };
		tip.SetActive(false);
		return tip;
	}

	static GameObject Key(GameObject parent, string name, float x, float y) {
		GameObject key = Child(parent, name, x, y, -1);
		key.AddComponent<Renderer>();
		key.AddComponent<Collider>().size = new Vector3(100, 50, 0);
		return key;
	}

	// A prefab is registered before it is filled, so it stays an asset that neither wakes nor updates.
	static GameObject Prefab(string path, string name) {
		var prefab = new GameObject(name);
		// Registering a second object under the same path replaces the first.
		Resources.Add(path, prefab);
		return prefab;
	}

	/// <summary>
	/// The parent setter keeps the world position, so localPosition is set after re-parenting. With
	/// the defaults, the child sits exactly on its parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0) {
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}

	static Button Button(GameObject parent, string name, UnityAction onClick) {
		GameObject key = Child(parent, name);
		Button button = key.AddComponent<Button>();
		button.image = key.AddComponent<Image>();
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// This binds by name to a parameterless void instance method of the target. CreateDelegate
	/// throws ArgumentException when none matches.
	/// </summary>
	static UnityAction Handler(object target, string method) { return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method); }

	/// <summary>
	/// Names run from name0 to name(count-1); for example, ("Spr_Light", 3) gives Spr_Light0,
	/// Spr_Light1 and Spr_Light2.
	/// </summary>
	static Sprite[] Sprites(string name, int count) { return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray(); }
}
