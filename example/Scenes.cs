// Unity's part of loading the scenes: each scene is built in code as its scene file would have
// it, the objects, their components and the public fields wired to each other.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.AddScene("Login", Login);
		Host.AddScene("Menu", Menu);
		Host.AddScene("Main", MainScene);
	}

	private static void Login()
	{
		// The game's server: QUIZ_SERVER, by default the stand-in on this machine.
		string server = Environment.GetEnvironmentVariable("QUIZ_SERVER") ?? "http://127.0.0.1:8090";
		HttpRequest http = Add<HttpRequest>("HttpRequest");
		http.requestURL = server + "/questions";
		http.userURL = server + "/users";
		http.hashKey = Environment.GetEnvironmentVariable("QUIZ_HASH_KEY") ?? "";
		Sounds();
		LoginManager login = Add<LoginManager>("LoginManager");
		login.warning = Warning("LoginWarning", null, "The server does not answer");
		Button<LoginButton>("Login", null, "btn_login");
		Button<GuessButton>("Guest", null, "btn_guest").warning = Warning("GuestWarning", null, "No free plays left: please log in");
		login.registerPanel = Obj("RegisterPanel", null, false);
		Add<BackgroundClick>("Background", login.registerPanel);
		RegisterButton register = Button<RegisterButton>("Register", login.registerPanel, "btn_register");
		register.email = Add<UIInput>("Email", login.registerPanel);
		register.password = Add<UIInput>("Password", login.registerPanel);
		register.warning = Warning("RegisterWarning", login.registerPanel, "Enter an email and a password");
	}

	private static void Menu()
	{
		Sounds();
		LoadingManager loading = Add<LoadingManager>("LoadingManager");
		loading.loading = Label("Loading", loading.gameObject, "Loading...").gameObject;
		loading.loading.SetActive(false);
		GameObject menu = Obj("MainMenu");
		GameObject scores = Obj("HighScorePanel", null, false);
		GameObject help = Obj("HelpPanel", null, false);
		GameObject more = Obj("MoreGamesPanel", null, false);
		MenuItem(menu, MenuButton.MenuType.Start, null);
		MenuItem(menu, MenuButton.MenuType.HighScore, scores);
		MenuItem(menu, MenuButton.MenuType.HowtoPlay, help);
		MenuItem(menu, MenuButton.MenuType.MoreGame, more);

		HighScoreManager highScores = scores.AddComponent<HighScoreManager>();
		highScores.users = new List<User> { UserRow("Top1", scores), UserRow("Top2", scores), UserRow("Top3", scores) };
		highScores.player = UserRow("Player", scores);
		highScores.warningLabel = Label("ScoreWarning", scores, "Log in to keep your own score");
		Label("Rules", help, "Answer 15 questions of rising prize. Questions 5 and 10 keep their prize; each help works once.");
		Button<GameLogo>("Logo1", more, "logo_quiz").gameID = 0;
		Button<GameLogo>("Logo2", more, "logo_page").gameID = 1;
		foreach (GameObject panel in new[] { scores, help, more }) {
			HelpCloseButton close = Button<HelpCloseButton>("Close", panel, "btn_close");
			close.parentObject = panel;
			close.mainMenu = menu;
		}
	}

	private static void MainScene()
	{
		Sounds();
		GamePlay game = Add<GamePlay>("GamePlay");
		GameObject board = game.gameObject;
		game.levelLabel = Label("Level", board);
		game.questionLabel = Label("Question", board);
		game.answerLabels = new UILabel[4];
		game.answerButtons = new AnswerButton[4];
		for (int i = 0; i < 4; i++) {
			AnswerType type = (AnswerType)(i + 1);
			game.answerButtons[i] = Button<AnswerButton>("Answer" + type, board, "answer");
			game.answerButtons[i].type = type;
			game.answerLabels[i] = game.answerButtons[i].gameObject.AddComponent<UILabel>();
		}
		game.supportButtons = new UIImageButton[5];
		for (int i = 0; i < 5; i++) {
			SupportButton support = Button<SupportButton>(((SupportType)i).ToString(), board, "help_" + i);
			support.type = (SupportType)i;
			game.supportButtons[i] = support.gameObject.GetComponent<UIImageButton>();
		}
		game.prizeLabel = Label("Prize", board);

		Chart chart = game.chart = Add<Chart>("Chart", board);
		chart.answerCharts = new UISlider[4];
		chart.answerLabels = new UILabel[4];
		for (int i = 0; i < 4; i++) {
			chart.answerLabels[i] = Label("Bar" + (AnswerType)(i + 1), chart.gameObject);
			chart.answerCharts[i] = chart.answerLabels[i].gameObject.AddComponent<UISlider>();
		}

		Supporters supporters = game.supporters = Add<Supporters>("Supporters", board);
		for (int i = 0; i < 6; i++) {
			Button<SupporterButton>("Advisor" + (i + 1), supporters.gameObject, "advisor" + (i + 1)).type = (SupporterType)i;
		}
		supporters.choosenAvatars = Slots(supporters.gameObject, 3, out supporters.choosenAnswers);
		CallSupporters callSupporters = game.callSupporters = Add<CallSupporters>("CallSupporters", board);
		for (int i = 0; i < 6; i++) {
			Button<CallSupporterButton>("Friend" + (i + 1), callSupporters.gameObject, "friend" + (i + 1)).type = (SupporterType)i;
		}
		callSupporters.choosenAvatars = Slots(callSupporters.gameObject, 1, out callSupporters.choosenAnswers);

		EffectManager effects = Add<EffectManager>("Effects");
		effects.firework = Add<UISprite>("Firework", effects.gameObject).gameObject;
		effects.firework.GetComponent<UISprite>().spriteName = "firework";
		effects.levelUp = Effect<LevelUpEffect>("LevelUp", effects.gameObject);
		effects.target = Effect<BaseSpriteEffect>("Target", effects.gameObject);
		effects.victory = Effect<BaseSpriteEffect>("Victory", effects.gameObject);
	}

	private static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	private static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	private static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	private static T Button<T>(string name, GameObject parent, string sprite) where T : Component, new()
	{
		UIImageButton button = Add<UIImageButton>(name, parent);
		button.normalSprite = sprite;
		button.hoverSprite = sprite + "_hover";
		button.pressedSprite = sprite + "_pressed";
		return button.gameObject.AddComponent<T>();
	}

	private static Warning Warning(string name, GameObject parent, string text)
	{
		Warning warning = Add<Warning>(name, parent, false);
		warning.gameObject.AddComponent<UILabel>().text = text;
		return warning;
	}

	private static void Sounds()
	{
		Obj("SoundEffect").AddComponent<AudioSource>().gameObject.AddComponent<SoundEffect>();
		Obj("MusicEffect").AddComponent<AudioSource>().gameObject.AddComponent<MusicEffect>();
	}

	private static void MenuItem(GameObject menu, MenuButton.MenuType type, GameObject panel)
	{
		MenuButton button = Button<MenuButton>(type.ToString(), menu, "menu_" + type);
		button.menuButtonType = type;
		button.activeWhenClick = panel == null ? new GameObject[0] : new[] { panel };
		button.inactiveWhenClick = panel == null ? new GameObject[0] : new[] { menu };
	}

	private static User UserRow(string name, GameObject panel)
	{
		User user = Add<User>(name, panel);
		user.name = Label(name + "Name", user.gameObject);
		user.score = Label(name + "Score", user.gameObject);
		user.avatar = Add<UITexture>(name + "Avatar", user.gameObject);
		user.avatar_loading = Add<UITexture>(name + "AvatarLoading", user.gameObject);
		return user;
	}

	private static UISprite[] Slots(GameObject panel, int count, out UILabel[] answers)
	{
		UISprite[] avatars = new UISprite[count];
		answers = new UILabel[count];
		for (int i = 0; i < count; i++) {
			avatars[i] = Add<UISprite>("Advice", Obj(panel.name + "Slot" + (i + 1), panel));
			answers[i] = avatars[i].gameObject.AddComponent<UILabel>();
		}
		return avatars;
	}

	private static GameObject Effect<T>(string name, GameObject parent) where T : BaseSpriteEffect, new()
	{
		T effect = Add<T>(name, parent);
		effect.textures = new Texture2D[] { new Texture2D { name = name.ToLower() } };
		return effect.gameObject;
	}
}
