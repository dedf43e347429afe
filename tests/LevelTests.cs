/*
 * Plays the levels through the player's scenes with Play and Host. Each test boots, enters a level
 * scene and advances game time with Host.run. It then checks the board slots, object positions,
 * and the Host.log lines for sounds, animator states and loaded scenes. The helpers read a slot's
 * icon and keep tapping whatever slot 1 asks for until the board is empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level play through the player's scenes: board, finds, misses, hints and cutscenes.
/// </summary>
public class LevelTests {
	// Starts a level and waits through its cutscene until the board is filled.
	static void playLevel (string scene, float cutscene) {
		Play.boot();
		Play.go(scene);
		Host.run(cutscene);
	}

	// The object that board slot n asks for: its icon's name, or "ghost".
	static string slot (int n) {
		Sprite icon = Play.find("boardBtn(Clone)", n).transform.Find("imageEnabled").GetComponent<Image>().sprite;
		// The name loses its "icon_" prefix, so a sprite named icon_key gives "key". A slot with
		// no sprite gives null, which findAll and the tests read as an empty slot.
		return icon == null ? null : icon.name.Substring("icon_".Length);
	}

	// Finds what board slot 1 asks for until the board is empty, ten finds at most.
	static void findAll () {
		// The cap of ten ends the loop even if a find never empties slot 1, so the test cannot run
		// forever.
		for (int found = 0; found < 10 && slot(1) != null; found++) {
			string next = slot(1);
			// Either ghost object answers a ghost slot: ghost1 is tapped while it is still in the
			// scene, and ghost2 once it is gone.
			Play.tap(next == "ghost" ? (Play.find("ghost1") != null ? "ghost1" : "ghost2") : next);
			// The 1.1 s step lets the find finish before slot 1 is read again; the first test
			// shows a found object is gone after this same wait.
			Host.run(1.1f);
		}
	}

	[Fact]
	public void FindingEveryObjectOnTheBoardWinsAndMovesOn () {
		playLevel("Level2", 6.5f);
		// Entering Level2 has already saved 2 under levopen.
		Assert.Equal(2, PlayerPrefs.GetInt("levopen"));
		string[] board = Enumerable.Range(1, 5).Select(slot).ToArray();
		Assert.All(board, Assert.NotNull);

		string first = board.First(name => name != "ghost");
		int at = System.Array.IndexOf(board, first) + 1;
		Play.tap(first);
		// This second tap comes while the first find is still playing. Assert.Single then demands
		// that exactly one find sound was logged.
		Play.tap(board.Last(name => name != "ghost"));
		Assert.Single(Host.log, "sound: find (volume 1)");
		Assert.Equal(Play.position(first), Play.position("findEffect"));
		Host.run(1.1f);
		Assert.Null(Play.find(first));
		// The later slots shift down by one. With the first find at slot 2, at is 2, so slots 2 to
		// 4 must now show what slots 3 to 5 showed, and slot 5 is refilled.
		Assert.Equal(board.Skip(at), Enumerable.Range(at, 5 - at).Select(slot));
		Assert.NotNull(slot(5));

		findAll();
		Assert.Null(slot(1));
		Assert.Contains("sound: win (volume 1)", Host.log);
		Assert.DoesNotContain("scene loaded: Final", Host.log);
		// Winning does not change scene at once; Final is loaded only within the next 4 seconds.
		Host.run(4);
		Assert.Contains("scene loaded: Final", Host.log);
	}

	[Fact]
	public void ALevelWithoutHomeButtonNullObjectOrEffectsStillWinsAndMovesOn () {
		Play.boot();
		// While subscribed, this runs on each scene load and destroys the named objects right
		// after Level1 is built. It is unsubscribed after Play.go, so Level2 loads with its own
		// copies.
		UnityAction<Scene, LoadSceneMode> strip = (scene, mode) => {
			foreach (string name in new[] { "Button_home", "nullObject", "hintEffect", "findEffect" }) {
				Object.Destroy(GameObject.Find(name));
			}
		};
		SceneManager.sceneLoaded += strip;
		Play.go("Level1");
		SceneManager.sceneLoaded -= strip;
		Host.run(9);
		findAll();
		Assert.Null(slot(1));
		Host.run(5);
		Assert.Contains("scene loaded: Level2", Host.log);
	}

	[Fact]
	public void MissesCountOnlyAfterTheCutsceneAndRepeatedOnesShowThePopup () {
		Play.boot();
		Play.go("Level1");
		// A tap on nullObject during the cutscene must not count as a miss.
		Play.tap("nullObject");
		Assert.DoesNotContain("sound: missed (volume 1)", Host.log);

		Host.run(9);
		string[] board = Enumerable.Range(1, 5).Select(slot).ToArray();
		// Taps the first listed object that is not on the board, which is a miss.
		Play.tap(new[] { "cup", "key", "book", "clock", "lamp", "hat" }.First(name => !board.Contains(name)));
		Assert.Contains("sound: missed (volume 1)", Host.log);
		Play.tap("nullObject");
		// The second miss shows no popup; the third, on the next line, plays popup_miss.
		Assert.DoesNotContain("animator popup_miss: popup_miss", Host.log);
		Play.tap("nullObject");
		Assert.Contains("animator popup_miss: popup_miss", Host.log);
	}

	[Fact]
	public void HintShowsTheSlotsObjectThenCoolsDown () {
		playLevel("Level1", 9);
		string[] board = Enumerable.Range(1, 5).Select(slot).ToArray();
		int ghost = System.Array.IndexOf(board, "ghost") + 1;
		int plain = System.Array.FindIndex(board, name => name != "ghost") + 1;
		// The test rests on the seeded board having a ghost slot.
		Assert.True(ghost > 0, "the seed gives a board with a ghost");

		// Tapping a board slot gives a hint at the object that slot shows.
		Play.tap("boardBtn(Clone)", plain);
		Host.run(0.1f);
		Assert.Contains("sound: hintButton (volume 1)", Host.log);
		Assert.Equal(Play.position(board[plain - 1]), Play.position("hintEffect"));
		Assert.True(Play.find("hintEffect").GetComponent<SpriteRenderer>().color.a > 0);

		Play.tap("boardBtn(Clone)", ghost);
		// A hint asked for during the cooldown leaves the effect where it was. After 20 s, a ghost
		// hint points at one of the two ghosts.
		Assert.Equal(Play.position(board[plain - 1]), Play.position("hintEffect"));
		Host.run(20);
		Play.tap("boardBtn(Clone)", ghost);
		Assert.Contains(Play.position("hintEffect"), new[] { Play.position("ghost1"), Play.position("ghost2") });
	}

	[Fact]
	public void CutsceneTellsTheRowInTheLanguageAndCanBeSkipped () {
		Play.boot();
		Play.go("Level1");
		Host.run(0.6f);
		// Story texts store line breaks as "/n", and the cutscene shows them as real line breaks.
		Assert.Equal(Texts.I.story[0, 0].Replace("/n", "\n"), Play.text("CutsceneText"));
		Assert.Contains("sound: speechEng/speech_0_0 (volume 2)", Host.log);
		// Proceed skips to the next line of story row 0, which belongs to Level1. Its English
		// voice clip is logged at volume 2.
		Play.tap("Button_proceed");
		Host.run(2.6f);
		Assert.Equal(Texts.I.story[0, 1].Replace("/n", "\n"), Play.text("CutsceneText"));
		Assert.Contains("sound: speechEng/speech_0_1 (volume 2)", Host.log);

		// After the switch to Russian, Final uses row 12 with speechRus clips, and Credits loads
		// within 7 s of entering Final.
		Prefs.I.RUS = 1;
		Texts.I.setLocale();
		Play.go("Final");
		Host.run(1);
		Assert.Contains("sound: speechRus/speech_12_0 (volume 2)", Host.log);
		Host.run(6);
		Assert.Contains("scene loaded: Credits", Host.log);
	}
}
