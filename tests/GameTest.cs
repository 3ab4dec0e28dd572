// Each test starts the game afresh: the scripts and the engine keep their state in statics, reset here, and each
// test saves its prefs in a file of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");
		Restart();
		Console.SetOut(Log);
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(prefs);
	}

	// As a new run of the program: every static field back to its first value, the saved prefs read again. The
	// static initializers are called through their entry points, as reflection no longer runs them twice.
	protected static unsafe void Restart() {
		foreach (Type type in typeof(S8Data).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes())) {
			if (type.IsGenericTypeDefinition || type.IsDefined(typeof(CompilerGeneratedAttribute))) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer != null) ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	protected int Saved(string key) {
		return File.ReadAllLines(prefs).Select(l => l.Split('\t')).Where(p => p[0] == key).Select(p => int.Parse(p[1])).SingleOrDefault();
	}

	protected static void Run(params string[] commands) { foreach (string command in commands) Player.Run(command); }

	protected static void Lobby() {
		Scene.Load();
		Run("wait 6");
	}

	protected static S8Fruit_Play Enter() {
		Lobby();
		Run("click M_En");
		return Get<S8Fruit_Play>("S8Fruit_Play_En(Clone)");
	}

	protected static string Flow { get { return S8Fruit_Play.PlayFlow_A; } }

	protected static void WaitFor(string flow) { for (int i = 0; i < 3000 && Flow != flow; i++) Engine.Frame(); }

	/// <summary>Spins and waits for the result: true for a win, which stays open for the player.</summary>
	protected static bool Roll() {
		Run("click MyBTN_Play");
		WaitFor("Show_Win");
		while (Flow == "Show_Win") Engine.Frame();
		return Flow == "Cmp_Big_Small";
	}

	/// <summary>Plays rounds until one wins (left open) or one loses (back in Wait_Play), as asked.</summary>
	protected static void Spin(bool win) {
		for (int i = 0; i < 40; i++) {
			bool won = Roll();
			if (won && win) return;
			if (won) Run("click MyBTN_Score");
			WaitFor("Wait_Play");
			if (!won && !win) return;
		}
		throw new InvalidOperationException("No such round in 40 spins");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<Text>(name) != null ? Get<Text>(name).text : Get<TextMesh>(name).text; }

	protected static string Sprite(string name) { return Get<Image>(name).sprite.name; }

	protected static IEnumerable<GameObject> All() { return Engine.Roots().SelectMany(Tree); }

	static IEnumerable<GameObject> Tree(GameObject g) { return new[] { g }.Concat(g.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject))); }
}
