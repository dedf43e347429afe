/*
 * Plays the menus end to end through Play and Host. It covers booting to Logo, fading scene
 * switches, the Play button's choice of level, language, level select, rating, info, clearing
 * progress, credits, links, exit per platform, title sounds and sprite effects, and the small
 * designer helper components. Each test starts from Play.boot, Play.title or Play.build and drives
 * taps, drags and Host.run time steps. It then checks scene lists, Host.log lines, saved
 * PlayerPrefs keys, sprites, texts and transforms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus, played through the player's scenes.
/// </summary>
public class MenuTests {
	[Fact]
	public void BootReachesLogoAndKeepsTheManagers () {
		Play.boot();
		Assert.Equal("Logo", Play.scenes);
		Assert.Contains("scene unloaded: start", Host.log);
		Assert.NotNull(GameObject.Find("Managers"));
		Assert.NotNull(GameObject.Find("Main Camera"));

		// A second Managers object with a SingletonObject is made after boot. After one 0.02 s
		// step, only one SingletonObject is left.
		new GameObject("Managers").AddComponent<SingletonObject>();
		Host.run(0.02f);
		Assert.Single(Object.FindObjectsOfType(typeof(SingletonObject)));
	}

	[Fact]
	public void SceneSwitchFadesTheOldSceneOutAndUnloadsIt () {
		Play.boot();
		SpriteRenderer oldBg = GameObject.Find("BG").GetComponent<SpriteRenderer>();
		Play.tap("logo");
		Host.run(0.5f);
		Assert.Equal("Logo,Title", Play.scenes);
		// Midway through the switch both scenes are loaded. The old BG and the new scene's BG each
		// have an alpha between 0.3 and 0.9 after 0.5 s.
		Assert.InRange(oldBg.color.a, 0.3f, 0.9f);
		Assert.InRange(Play.find("BG", 2).GetComponent<SpriteRenderer>().color.a, 0.3f, 0.9f);
		Host.run(0.6f);
		Assert.Equal("Title", Play.scenes);
		// After 1.1 s in all, Logo is unloaded and its BG destroyed, so the implicit bool of the
		// kept reference is false.
		Assert.False(oldBg);
	}

	[Theory]
	[InlineData(1, "Level1")]
	[InlineData(2, "LevelSelect")]
	public void PlayGoesToLevel1UntilAnotherLevelIsOpen (int levelsOpen, string scene) {
		Play.title();
		// The value is set after the title is up and before the tap, so the Play button follows
		// the value it finds at tap time.
		Prefs.I.LEVELS_OPEN = levelsOpen;
		Play.tap("Button_play");
		Host.run(0.1f);
		Assert.Equal("Title," + scene, Play.scenes);
	}

	[Fact]
	public void LanguageSwitchIsSavedAndFollowedEverywhere () {
		Play.title();
		Assert.Equal("title_eng", Play.sprite("title"));
		Assert.Equal("sign_eng", Play.sprite("sign"));
		Play.tap("Button_lang");
		// The choice is saved at once under the rus key. The texts and title sprites switch
		// without reloading the scene.
		Assert.Equal(1, PlayerPrefs.GetInt("rus"));
		Assert.Equal("Да", Texts.I.yes);
		Assert.Equal("title_rus", Play.sprite("title"));
		Assert.Equal("lang_rus", Play.sprite("Button_lang"));

		// Reopening the title with freshSave false keeps the saved choice, so the title, the sign
		// and the voice line come up in Russian.
		Play.title(freshSave: false);
		Assert.Equal("title_rus", Play.sprite("title"));
		Assert.Equal("sign_rus", Play.sprite("sign"));
		Host.run(2);
		Assert.Contains("sound: speechRus/000_TheMagicStorm (volume 1)", Host.log);
	}

	[Fact]
	public void LevelSelectOpensLevelsAndShowsWhyOthersAreClosed () {
		Play.boot();
		Play.go("LevelSelect");
		Assert.Equal("level1_active", Play.sprite("level1"));
		Assert.Equal("level2_locked", Play.sprite("level2"));
		// Only the newest open level has a scale other than 1: level1 while one level is open, and
		// level2 once two are.
		Assert.NotEqual(1, Play.find("level1").transform.localScale.x);
		Play.tap("level2");
		Assert.Equal("Finish the previous level\nto open this one.", Play.text("Text_title"));
		// Waits 0.5 s before tapping OK; the rating test shows a popup button ignoring taps before
		// that.
		Host.run(0.5f);
		Play.tap("needPrev_ok");
		Host.run(0.6f);
		Assert.Null(Play.find("Canvas_popup"));
		Play.tap("level1");
		Assert.Contains("sound: clickButton (volume 1)", Host.log);
		// The click sound is logged on the tap, and 1.1 s later Level1 has replaced LevelSelect.
		Host.run(1.1f);
		Assert.Equal("Level1", Play.scenes);

		Prefs.I.LEVELS_OPEN = 2;
		Play.go("LevelSelect");
		Host.run(0.1f);
		Assert.Equal(1, Play.find("level1").transform.localScale.x);
		Assert.NotEqual(1, Play.find("level2").transform.localScale.x);
		Play.tap("level2");
		// Even with level 2 open, tapping level2 gives the full-game message instead of loading
		// it.
		Assert.Equal("You need a full game to keep moving.", Play.text("Text_title"));
	}

	[Fact]
	public void RatingWaitsForTheFadeInThenSavesAndOpensTheStore () {
		Play.title();
		Assert.Null(Play.find("rated"));
		Play.tap("Button_rate");
		Assert.Equal("Rate this game?", Play.text("Text_title"));
		Play.tap("rate_yes");
		// The tap came before the popup's 0.5 s fade-in ended, so nothing was saved.
		Assert.Equal(0, Prefs.I.RATED);
		Host.run(0.5f);
		Play.tap("rate_yes");
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.Null(Play.find("Button_rate"));
		// The store page shows up as an "open url" line in Host.log.
		Assert.Contains("open url: https://store.example/app", Host.log);
		Host.run(0.6f);
		Assert.Null(Play.find("Canvas_popup"));

		Play.title(freshSave: false);
		Assert.Null(Play.find("Button_rate"));
		// Once rated, every later title shows the rated object instead of Button_rate.
		Assert.NotNull(Play.find("rated"));
	}

	[Fact]
	public void InfoPopupBreaksItsTitleAndHidesItselfAfterItsDuration () {
		Play.title();
		Play.tap("Button_info");
		Assert.Equal("Find the objects shown on the board.\nTap a board icon for a hint.", Play.text("Text_title"));
		// The popup is still up at 3.2 s and gone by 3.6 s.
		Host.run(3.2f);
		Assert.NotNull(Play.find("Canvas_popup"));
		Host.run(0.4f);
		Assert.Null(Play.find("Canvas_popup"));
	}

	[Fact]
	public void ClearProgressPutsTheLevelsBackToOne () {
		Play.title();
		Prefs.I.LEVELS_OPEN = 2;
		Prefs.I.save();
		Play.tap("Button_clear");
		Host.run(0.5f);
		Play.tap("clear_yes");
		Assert.Equal(1, PlayerPrefs.GetInt("levopen"));

		Prefs.I.LEVELS_OPEN = 2;
		Play.go("LevelSelect");
		Play.tap("Button_reset");
		Assert.Equal(1, Prefs.I.LEVELS_OPEN);
		Assert.Equal(1, PlayerPrefs.GetInt("levopen"));
	}

	[Fact]
	public void CreditsOfTheLanguageScrollDragAndReturnToTitle () {
		Play.title();
		Play.tap("Button_credits");
		Host.run(1.1f);
		Assert.Null(Play.find("credits_rus"));
		float y = Play.position("credits_eng").y;
		Host.run(1);
		// The credits scroll up about 50 units per second, compared at zero decimal places.
		Assert.Equal(y + 50, Play.position("credits_eng").y, 0);

		// After a drag, the credits hold still for 2.5 s and then scroll again.
		Host.drag(Play.find("credits_eng"), -200);
		y = Play.position("credits_eng").y;
		Host.run(2.5f);
		Assert.Equal(y, Play.position("credits_eng").y);
		Host.run(1);
		Assert.True(Play.position("credits_eng").y > y);
		// After 60 more seconds the credits have gone back to Title.
		Host.run(60);
		Assert.EndsWith("Title", Play.scenes);
	}

	[Fact]
	public void LinksOpenTheirPages () {
		Play.title();
		Play.tap("Button_privacy");
		Play.tap("Button_games");
		Play.tap("sign");
		Assert.Contains("open url: https://studio.example/privacy", Host.log);
		Assert.Contains("open url: https://studio.example/games", Host.log);
		Assert.Contains("open url: http://studio.example/en/", Host.log);
	}

	[Fact]
	public void ExitQuitsOnDesktopAndIsHiddenOnPhones () {
		Play.title();
		// Without a platform argument the title acts as desktop: mobileOnly is gone, and Exit sets
		// Host.quit.
		Assert.Null(Play.find("mobileOnly"));
		Play.tap("Button_exit");
		Assert.True(Host.quit);

		Play.title(platform: RuntimePlatform.Android);
		Assert.Null(Play.find("Button_exit"));
		Assert.Null(Play.find("desktopOnly"));
		Assert.NotNull(Play.find("mobileOnly"));
	}

	[Fact]
	public void TitleSoundsVoiceThunderAndMusic () {
		Play.title();
		Play.tap("cloud");
		Assert.Contains("sound: thunder (volume 1)", Host.log);
		Host.run(5);
		Assert.Contains("sound: speechEng/000_TheMagicStorm (volume 1)", Host.log);
		// Any music_ clip passes, as long as it plays at volume 0.4.
		Assert.Contains(Host.log, line => line.StartsWith("sound: music_") && line.EndsWith("(volume 0.4)"));
	}

	[Fact]
	public void SpritesFlickerAndShake () {
		Play.title();
		SpriteRenderer lightning = Play.find("lightning").GetComponent<SpriteRenderer>();
		float[] alphas = Enumerable.Range(0, 10).Select(i => { Host.run(0.1f); return lightning.color.a; }).ToArray();
		// More than three distinct alphas among ten samples, taken 0.1 s apart, show that the
		// lightning alpha keeps changing.
		Assert.True(alphas.Distinct().Count() > 3);
		Play.tap("sign");
		// A tap shrinks the sign to a scale of 0.9, and it is back to 1 within 0.5 s.
		Assert.Equal(0.9f, Play.find("sign").transform.localScale.x, 3);
		Host.run(0.5f);
		Assert.Equal(1, Play.find("sign").transform.localScale.x);
	}

	[Fact]
	public void DesignersHelpers () {
		GameObject helper = null;
		// Play.build fills a scene from the lambda; helper is captured so the test can use it
		// afterwards.
		Play.build(() => {
			new GameObject("Main Camera").AddComponent<Camera>();
			new GameObject("Managers").AddComponent<Pool>();
			helper = new GameObject("helper");
			helper.AddComponent<PooledObject>();
			helper.AddComponent<DestroyThis>();
			helper.AddComponent<BroadcastSomeMessage>().message = "playSoundShot2";
			helper.AddComponent<SendSomeMessage>();
			helper.AddComponent<PlaySoundShot3>().thunderSound = Play.clip("shot3", 1);
			GameObject child = new GameObject("child");
			child.transform.SetParent(helper.transform);
			child.AddComponent<PlaySoundShot2>().thunderSound = Play.clip("shot2", 1);
		});
		// SendSomeMessage sends its argument on as a message name, so PlaySoundShot3 on the same
		// object plays shot3.
		helper.SendMessage("sendSomeMessage", "playSoundShot3");
		Assert.Contains("sound: shot3 (volume 1)", Host.log);
		// BroadcastSomeMessage sends its message field down the hierarchy, reaching the child's
		// PlaySoundShot2.
		helper.SendMessage("broadcastSomeMessage");
		Assert.Contains("sound: shot2 (volume 1)", Host.log);

		// The sleep message deactivates the helper, and PooledObject.awake activates it again.
		helper.SendMessage("sleep");
		Assert.False(helper.activeSelf);
		helper.GetComponent<PooledObject>().awake();
		Assert.True(helper.activeSelf);

		GameObject pooled = Pool.create(helper);
		// Flushing returns the object to the pool, so trace logs one helper pool with 1 cell and 1
		// object. After clear, trace logs no pool, and create makes a new object.
		Pool.flush(pooled);
		Pool.trace();
		Assert.Contains("found  (helper pool)  with 1 cells and 1 objects", Host.log);
		Pool.clear();
		Pool.trace();
		Assert.Equal(1, Host.log.Count(line => line.StartsWith("found")));
		Assert.NotSame(pooled, Pool.create(helper));

		helper.SendMessage("destroyThis");
		// Destroy takes effect only at the end of the frame, so a 0.02 s step is needed before
		// helper reads false.
		Host.run(0.02f);
		Assert.False(helper);
	}
}
