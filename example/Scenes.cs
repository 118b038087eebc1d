using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes and prefabs, built in code the way the editor would hold them: the game's own
/// components, their fields wired, every button bound to its handler. Level design is not the
/// project's: each level is a plain one, level 2 also holds an exploding bar and level 3 a spawner
/// of rising bars.
/// </summary>
public static class Scenes {
	public static void Register () {
		Engine.scenes["loading"] = Loading;
		Engine.scenes["mainmenu"] = MainMenu;
		Engine.scenes["playgame"] = PlayGame;
		for (int n = 1; n <= 60; n++) {
			Engine.resources["level/level_" + n] = Level(n);
		}
	}

	public static void Loading () {
		GameObject ui = Obj("UI");
		laoding boot = Obj("laoding").AddComponent<laoding>();
		boot.gplogo = Obj("gplogo", ui, false);
		EventDelegate.Add(boot.gplogo.AddComponent<TweenAlpha>().onFinished, boot.gpLogoend);
		boot.logo = Obj("logo", ui, false);
		EventDelegate.Add(boot.logo.AddComponent<TweenAlpha>().onFinished, boot.loogend);
		boot.music_prefab = Engine.Prefab(Obj("music_prefab"));
		soundControl sound = boot.music_prefab.AddComponent<soundControl>();
		foreach (FieldInfo f in typeof(soundControl).GetFields()) {
			if (f.FieldType == typeof(AudioClip)) {
				f.SetValue(sound, new AudioClip(f.Name));
			}
		}
		boot.music_prefab.AddComponent<noDestroy>();
		Obj("UmengManager").AddComponent<UmengManager>();
		Sprite("loading", ui, "loading_1").gameObject.AddComponent<loading>().time = 0.1f;
	}

	public static void MainMenu () {
		GameObject ui = Obj("UI");
		mainMenu menu = Obj("mainMenu").AddComponent<mainMenu>();
		GameObject select = Obj("levelSelect", ui, false), options = Obj("options", ui, false), main = Obj("main", ui, false);
		GameObject rules = Obj("rules", ui, false), adTip = Obj("adTip", ui, false), noAd = Obj("noAD", ui, false);
		menu.UI_Panel = new GameObject[] { select, options, main, rules, adTip, noAd };

		Button("play", main, menu.play);
		Button("clickOption", main, menu.clickOption);
		Button("btn_Help", main, menu.btn_Help);
		Button("facebook", main, menu.facebook);
		Button("rate", main, menu.rate);
		Button("unityAD", main, menu.unityAD);
		menu.btn_music = Button("btn_music", main, menu.clickMusicbtn).GetComponent<UIButton>();

		Button("selectLevelBack", select, menu.selectLevelBack);
		Label("xingCount", select, "").gameObject.AddComponent<xingCount>().xing = "180";
		menu._scrollView = Obj("_scrollView", select).AddComponent<UIScrollView>();
		for (int n = 1; n <= 60; n++) {
			GameObject button = Obj("level" + n, menu._scrollView.gameObject);
			button.AddComponent<UISprite>().spriteName = "btn_level";
			button.AddComponent<BoxCollider>().enabled = false;
			Label("Label", button, n.ToString());
			Sprite("lock", button, "lock");
			for (int star = 1; star <= 3; star++) {
				Sprite("xing" + star, button, "yx_xing_1", false);
			}
			button.AddComponent<click>();
		}

		menu.sound = Switch("sound", options, menu.btn_sound);
		menu.backgroundMusic = Switch("backgroundMusic", options, menu.btn_backtroundMusic);
		Button("closedOption", options, menu.closedOption);
		Button("gameRulesBack", rules, menu.gameRulesBack);
		language title = Label("rulesTitle", rules, "Rules").gameObject.AddComponent<language>();
		title.French = "Règles";
		title.Devin = "Regeln";
		title.Russian = "Правила";
		title.Portuguese = "Regras";
		title.Spanish = "Reglas";
		title.Japanese = "ルール";
		title.Korean = "규칙";
		Button("tishi_back", adTip, menu.tishi_back);
		Button("noAD_back", noAd, menu.noAD_back);

		menu.tishi_2 = Button("tishi_2", ui, menu.second_googlePlayPay).AddComponent<UISprite>();
		menu.tishi_2.spriteName = "tishi_2";
		menu.tishi_3 = Button("tishi_3", ui, menu.third_googlePlayPay).AddComponent<UISprite>();
		menu.tishi_3.spriteName = "tishi_3";
		menu.btn_pay = Obj("btn_pay", ui, false);

		LifeCheck lives = Obj("LifeCheck").AddComponent<LifeCheck>();
		lives.UL_life = Label("UL_life", ui, "");
		lives.RecoverTime = Label("RecoverTime", ui, "");

		InstantiateMenuCube cubes = Obj("menuCubes").AddComponent<InstantiateMenuCube>();
		cubes.transform.position = new Vector3(0, 6, 0);
		cubes.flyBar = Engine.Prefab(Obj("flyMenuCube"));
		cubes.flyBar.AddComponent<Rigidbody>();
		cubes.flyBar.AddComponent<flyMenuCube>();
		cubes.count = 1;
		cubes.lifeTime = true;
		cubes.flyBarTime = 2;
	}

	public static void PlayGame () {
		Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Obj("clickArea").AddComponent<clickArea>();
		GameObject ui = Obj("UI");
		playgame game = Obj("playgame").AddComponent<playgame>();
		game.jiantou1 = new Sprite("jiantou1");
		game.jiantou2 = new Sprite("jiantou2");
		game.jiantou3 = new Sprite("jiantou3");
		game.qiuPrefab = new GameObject[4];
		game.btn_qiu = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			int id = i;
			game.qiuPrefab[i] = Ball(i);
			game.btn_qiu[i] = Button("btn_qiu" + i, ui, () => game.selectQiu(id));
			game.btn_qiu[i].GetComponent<UIButton>().defaultColor = new Color(1, 1, 1, 0.3f);
			Obj("Sprite", game.btn_qiu[i], false);
		}
		game.levelID = Label("levelID", ui, "");
		game.emit_count = Label("emit_count", ui, "0");
		game.targetScore = Label("targetScore", ui, "0");
		game.getScore = Label("getScore", ui, "0");
		game.xing = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			game.xing[i] = Sprite("xing" + i, ui, "yx_xing_1").gameObject;
		}
		game.nextLevel = Button("nextLevel", ui, game.btn_nextLevel, false);
		game.daojishi = Label("daojishi", ui, "3", false).gameObject;
		game.clickNext = Obj("clickNext", ui, false);
		Button("showPause", ui, game.showPause);
		Button("clickOption", ui, game.clickOption);

		string[] names = { "help", "pause", "tip", "gameOver", "win", "options", "guide", "tip4", "tip13", "tip25", "rate", "noAD" };
		GameObject[] panels = game.ui_panel = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			panels[i] = Obj(names[i], ui, false);
		}
		Button("closeHelp", panels[0], game.closeHelp);
		panels[1].AddComponent<TweenPosition>().enabled = false;
		Button("pause_Countine", panels[1], game.pause_Countine);
		Button("back", panels[1], game.back);
		Button("restart", panels[1], game.restart);
		Button("pause_Help", panels[1], game.pause_Help);
		Button("tishi_back", panels[2], game.tishi_back);
		panels[3].AddComponent<TweenPosition>().enabled = false;
		Button("btn_ad", Obj("Sprite", panels[3]), game.unityAD, false);
		Button("gameoverRestart", panels[3], game.gameoverRestart);
		Button("gameoverBack", panels[3], game.gameoverBack);
		panels[4].AddComponent<TweenScale>().enabled = false;
		winUI win = panels[4].AddComponent<winUI>();
		win.star = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			win.star[i] = Sprite("star" + i, panels[4], "yx_xing_1").gameObject;
		}
		win.labelCount = new UILabel[4];
		for (int i = 0; i < 4; i++) {
			win.labelCount[i] = Label("qiuCount" + i, panels[4], "0");
		}
		Button("btn_win_NextLevel", panels[4], game.btn_win_NextLevel);
		Button("winGoMenu", panels[4], game.winGoMenu);
		game.sound = Switch("sound", panels[5], game.btn_sound);
		game.backgroundMusic = Switch("backgroundMusic", panels[5], game.btn_backtroundMusic);
		Button("closedOption", panels[5], game.closedOption);
		Button("closedRedTips", panels[7], game.closedRedTips);
		Button("closed_13", panels[8], game.closed_13);
		Button("closed_25", panels[9], game.closed_25);
		rate prompt = panels[10].AddComponent<rate>();
		Button("btn_closed", panels[10], prompt.btn_closed);
		Button("btn_rate", panels[10], prompt.btn_rate);
		Button("noAD_back", panels[11], game.noAD_back);

		yindao guide = Obj("yindao").AddComponent<yindao>();
		guide.m_yindao = Obj("yindao_panel", ui, false);
		Button("btn_yindao", guide.m_yindao, guide.btn_yindao);
		guide._shouzhiMove = panels[6];
		guide._shouzhi = Obj("shouzhi", panels[6]);
		TweenTransform first = guide._shouzhi.AddComponent<TweenTransform>();
		first.enabled = false;
		EventDelegate.Add(first.onFinished, guide.shouzhiMove);
		guide._shouzhi2 = Obj("shouzhi2", panels[6], false);
		TweenTransform second = guide._shouzhi2.AddComponent<TweenTransform>();
		second.enabled = false;
		second.duration = 2;
		EventDelegate.Add(second.onFinished, guide.shouzhi_2_move);
		guide._shouzhi3 = Obj("shouzhi3", panels[6], false);
		guide._shouzhi3.AddComponent<TweenScale>().enabled = false;
	}

	// Ball i costs 5 x i points; it waits weightless and as a trigger until launched.
	static GameObject Ball (int id) {
		GameObject ball = Engine.Prefab(Obj("qiu" + (id + 1)));
		ball.tag = "emitball";
		emitBallControl control = ball.AddComponent<emitBallControl>();
		control.id = id;
		control.score = -5 * id;
		ball.AddComponent<Rigidbody2D>().gravityScale = 0;
		ball.AddComponent<CircleCollider2D>().isTrigger = true;
		Obj("jiantou1", ball).AddComponent<SpriteRenderer>();
		Obj("line", ball).AddComponent<SpriteRenderer>();
		GameObject trail = Obj("canying", ball, false);
		trail.AddComponent<canying>();
		Obj("Sprite", trail).AddComponent<SpriteRenderer>();
		return ball;
	}

	// Three blocks of 40 reach the stars at 30, 60 and 90; a fourth, of -30, takes points away.
	// They float until hit; block3's targetBar, set kinematic, makes its body kinematic.
	public static GameObject Level (int n) {
		GameObject root = Engine.Prefab(Obj("level_" + n));
		level rules = root.AddComponent<level>();
		rules.cubeCount = 3;
		rules.emitCount = 3;
		Block(root, "block1", 40, -3, 0, false);
		Block(root, "block2", 40, 0, 0, false);
		Block(root, "block3", 40, 3, 0, true);
		Block(root, "block4", -30, 0, 3, false);
		if (n == 2) {
			GameObject bar = Obj("boomBar", root);
			bar.transform.position = new Vector3(0, -3, 0);
			bar.AddComponent<Rigidbody2D>().gravityScale = 0;
			bar.AddComponent<Collider2D>();
			bar.AddComponent<PointEffector2D>();
			bar.AddComponent<SpriteRenderer>();
			bar.AddComponent<boomBar>();
			GameObject boom = Obj("boom", bar, false);
			boom.AddComponent<SpriteRenderer>();
			frameAnimation frames = boom.AddComponent<frameAnimation>();
			frames.baozha = new Sprite[8];
			for (int i = 0; i < 8; i++) {
				frames.baozha[i] = new Sprite("baozha_" + i);
			}
			Tagged(root, "boomdi");
			Tagged(root, "bottombar");
		}
		if (n == 3) {
			Instantiate spawner = Obj("spawner", root).AddComponent<Instantiate>();
			spawner.transform.position = new Vector3(0, -8, 0);
			spawner.flyBar = Engine.Prefab(Obj("flyBar"));
			spawner.flyBar.tag = "flybar";
			spawner.flyBar.AddComponent<Rigidbody2D>();
			spawner.flyBar.AddComponent<Collider2D>();
			spawner.flyBar.AddComponent<flyBar>();
			spawner.lifeTime = true;
			spawner.flyBarTime = 2;
		}
		return root;
	}

	static void Block (GameObject level, string name, int score, float x, float y, bool kinematic) {
		GameObject block = Obj(name, level);
		block.transform.position = new Vector3(x, y, 0);
		block.AddComponent<Rigidbody2D>();
		block.AddComponent<Collider2D>();
		targetBar bar = block.AddComponent<targetBar>();
		bar.score = score;
		bar.isGravity = false;
		bar.isKinematic = kinematic;
	}

	static void Tagged (GameObject level, string tag) {
		GameObject g = Obj(tag, level);
		g.tag = tag;
		g.AddComponent<Collider2D>();
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		g.SetActive(active);
		return g;
	}

	static UILabel Label (string name, GameObject parent, string text, bool active = true) {
		UILabel label = Obj(name, parent, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite (string name, GameObject parent, string spriteName, bool active = true) {
		UISprite sprite = Obj(name, parent, active).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static GameObject Button (string name, GameObject parent, EventDelegate.Callback handler, bool active = true) {
		GameObject g = Obj(name, parent, active);
		EventDelegate.Add(g.AddComponent<UIButton>().onClick, handler);
		return g;
	}

	// An on/off switch: a button with its knob, the child Sprite.
	static GameObject Switch (string name, GameObject parent, EventDelegate.Callback handler) {
		GameObject g = Button(name, parent, handler);
		Obj("Sprite", g);
		return g;
	}
}
