using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All fields are public but hidden from the inspector, so their values come only from setLocale
/// and not from the scene. Until Start has run they hold their default of null.
/// </summary>
public class Texts : MonoBehaviour {
	
	/// <summary>
	/// story[row, part] holds one screen of narration, and storyAudio at the same indices holds the
	/// path of its spoken clip. For example, story[2,3] pairs with storyAudio[2,3], which is
	/// "speechRus/speech_2_3" in Russian. Both tables are 15 by 5, so rows run 0 to 14 and parts 0
	/// to 4. Many slots are never filled and stay null, so a reader must check for null before it
	/// shows or plays an entry.
	/// </summary>
	[HideInInspector]
	public string[,] story;
	// аудиофайлы
	[HideInInspector]
	public string[,] storyAudio;
	
	/// <summary>
	/// The short texts below are the questions and answers for dialogs; each one gets a value in
	/// both language branches of setLocale.
	/// </summary>
	[HideInInspector]
	public string exitToDesktop;
	[HideInInspector]
	public string rateThisGame;
	[HideInInspector]
	public string okay;
	[HideInInspector]
	public string notNow;
	[HideInInspector]
	public string never;
	[HideInInspector]
	public string yes;
	[HideInInspector]
	public string no;
	/// <summary>
	/// This field and toKeepMoving are the two halves of one sentence in both languages, so code
	/// that shows one should show the other after it.
	/// </summary>
	[HideInInspector]
	public string youNeedFullGame;
	[HideInInspector]
	public string toKeepMoving;
	[HideInInspector]
	public string exitToLevelSelect;
	[HideInInspector]
	public string clearProgress;
	[HideInInspector]
	public string getFullVersion;
	[HideInInspector]
	public string toDevelopersSite;
	[HideInInspector]
	public string readPrivacyPolicy;
	
	// аудио
	[HideInInspector]
	public string titleAudio;
	/// <summary>
	/// These audio fields, like titleAudio above, are paths whose first folder names the language,
	/// speechRus or speechEng, while applauseSound is "win" in both languages.
	/// </summary>
	[HideInInspector]
	public string beginGameAudio;
	[HideInInspector]
	public string finishGameAudio1;
	[HideInInspector]
	public string finishGameAudio2;
	[HideInInspector]
	public string applauseSound;
	

	
	/// <summary>
	/// Set by the first Texts to run Awake and not cleared in the shown code, so it keeps pointing
	/// at that first instance.
	/// </summary>
	public static Texts I = null;
	
	void Awake() {
		if ( I == null ) {
			I = this;
		}
		else if ( I !=this ) {
			// Destroy(this) removes only this Texts component, not its GameObject, so a duplicate
			// object stays in the scene without a second copy of the texts.
			Destroy( this );
		}
	}
	
	// Use this for initialization
	void Start () {
		// Prefs.I must already be assigned when this runs, or the read in setLocale throws a
		// NullReferenceException and every field stays null.
		setLocale();
	}
	
	/// <summary>
	/// Chooses one language branch from Prefs.I.RUS and assigns every field in it, so after a call
	/// no field keeps text from the other language. Both branches fill exactly the same set of
	/// story cells, so code that walks the story by index behaves the same in either language.
	/// </summary>
	public void setLocale() {
		// Only the value 1 selects Russian; 0 or any other value falls through to the English
		// branch.
		if ( Prefs.I.RUS == 1 ) { // russian
			
			exitToDesktop = "Выйти из игры?";
			rateThisGame = "Оценить игру?";
			okay = "Хорошо";
			notNow = "Не сейчас";
			never = "Никогда";
			yes = "Да";
			no = "Нет";
			youNeedFullGame = "Вам нужна полная версия,";
			toKeepMoving = "что бы двигаться дальше.";
			exitToLevelSelect = "Выйти на экран выбора уровня?";
			clearProgress = "Хотите стереть прогресс?";
			getFullVersion = "Хотите полную версию?";
			toDevelopersSite = "Посетить сайт разработчика?";
			readPrivacyPolicy = "Политика конфиденциальности /n- прочитать?";
			
			titleAudio = "speechRus/000_TheMagicStorm";
			beginGameAudio = "speechRus/game_startLevel";
			finishGameAudio1 = "speechRus/excellent";
			finishGameAudio2 = "speechRus/youDone";
			applauseSound = "win";
			
			// New arrays are made on every call instead of overwriting cells, so the tables never
			// mix rows from two languages; readers holding a reference to the old arrays keep
			// seeing the old language.
			story = new string[15,5];
			storyAudio = new string[15,5];
			
			// Each entry is built by appending one line at a time, and each audio path is named
			// speech_ plus the same row and part as its story cell. Row 0 fills parts 0 to 2, so
			// story[0,3] and story[0,4] stay null.
			story[0,0] = "Тимофей  каждое лето гостил у бабушки на даче./n";
			story[0,0] += "И в это лето он опять к ней приехал./n";
			story[0,0] += "Бабушка радостно встретила внука,/n";
			story[0,0] += "В этот раз она выглядела немного задумчивой.";
			storyAudio[0,0] = "speechRus/speech_0_0";
			
			story[0,1] = "Тимофей ничего не замечал. У него было много дел./n";
			story[0,1] += "И вот, как раз, началась гроза./n";
			story[0,1] += "Тимофей видел много гроз /n";
			story[0,1] += "и любил гулять прямо перед началом.";
			storyAudio[0,1] = "speechRus/speech_0_1";
			
			story[0,2] = "Но эта гроза не была похожа на все предыдущие грозы./n";
			story[0,2] += "Бабушка сказала: -’Только не выходи за ворота.’";
			storyAudio[0,2] = "speechRus/speech_0_2";
			
			story[1,0] = "Тимофей надел любимый жилет скапюшоном /n";
			story[1,0] += "и пошел посмотреть на грозовое небо./n";
			story[1,0] += "Около дома было спокойно, /n";
			story[1,0] += "но за воротами дул очень сильный ветер.";
			storyAudio[1,0] = "speechRus/speech_1_0";
			
			story[1,1] = "Из за пыли почти ничего не было видно./n";
			story[1,1] += "Тимофей был очень любопытный и он подумал:/n";
			story[1,1] += "- ’Я просто быстренько посмотрю что там’ -/n";
			story[1,1] += "и открыл калитку.";
			storyAudio[1,1] = "speechRus/speech_1_1";
			
			story[2,0] = "Там все было в пыли./n";
			story[2,0] += "Летели листья ветки и сено из соседского сарая./n";
			story[2,0] += "Ещё Тимофей  заметил двух мальчиков идущих куда-то./n";
			story[2,0] += "Они закрывали лица от ветра руками.";
			storyAudio[2,0] = "speechRus/speech_2_0";
			
			story[2,1] = "- ‘Скорее сюда!‘ - закричал он, и замахал руками/n";
			story[2,1] += "- ‘Скоро гроза станет сильнее!‘ - /n";
			story[2,1] += "Ребята спешили, но один из них упал./n";
			story[2,1] += "- ‘Помоги нам‘ - услышал Тимофей.";
			storyAudio[2,1] = "speechRus/speech_2_1";
			
			story[2,2] = "-‘Мой брат упал и не может встать!’-/n";
			story[2,2] += "До ребят было метров пять./n";
			story[2,2] += "- ‘Я не могу выходить за ворота.’ -/n";
			story[2,2] += "Тимофей не знал что делать./n";
			storyAudio[2,2] = "speechRus/speech_2_2";
			
			story[2,3] = "Бабушка запретила выходить, да и ветер стал сильнее./n";
			story[2,3] += "- ‘Что же делать?‘ - Второй мальчик так и не мог подняться./n";
			story[2,3] += "Его нога как будто застряла в песке./n";
			story[2,3] += "- ‘Ладно‘ - решил Тимофей - Я только помогу ребятам. ";
			storyAudio[2,3] = "speechRus/speech_2_3";
			
			story[3,0] = "Он вышел за калитку, идти было очень трудно./n";
			story[3,0] += "Ветер то и дело пытался сбить его с ног./n";
			story[3,0] += "Тимофей прошел немного вперед и оглянулся,/n";
			story[3,0] += "- видно ли калитку.";
			storyAudio[3,0] = "speechRus/speech_3_0";
			
			story[3,1] = "Вот он подошёл к ребятам и стал им помогать./n";
			story[3,1] += "Вдвоем, с другим мальчиком, они вытащили третьего./n";
			story[3,1] += "Тимофей оглянулся, калитки не было видно/n";
			story[3,1] += "из-за летящих листьев и пыли.";
			storyAudio[3,1] = "speechRus/speech_3_1";
			
			story[3,2] = "- ‘Пошли скорее!’ -/n";
			story[3,2] += "сказал Тимофей  и потащил одного из ребят за собой./n";
			story[3,2] += "Но он не двигался с места. Тимофей тащил сильнее/n";
			story[3,2] += "- ‘Пошли! Сейчас ливень начнется!’";
			storyAudio[3,2] = "speechRus/speech_3_2";
			
			// This cell starts with += on a slot that is still null; C# string concatenation
			// treats null as empty, so the cell ends up equal to this one literal.
			story[3,3] += "Наконец он разозлился, дернул руку и...";
			storyAudio[3,3] = "speechRus/speech_3_3";
			
			// Rows 4, 5, 6, 8, 9 and 10 each fill only part 0, so code stepping through a row must
			// stop at the first null part.
			story[4,0] = "Тимофей посмотрел и увидел в своей руке палку,/n";
			story[4,0] += "а вместо ребят какие то коряги./n";
			story[4,0] += "- 'Неужели мне показалось?' - 'А как же голоса?'/n";
			story[4,0] += "– ‘Надо выбираться!’";
			storyAudio[4,0] = "speechRus/speech_4_0";
			
			story[5,0] = "Ветер стал ещё сильнее, он уже уносил небольшие кустики./n";
			story[5,0] += "Тимофей стал пробираться обратно, но калитки нигде не было./n";
			story[5,0] += "Тогда он понял, что потерялся. Мальчику стало страшно.";
			storyAudio[5,0] = "speechRus/speech_5_0";
			
			story[6,0] = "Он решил переждать бурю, /n";
			story[6,0] += "спрятавшись за колодцем тети Зины./n";
			story[6,0] += "Он подполз к нему, прижался и стал ждать. ";
			storyAudio[6,0] = "speechRus/speech_6_0";
			
			story[7,0] = "Минут через десять небо стало светлеть./n";
			story[7,0] += "Тимофей встал на ноги, отряхнулся и глазам своим/n";
			story[7,0] += "не поверил… ";
			storyAudio[7,0] = "speechRus/speech_7_0";
			
			story[7,1] = "Вместо бабушкиной дачи - поле./n";
			story[7,1] += "Вместо дачи тети Зины - кусты./n";
			story[7,1] += "Только колодец остался на месте.";
			storyAudio[7,1] = "speechRus/speech_7_1";
			
			story[7,2] = "- 'Что произошло с деревней?.. Где я?' -/n";
			story[7,2] += "Тимофей стал озираться по сторонам./n";
			story[7,2] += "Вдалеке виднелся маленький городок./n";
			story[7,2] += "Вдоль неслась бурная речка,/n";
			story[7,2] += "на причале стояли корабли и рыбацкие лодки.";
			storyAudio[7,2] = "speechRus/speech_7_2";
			
			story[7,3] = "Гроза уходила в горы. /n";
			story[7,3] += "Тимофей подумал:/n";
			story[7,3] += "- ‘Если гроза меня перенесла сюда,’/n";
			story[7,3] += "‘значит перенесет и обратно.’-";
			storyAudio[7,3] = "speechRus/speech_7_3";
			
			story[8,0] = "И тут он услышал крики и улюлюканье./n";
			story[8,0] += "Тимофей обернулся, прямо на него/n";
			story[8,0] += "неслось несколько всадников.";
			storyAudio[8,0] = "speechRus/speech_8_0";
			
			story[9,0] = "От страха Тимофей закричал и побежал от них в сторону грозы./n";
			story[9,0] += "Он бежал так быстро как мог./n";
			story[9,0] += "Крики сзади становились всё громче и громче.";
			storyAudio[9,0] = "speechRus/speech_9_0";
			
			story[10,0] = "Впереди был овраг с водой./n";
			story[10,0] += "а гроза как будто остановилась за ним./n";
			story[10,0] += "Последний рывок!.../n";
			story[10,0] += "Прыжок!...";
			storyAudio[10,0] = "speechRus/speech_10_0";
			
			// end
			
			story[12,0] = "И тут он проснулся. Перед ним сидела бабушка/n";
			// Row 11 is never assigned in either branch, so story[11, any] and storyAudio[11, any]
			// stay null and the narration resumes at row 12.
			story[12,0] += "и прикладывала ему ко лбу мокрую тряпочку./n";
			story[12,0] += "- 'Что же ты меня не послушался?' - сказала бабушка./n";
			story[12,0] += "- Но я же... Ведь ребята!.. - неужели мне все приснилось?";
			storyAudio[12,0] = "speechRus/speech_12_0";
			
			story[12,1] = "Тимофей сел на постели и посмотрел на стул./n";
			story[12,1] += "Около него стояли два грязных ботинка,/n";
			story[12,1] += "а у жилета не было капюшона.";
			storyAudio[12,1] = "speechRus/speech_12_1";
			
			// Row 13 is the last row filled; row 14 is allocated but every cell in it stays null.
			story[13,0] = "А на улице, рядом с колодцем стояли две коряги/n";
			story[13,0] += "как то очень странно похожие на мальчиков.";
			storyAudio[13,0] = "speechRus/speech_13_0";
			
		}
		else { // english


			// English texts take the same fields in the same order as the Russian branch, so any
			// caller sees the same set of non-null fields whichever language is chosen.
			exitToDesktop = "Exit to desktop?";
			rateThisGame = "Rate this game?";
			okay = "Okay.";
			notNow = "Not now.";
			never = "Never.";
			yes = "Yes";
			no = "No";
			youNeedFullGame = "You need a full game";
			toKeepMoving = "to keep moving.";
			exitToLevelSelect = "Exit to level select?";
			clearProgress = "Clear all progress?";
			getFullVersion = "Get a full game?";
			toDevelopersSite = "Visit deleloper site?";
			readPrivacyPolicy = "Read privacy policy?";
			
			// These paths differ from the Russian ones only in the speechEng folder, so clip names
			// line up one for one across languages.
			titleAudio = "speechEng/000_TheMagicStorm";
			beginGameAudio = "speechEng/game_startLevel";
			finishGameAudio1 = "speechEng/excellent";
			finishGameAudio2 = "speechEng/youDone";
			applauseSound = "win";
			
			// Same 15 by 5 size as the Russian tables, so any index that is valid in one language
			// is valid in the other.
			story = new string[15,5];
			storyAudio = new string[15,5];
			
			story[0,0] = "Every summer, Timofei came to Grandma's village./n";
			story[0,0] += "This summer was just the same./n";
			story[0,0] += "Granny gladly met her grandson,/n";
			story[0,0] += "but this time, she looked a little wistful.";
			storyAudio[0,0] = "speechEng/speech_0_0";
			
			story[0,1] = "Timofei didn't realise. He had a lot of things to do!/n";
			story[0,1] += "One day, there was a storm./n";
			story[0,1] += "Timofei saw a lot of thunderstorms/n";
			story[0,1] += "and liked to walk ahead of the rain.";
			storyAudio[0,1] = "speechEng/speech_0_1";
			
			story[0,2] = "But this storm was not the same as all the others./n";
			story[0,2] += "Grandma said: - ‘Just don't go behind the gates.’";
			storyAudio[0,2] = "speechEng/speech_0_2";
			
			story[1,0] = "As always Timofei put on a jacket with a hood/n";
			story[1,0] += "and went to look at the stormy sky./n";
			story[1,0] += "All around the house was quiet,/n";
			story[1,0] += "but behind the gates blew a very strong wind.";
			storyAudio[1,0] = "speechEng/speech_1_0";
			
			story[1,1] = "There was almost nothing to be seen./n";
			story[1,1] += "Timofei was a very curious boy, and he thought:/n";
			story[1,1] += "- ‘I’ll just quickly look what’s there.’/n";
			story[1,1] += "and opened the gate.";
			storyAudio[1,1] = "speechEng/speech_1_1";
			
			story[2,0] = "Out flew leaves,/n";
			story[2,0] += "twigs and mess from the neighbour's barn./n";
			story[2,0] += "Timofei saw two boys who were going somewhere./n";
			story[2,0] += "They covered their faces from the strong wind.";
			storyAudio[2,0] = "speechEng/speech_2_0";
			
			story[2,1] = "- ‘Hurry Up!’ -He screamed and waved his hands./n";
			story[2,1] += "– ‘The storm will get stronger!’/n";
			story[2,1] += "- The boys hurried, but one of them was fell./n";
			story[2,1] += " – ‘Help us!’ - Timofei heard.";
			storyAudio[2,1] = "speechEng/speech_2_1";
			
			story[2,2] = "- ‘My brother fell and can't stand up!’-/n";
			story[2,2] += "The boys were about 5 metres away from Timofei./n";
			story[2,2] += "- ‘I can't go beyond the gate.’ -/n";
			story[2,2] += "Timofei didn't know what to do./n";
			storyAudio[2,2] = "speechEng/speech_2_2";
			
			story[2,3] = "Grandma said not to go out, and the wind started blowing harder./n";
			story[2,3] += "- ‘What do I do?’ - The second boy couldn't get up./n";
			story[2,3] += "- ‘His leg's stuck in the sand.’/n";
			story[2,3] += "- ‘Okay, I'm just going to help the boys.’ - He thought.";
			storyAudio[2,3] = "speechEng/speech_2_3";
			
			story[3,0] = "He went out to the gate, but it wasn’t easy./n";
			story[3,0] += "The wind kept trying to knock him down./n";
			story[3,0] += "Timofei walked a little further and looked back,/n";
			story[3,0] += "- ‘Can I see the gate.’ - He thought.";
			storyAudio[3,0] = "speechEng/speech_3_0";
			
			story[3,1] = "He got to the boys and started helping./n";
			story[3,1] += "With the help of the second boy, they helped the third one up./n";
			story[3,1] += "Timofei looked back; the gate was no longer visible/n";
			story[3,1] += "due to the flying leaves and dust.";
			storyAudio[3,1] = "speechEng/speech_3_1";
			
			story[3,2] = "- ‘Quickly let's go!’/n";
			story[3,2] += "- Timofei said as he dragged one of the boys with him./n";
			story[3,2] += "But he wouldn’t move. Timofei pulled harder./n";
			story[3,2] += "– ‘Go! The rain is starting!’";
			storyAudio[3,2] = "speechEng/speech_3_2";
			
			// As in the Russian branch, += on a null cell leaves just this literal in story[3,3].
			story[3,3] += "One last time, he pulled the boy but fell.";
			storyAudio[3,3] = "speechEng/speech_3_3";
			
			// Rows 4 to 10 continue the middle of the story with one or four parts each, in the
			// same layout as the Russian rows above.
			story[4,0] = "Timofei looked down and saw nothing but a stick in his hand./n";
			story[4,0] += "They weren’t boys at all... they were... wood./n";
			story[4,0] += "- Was it a dream? – But what about the voices?/n";
			story[4,0] += "– ‘Let's get out of here!’";
			storyAudio[4,0] = "speechEng/speech_4_0";
			
			story[5,0] = "The wind became stronger. Trees and bushes were ripped out of the ground./n";
			story[5,0] += "Timofei started running back, but couldn’t see the gate./n";
			story[5,0] += "Then he realized he was lost. The poor boy was scared.";
			storyAudio[5,0] = "speechEng/speech_5_0";
			
			story[6,0] = "He decided to wait until the storm was over/n";
			story[6,0] += "and hid behind the well at Aunt Zena’s house./n";
			story[6,0] += "He sat behind it, and waited.";
			storyAudio[6,0] = "speechEng/speech_6_0";
			
			story[7,0] = "Ten minutes later, the sky became light again./n";
			story[7,0] += "Timofei stood up in shock. He couldn’t believe his eyes... ";
			storyAudio[7,0] = "speechEng/speech_7_0";
			
			story[7,1] = "Instead of grandma’s house...there were fields./n";
			story[7,1] += "Instead of Aunt Zina's house – there were bushes./n";
			story[7,1] += "Only the well was in the same place.";
			storyAudio[7,1] = "speechEng/speech_7_1";
			
			story[7,2] = "- ‘What happened to the village?... Where am I?’ - /n";
			story[7,2] += "Timofei began to look around. The Far was a small town./n";
			story[7,2] += "Along the town was a wild river and small ships/n";
			story[7,2] += "and fishing boats at the pier.";
			storyAudio[7,2] = "speechEng/speech_7_2";
			
			story[7,3] = "The storm travelled into the mountains./n";
			story[7,3] += "Timofei thought:/n";
			story[7,3] += "- ‘If the storm brought me here, then it will bring me back.’";
			storyAudio[7,3] = "speechEng/speech_7_3";
			
			story[8,0] = "Suddenly, he heard screams and hoots./n";
			story[8,0] += "Timofei turned around, and several wolf riders approached.";
			storyAudio[8,0] = "speechEng/speech_8_0";
			
			story[9,0] = "With fear, Timofei screamed and ran towards the thunderstorm./n";
			story[9,0] += "He ran as fast as he could./n";
			story[9,0] += "The shouting behind him got louder and louder.";
			storyAudio[9,0] = "speechEng/speech_9_0";
			
			story[10,0] = "Ahead of him was a large ditch filled with water./n";
			story[10,0] += "The storm seemed to be inside./n";
			story[10,0] += "One last burst of energy!/n";
			story[10,0] += "Leap!";
			storyAudio[10,0] = "speechEng/speech_10_0";
			
			// end
			
			story[12,0] = "And suddenly he woke up. There was grandma sitting in front of him/n";
			// Row 12 fills parts 0 and 1, matching the Russian row 12.
			story[12,0] += "dabbing his forehead with a wet sponge./n";
			story[12,0] += "- ‘Why didn't you listen to me?’ - Grandma said. /n";
			story[12,0] += "- ‘But I did ... But the boys were ... – Was it all a dream?’";
			storyAudio[12,0] = "speechEng/speech_12_0";
			
			story[12,1] = "Timofei sat up in bed and looked at the chair nearby./n";
			story[12,1] += "There stood two dirty boots and a jacket without a hood.";
			storyAudio[12,1] = "speechEng/speech_12_1";
			
			// Row 13 holds a single part, the last text cell assigned in this branch.
			story[13,0] = "On the street, there were two pieces of wood next to the well./n";
			story[13,0] += "Strangely, they were a very similar shape...to two little boys.";
			storyAudio[13,0] = "speechEng/speech_13_0";
			
		}
		
		
		
	}
	
}
