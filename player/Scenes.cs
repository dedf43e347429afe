// The part Unity's editor would play: each scene built in code with its objects, components and
// inspector values. Sprites and clips are blank placeholders made by name.
using HiddenObjectSpace;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// The six findable items of each level; level() lays them out over three heights and
	/// hiddenObject gives each the icon "icon_" plus its name.
	/// </summary>
	static readonly string[] hidden = { "cup", "key", "book", "clock", "lamp", "hat" };
	/// <summary>
	/// Built once per register call, outside any scene builder; every level's BoardPanel gets this
	/// same object as its boardBtn.
	/// </summary>
	static GameObject boardBtn;

	/// <summary>
	/// Builds the boardBtn prefab and registers every scene; call it again after Host.reset.
	/// </summary>
	public static void register () {
		boardBtn = obj("boardBtn");
		boardBtn.AddComponent<BoardButtonScript>();
		obj("imageEnabled", boardBtn.transform).AddComponent<Image>();
		obj("imageDisabled", obj("mask", boardBtn.transform).transform).AddComponent<Image>();

		// These are the names scene loads ask for, such as "Title" and "LevelSelect" in the
		// buttons below; Host.requestLoad only logs an error for a name not registered, and
		// Host.reset clears them all, hence a new register call after it.
		Host.register("start", start);
		Host.register("Logo", logo);
		Host.register("Title", title);
		Host.register("LevelSelect", levelSelect);
		// Each level gets a cutscene row and the scene that follows it: Level1 plays row 0 and
		// leads to Level2, Level2 row 1 and Final, and Final plays row 12 before Credits.
		Host.register("Level1", () => level(1, 0, "Level2"));
		Host.register("Level2", () => level(2, 1, "Final"));
		Host.register("Final", final);
		Host.register("Credits", credits);
	}

	static void start () {
		GameObject cam = obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<SingletonCamera>();
		GameObject events = obj("EventSystem");
		events.AddComponent<EventSystem>();
		events.AddComponent<SingletonEventSystem>();
		GameObject managers = obj("Managers");
		managers.AddComponent<DontDestroy>();
		managers.AddComponent<SingletonObject>();
		managers.AddComponent<Prefs>();
		managers.AddComponent<Texts>();
		managers.AddComponent<Main>();
		SoundManager sounds = managers.AddComponent<SoundManager>();
		// The sound effects are half-second placeholder clips named after their fields.
		sounds.clickButton = clip("clickButton");
		sounds.hintButton = clip("hintButton");
		sounds.missed = clip("missed");
		sounds.find = clip("find");
		managers.AddComponent<Pool>();
		managers.AddComponent<LevelManager>().startIsHere = true;
	}

	static void logo () {
		background("bg_logo");
		GetNextScene next = image("logo", ui(), 0, 0).gameObject.AddComponent<GetNextScene>();
		next.GetOnClick = true;
		next.NextScene = "Title";
	}

	static void title () {
		Transform bg = background("bg_title");
		spriteObj("lightning", bg, -300, 250).gameObject.AddComponent<Animation_alphaNoise>();
		PlaySoundShot1 cloud = spriteObj("cloud", bg, -300, 300).gameObject.AddComponent<PlaySoundShot1>();
		cloud.PlayOnClick = true;
		cloud.thunderSound = clip("thunder");
		GameObject sign = spriteObj("sign", bg, 450, -250).gameObject;
		BtnScript btn = sign.AddComponent<BtnScript>();
		btn.ENG = sprite("sign_eng");
		btn.RUS = sprite("sign_rus");
		btn.sound = clip("click");
		btn.target = "sign";
		btn.method = "getCredits";
		sign.AddComponent<GetCredits>();
		PlayMusic music = obj("music").AddComponent<PlayMusic>();
		music.audioClips = new[] { clip("music_1", 30), clip("music_2", 30) };
		music.randomAtStart = true;
		obj("voice").AddComponent<SoundTitle>();

		Transform ui = Scenes.ui();
		// This object's name, "title", is what Button_lang's sendToGameObjects lists, so renaming
		// one means renaming the other.
		SetImageLocalized title = image("title", ui, 0, 200).gameObject.AddComponent<SetImageLocalized>();
		title.imgRus = sprite("title_rus");
		title.imgEng = sprite("title_eng");
		image("Button_play", ui, 0, 0).gameObject.AddComponent<Btn_Play>();
		SwitchLanguage lang = image("Button_lang", ui, 560, 300).gameObject.AddComponent<SwitchLanguage>();
		lang.imgRus = sprite("lang_rus");
		lang.imgEng = sprite("lang_eng");
		lang.SwitchOnClick = true;
		lang.sendToGameObjects = new[] { "title" };
		button("Button_credits", ui, 0, -100, EventType.getLevel).getLevelString = "Credits";
		button("Button_privacy", ui, -560, -300, EventType.getUrl).geturl = "https://studio.example/privacy";
		image("Button_games", ui, -400, -300).gameObject.AddComponent<Btn_Get_Url>().url = "https://studio.example/games";
		// Button_rate and rated share one spot and both carry if_RATED; only the button has hideIt
		// set.
		sendOnClick("Button_rate", ui, -240, -300, "popup_rate", "show").gameObject.AddComponent<if_RATED>().hideIt = true;
		image("rated", ui, -240, -300).gameObject.AddComponent<if_RATED>();
		sendOnClick("Button_info", ui, 240, -300, "popup_info", "show");
		// Popups are addressed by name: the targets popup_rate, popup_info and popup_clear must
		// match the names passed to popup() below.
		UiButton clear = button("Button_clear", ui, 400, -300, EventType.sendMessage);
		clear.sendTarget = "popup_clear";
		clear.sendMess = "show";
		button("Button_exit", ui, 560, -300, EventType.exitApp);
		// Both notes sit at the same spot; the player's --platform flag sets Host.platform, which
		// Application.platform returns, so either case can be tried.
		image("desktopOnly", ui, 0, -250).gameObject.AddComponent<OnlyOnDesktop>();
		image("mobileOnly", ui, 0, -250).gameObject.AddComponent<OnlyOnMobile>();
		obj("menu", ui).AddComponent<MenuObjects>();

		// popup() returns the Canvas_popup child, so the PopupMain and the Animator are on its
		// parent and the yes/no buttons are made under the canvas.
		Transform rate = popup("popup_rate", ui, "Оценить игру?", "Rate this game?");
		PopupMain rateBox = rate.parent.GetComponent<PopupMain>();
		rateBox.target_yes = "Button_rate";
		rateBox.method_yes = "rate";
		rateBox.method_yes2 = "getURL";
		rate.parent.gameObject.AddComponent<GetURL>().url = "https://store.example/app";
		sendOnClick("rate_yes", rate, -100, -60, "popup_rate", "foo_yes");
		sendOnClick("rate_no", rate, 100, -60, "popup_rate", "foo_no");
		Transform clearBox = popup("popup_clear", ui, "Хотите стереть прогресс?", "Clear all progress?");
		clearBox.parent.GetComponent<PopupMain>().method_yes = "clearProgress";
		clearBox.parent.gameObject.AddComponent<ClearProgress>();
		sendOnClick("clear_yes", clearBox, -100, -60, "popup_clear", "foo_yes");
		sendOnClick("clear_no", clearBox, 100, -60, "popup_clear", "foo_no");
		popup("popup_info", ui, "Найдите предметы с панели.|Нажмите на панель - подсказка.",
			"Find the objects shown on the board.|Tap a board icon for a hint.").parent.GetComponent<PopupMain>().duration = 3;
	}

	static void levelSelect () {
		background("bg_levels");
		Transform ui = Scenes.ui();
		button("Button_home", ui, -560, 300, EventType.getLevel).getLevelString = "Title";
		// Only level2 has onlyFull set; each button's sprites are its name plus "_active" or
		// "_locked", e.g. level1_active.
		levelButton("level1", ui, -200, 1, "Level1", false);
		levelButton("level2", ui, 200, 2, "Level2", true);
		button("Button_reset", ui, 560, -300, EventType.clearPrefs);

		// These two popups use their own components instead of PopupMain, so their titles are set
		// on those components directly.
		Transform prev = popup<PopupNeedPrev>("popup_needPrev", ui);
		PopupNeedPrev prevBox = prev.parent.GetComponent<PopupNeedPrev>();
		prevBox.titleRus = "Сначала пройдите|предыдущий уровень.";
		prevBox.titleEng = "Finish the previous level|to open this one.";
		sendOnClick("needPrev_ok", prev, 0, -60, "popup_needPrev", "hide");
		Transform full = popup<PopupNeedFull>("popup_needFull", ui);
		PopupNeedFull fullBox = full.parent.GetComponent<PopupNeedFull>();
		fullBox.titleRus = "Вам нужна полная версия, что бы двигаться дальше.";
		fullBox.titleEng = "You need a full game to keep moving.";
		sendOnClick("needFull_ok", full, 0, -60, "popup_needFull", "hide");
	}

	static void levelButton (string name, Transform ui, float x, int level, string scene, bool onlyFull) {
		LevelButton btn = image(name, ui, x, 0).gameObject.AddComponent<LevelButton>();
		btn.level = level;
		btn.scene = scene;
		btn.onlyFull = onlyFull;
		btn.active = sprite(name + "_active");
		btn.inactive = sprite(name + "_locked");
		// Animation_pulse stays still until setPulse(true) is called; its Awake records the
		// object's scale at that moment as the base.
		btn.gameObject.AddComponent<Animation_pulse>();
	}

	/// <summary>
	/// Level n: its cutscene row, then the board, and next once every object is found.
	/// </summary>
	static void level (int n, int cutscene, string next) {
		background("bg_level" + n);
		GameObject logic = gameLogic(next, cutscene);
		logic.GetComponent<GameEngine>().currentLevel = n;
		BoardPanel board = logic.AddComponent<BoardPanel>();
		board.num = 5;
		board.offset = 96;
		board.boardBtn = boardBtn;
		board.ghostIcon = sprite("icon_ghost");
		Transform stage = obj("stage").transform;
		// Item i goes to x = -500 + 200i, y = 150 - 100(i % 3): cup (-500, 150), key (-300, 50),
		// book (-100, -50), clock (100, 150), lamp (300, 50), hat (500, -50).
		for (int i = 0; i < hidden.Length; i++) {
			hiddenObject(hidden[i], stage, -500 + 200 * i, 150 - 100 * (i % 3));
		}
		// The ghosts are tagged after hiddenObject returns them; their icons are icon_ghost1 and
		// icon_ghost2, while the board gets icon_ghost as its separate ghostIcon.
		hiddenObject("ghost1", stage, -350, -150).tag = "ghost";
		hiddenObject("ghost2", stage, 350, -150).tag = "ghost";
		obj("nullObject").AddComponent<SimClickButton>().snd = clip("missed");
		// Both effect scripts read the SpriteRenderer in Awake and set its alpha to 0, so
		// spriteObj must add the renderer first, and the effects start hidden at the scene root.
		spriteObj("hintEffect", null, 0, 0).gameObject.AddComponent<HintEffectScr>();
		spriteObj("findEffect", null, 0, 0).gameObject.AddComponent<FindEffectScr>();
		Transform win = obj("winAnim").transform;
		win.gameObject.AddComponent<WinAnimScr>();
		// Five sparkles under winAnim at x -400 to 400 in steps of 200, y 100, named "findEffect
		// (0)" to "findEffect (4)".
		for (int i = 0; i < 5; i++) {
			spriteObj("findEffect (" + i + ")", win, -400 + 200 * i, 100).gameObject.AddComponent<FindEffectScr>();
		}
		obj("popup_miss").AddComponent<Animator>();

		Transform ui = Scenes.ui();
		UiButton home = button("Button_home", ui, -560, 300, EventType.getLevel);
		home.getLevelString = "LevelSelect";
		// The home button starts fully transparent; FadeUI collects its Image in Awake and fadeIn
		// brings it to alpha 1.
		home.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		home.gameObject.AddComponent<FadeUI>();
		story(ui);
	}

	static GameObject hiddenObject (string name, Transform stage, float x, float y) {
		GameObject go = spriteObj(name, stage, x, y).gameObject;
		go.AddComponent<HiddenObject>().boardIcon = sprite("icon_" + name);
		return go;
	}

	static void final () {
		background("bg_final");
		// Final reuses the level game logic with cutscene row 12 and next scene Credits, but has
		// no board, stage or home button.
		gameLogic("Credits", 12);
		story(Scenes.ui());
	}

	static GameObject gameLogic (string next, int cutscene) {
		GameObject logic = obj("GameLogic");
		logic.AddComponent<GameEngine>().nextLevel = next;
		logic.AddComponent<CutScenesPlayer>().cutsceneNumber = cutscene;
		return logic;
	}

	// The cutscene's skip button and text.
	static void story (Transform ui) {
		UiButton proceed = button("Button_proceed", ui, 560, -300, EventType.sendMessage);
		// Sent by name, so this must match the "GameLogic" object built by gameLogic().
		proceed.sendTarget = "GameLogic";
		proceed.sendMess = "skipScene";
		proceed.gameObject.AddComponent<FadeUI>();
		// FadeUI.fadeIn writes its text through GetComponent<Text>, so the Text must be on the
		// same object as the FadeUI; alpha 0 keeps it hidden until then.
		Text text = obj("CutsceneText", ui, 0, 0).AddComponent<Text>();
		text.color = new Color(1, 1, 1, 0);
		text.gameObject.AddComponent<FadeUI>();
	}

	static void credits () {
		background("bg_credits");
		Transform ui = Scenes.ui();
		creditsText("credits_rus", ui, true, "Авторы\n\nИгра, рисунки, звук: студия\n\nСпасибо, что играли!");
		creditsText("credits_eng", ui, false, "Credits\n\nGame, art, sound: the studio\n\nThank you for playing!");
		button("Button_home", ui, -560, 300, EventType.getLevel).getLevelString = "Title";
	}

	static void creditsText (string name, Transform ui, bool rus, string text) {
		// y -400 is below the UI's bottom edge at -360, so the text starts off screen.
		GameObject go = obj(name, ui, 0, -400);
		go.AddComponent<Text>().text = text;
		go.AddComponent<CreditsMover>().rus = rus;
	}

	static GameObject obj (string name, Transform parent = null, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		// Parenting comes before localPosition, so x and y are relative to the parent; a null
		// parent makes a root object.
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static Sprite sprite (string name) {
		return new Sprite { name = name };
	}

	static AudioClip clip (string name, float seconds = 0.5f) {
		// Mono at 8000 samples per second, truncated: the default half second gives 4000 samples,
		// a 30-second music clip 240000.
		return AudioClip.Create(name, (int)(seconds * 8000), 1, 8000, false);
	}

	static SpriteRenderer spriteObj (string name, Transform parent, float x, float y) {
		SpriteRenderer renderer = obj(name, parent, x, y).AddComponent<SpriteRenderer>();
		renderer.sprite = sprite(name);
		return renderer;
	}

	static Image image (string name, Transform parent, float x, float y) {
		Image img = obj(name, parent, x, y).AddComponent<Image>();
		img.sprite = sprite(name);
		return img;
	}

	static UiButton button (string name, Transform parent, float x, float y, EventType type) {
		UiButton btn = image(name, parent, x, y).gameObject.AddComponent<UiButton>();
		btn.eventType = type;
		return btn;
	}

	static SendSomeMessage sendOnClick (string name, Transform parent, float x, float y, string target, string message) {
		SendSomeMessage send = image(name, parent, x, y).gameObject.AddComponent<SendSomeMessage>();
		send.obj = target;
		send.mess = message;
		return send;
	}

	// BG, which fades in from alpha 0, and UI, 1280 x 720: every scene but start has them.
	static Transform background (string name) {
		SpriteRenderer bg = obj("BG").AddComponent<SpriteRenderer>();
		bg.sprite = sprite(name);
		bg.gameObject.AddComponent<Fade>().beginAlpha = 0;
		return bg.transform;
	}

	static Transform ui () {
		RectTransform ui = obj("UI").AddComponent<RectTransform>();
		// Centred on the origin, so UI positions run from -640 to 640 across and -360 to 360 up;
		// Button_home at (-560, 300) sits 80 in from the left and 60 below the top.
		ui.rect = new Rect(-640, -360, 1280, 720);
		return ui;
	}

	static Transform popup (string name, Transform parent, string titleRus, string titleEng) {
		Transform canvas = popup<PopupMain>(name, parent);
		PopupMain box = canvas.parent.GetComponent<PopupMain>();
		box.titleRus = titleRus;
		box.titleEng = titleEng;
		return canvas;
	}

	/// <summary>
	/// A popup with its fadein/fadeout clips; returns its Canvas_popup, which holds Text_title and the buttons.
	/// </summary>
	static Transform popup<T> (string name, Transform parent) where T : MonoBehaviour, new() {
		GameObject go = obj(name, parent);
		Animator anim = go.AddComponent<Animator>();
		// Each clip lasts half a second and its events sit at its end; the end of fadeout sends
		// both endAnim and deactivate.
		anim.addClip("fadein", 0.5f);
		anim.addEvent("fadein", 0.5f, "endAnim");
		anim.addClip("fadeout", 0.5f);
		anim.addEvent("fadeout", 0.5f, "endAnim");
		anim.addEvent("fadeout", 0.5f, "deactivate");
		// Host.awakePending does nothing while a scene is being built, and Host.load calls it once
		// the builder returns, so in a scene build the Awake of T comes after the canvas and title
		// below exist.
		go.AddComponent<T>();
		Transform canvas = obj("Canvas_popup", go.transform).transform;
		obj("Text_title", canvas, 0, 60).AddComponent<Text>();
		return canvas;
	}
}
