using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the player's own scenes on the stand-in engine, as a player would.
/// </summary>
static class Play {
	/// <summary>
	/// A new world with only the objects that the builder makes, awake and started.
	/// </summary>
	public static void build (Action builder) {
		Host.reset();
		Host.register("test", builder);
		Host.loadFirst("test");
		Host.run(0.02f);
	}

	/// <summary>
	/// Starts the player on an English system and waits until the Logo is in.
	/// </summary>
	public static void boot (bool freshSave = true, RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		if (freshSave) {
			PlayerPrefs.DeleteAll();
		}
		Host.reset();
		Host.platform = platform;
		UnityEngine.Random.InitState(3);
		Scenes.register();
		Host.loadFirst("start");
		Host.run(1.5f);
	}

	public static void title (bool freshSave = true, RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		boot(freshSave, platform);
		tap("logo");
		Host.run(1.5f);
	}

	/// <summary>
	/// Switches scenes the game's own way and waits until the old one is gone.
	/// </summary>
	public static void go (string scene) {
		LevelManager.I.getNextScene(scene);
		Host.run(1.1f);
	}

	public static GameObject find (string name, int n = 1) {
		return Host.loadedScenes().SelectMany(Host.shown).Select(e => e.go).Where(go => go.name == name).ElementAtOrDefault(n - 1);
	}

	public static void tap (string name, int n = 1) {
		GameObject go = find(name, n);
		Assert.True(go != null, "no active object " + name);
		Host.tap(go);
	}

	public static string scenes {
		get { return string.Join(",", Host.loadedScenes().Select(s => s.name)); }
	}

	public static string sprite (string name) {
		GameObject go = find(name);
		return go.GetComponent<Image>()?.sprite.name ?? go.GetComponent<SpriteRenderer>().sprite.name;
	}

	public static string text (string name) {
		return find(name).GetComponent<Text>().text;
	}

	public static Vector3 position (string name) {
		return find(name).transform.localPosition;
	}

	public static AudioClip clip (string name, float seconds) {
		return AudioClip.Create(name, (int)(seconds * 100), 1, 100, false);
	}
}
