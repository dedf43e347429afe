/*
 * Runs the game's Prefs, SoundManager, Pool and Texts managers in fresh worlds that Play.build
 * makes and Host.run moves forward. The tests check the managers' public results, and for the
 * sound pool they also read a private static array through reflection. Each test sets up its own
 * world, and the Prefs test first sets the culture and clears PlayerPrefs because its expected
 * defaults depend on both.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The managers' rules, through the real classes on objects a test builds.
/// </summary>
public class PartsTests {
	[Fact]
	public void PrefsFollowTheSystemLanguageKeepWhatIsSavedAndClear () {
		// The culture is set before build so the new Prefs sees a Russian system, and with an
		// empty save RUS is then expected to be 1.
		CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
		PlayerPrefs.DeleteAll();
		Play.build(() => new GameObject("Managers").AddComponent<Prefs>());
		Assert.Equal(1, Prefs.I.RUS);
		Assert.Equal(1, Prefs.I.LEVELS_OPEN);

		Prefs.I.RUS = 0;
		Prefs.I.LEVELS_OPEN = 2;
		Prefs.I.save();
		// A second build makes a new Prefs, which must read back the values that save wrote rather
		// than the defaults.
		Play.build(() => new GameObject("Managers").AddComponent<Prefs>());
		Assert.Equal(0, Prefs.I.RUS);
		Assert.Equal(2, Prefs.I.LEVELS_OPEN);

		Prefs.I.clear();
		Assert.Equal(1, Prefs.I.LEVELS_OPEN);
		Assert.False(PlayerPrefs.HasKey("rus"));
	}

	[Fact]
	public void SoundManagerReusesOnlyIdleSourcesAndPicksClipsByName () {
		FieldInfo pool = typeof(SoundManager).GetField("fxSource", BindingFlags.NonPublic | BindingFlags.Static);
		// Emptying the static pool keeps sources left by an earlier test from being reused or
		// counted.
		pool.SetValue(null, new AudioSource[0]);
		Play.build(() => {
			new GameObject("Main Camera").AddComponent<Camera>();
			SoundManager sounds = new GameObject("Managers").AddComponent<SoundManager>();
			sounds.find = Play.clip("find", 1);
			sounds.missed = Play.clip("missed", 1);
		});
		AudioSource first = SoundManager.I.playCustom("find");
		AudioSource second = SoundManager.I.playCustom("missed");
		Assert.NotSame(first, second);
		Assert.Equal("missed", second.clip.name);
		Assert.Equal(2, ((AudioSource[])pool.GetValue(null)).Length);

		// Each clip lasts one second (100 samples at 100 Hz), so after 1.1 s the first source is
		// idle and can be handed back.
		Host.run(1.1f);
		Assert.Same(first, SoundManager.I.playCustom("find"));
		Assert.Equal(2, ((AudioSource[])pool.GetValue(null)).Length);

		int lines = Host.log.Count;
		// An unknown name returns a source with no clip and writes nothing to the log.
		Assert.Null(SoundManager.I.playCustom("thunder").clip);
		Assert.Equal(lines, Host.log.Count);

		// A paused sound keeps its source: it goes on after unpauseAll.
		SoundManager.pauseAll();
		SoundManager.I.playCustom("missed");
		SoundManager.unpauseAll();
		// The paused source still holds "find", so the "missed" call while paused had to use
		// another source.
		Assert.Equal("find", first.clip.name);
		Assert.True(first.isPlaying);
	}

	[Fact]
	public void PoolHandsBackFlushedObjectsAndGrowsWhenFull () {
		GameObject coin = null;
		Play.build(() => {
			new GameObject("Managers").AddComponent<Pool>();
			coin = new GameObject("coin");
		});
		GameObject a = Pool.create(coin);
		GameObject b = Pool.create(coin);
		Assert.NotSame(a, b);
		Assert.Equal("coin", a.name);

		Pool.flush(a);
		Pool.flush(b);
		// This log line shows that a call so far had to grow the pool's full array by one.
		Assert.Contains("empty cell not found  ->  create new Array with length+1 !", Host.log);
		// A pool made again, as by a reloaded scene, still hands back what was parked.
		Object.Destroy(Pool.I.gameObject);
		// One 0.02 s step lets the pending Destroy take effect before a new Pool wakes.
		Host.run(0.02f);
		new GameObject("Managers").AddComponent<Pool>();
		Assert.Same(a, Pool.create(coin, new Vector3(5, 0, 0)));
		Assert.Equal(5, a.transform.localPosition.x);
		Assert.Same(b, Pool.create(coin));
	}

	[Fact]
	public void TextsFillTheSameStorySlotsInBothLanguagesWithClipsThatLoad () {
		Play.build(() => {
			GameObject managers = new GameObject("Managers");
			managers.AddComponent<Prefs>();
			managers.AddComponent<Texts>();
		});
		Prefs.I.RUS = 1;
		Texts.I.setLocale();
		// Only which story slots are filled is kept, since the text itself differs by language.
		bool[] russian = Texts.I.story.Cast<string>().Select(s => s != null).ToArray();
		string[] russianAudio = Texts.I.storyAudio.Cast<string>().ToArray();
		Prefs.I.RUS = 0;
		Texts.I.setLocale();
		Assert.Equal(russian, Texts.I.story.Cast<string>().Select(s => s != null));
		// The audio paths must match slot for slot and differ only in the speechRus or speechEng
		// part.
		Assert.Equal(russianAudio.Select(a => a?.Replace("speechRus", "speechEng")), Texts.I.storyAudio.Cast<string>());
		Assert.Equal(russian, Texts.I.storyAudio.Cast<string>().Select(s => s != null));
		Assert.All(russianAudio.Concat(Texts.I.storyAudio.Cast<string>()).Where(a => a != null), a => Assert.NotNull(Resources.Load(a)));
	}
}
