using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Wraps Levels.Make, passing null as its second argument and handing set on to it; the tests
	/// use it to build the buttons they click.
	/// </summary>
	static T Button<T>(string name, System.Action<T> set = null) where T : Component
	{
		return Levels.Make<T>(name, null, set);
	}

	[Fact]
	public void LoadingScreenLoadsTheNamedLevel()
	{
		Game.Fresh();
		Game.Start();
		// Host.Step applies a requested level only at the end of a frame, so each click is
		// followed by Host.Frame before the level name is checked.
		Game.Click(Button<LoadSceneByName>("Play", b => b._sceneName = "Season"));
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		// AddComponent only wakes the loader; Host.Step gives it Start on the next frame, and that
		// is when the Loading level moves on to the name the Play button set.
		Levels.Obj("Loader").AddComponent<LoadingLoadNext>();
		Host.Frame();
		Assert.Equal("Season", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels()
	{
		Game.Fresh();
		Game.Start();
		Game.Load("MainMenu");
		AllBackButton back = Button<AllBackButton>("Back", b => Levels.Obj("Sprite", b.transform).AddComponent<UISprite>());
		// A LoadLevelOnClick with no fields set leaves the player on MainMenu.
		Game.Click(Button<LoadLevelOnClick>("Nothing"));
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("button_option", back.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName);
		// From MainMenu the Back button leads to NationChoose, and a new Back button made there
		// leads back to MainMenu.
		Game.Click(back);
		Host.Frame();
		Assert.Equal("NationChoose", Application.loadedLevelName);
		Game.Click(Button<AllBackButton>("Back"));
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Game.Click(Button<MainMenuGSLoadScene>("TimeTrial", b => b._sceneName = "PlayOnline"));
		// Without a sign-in, the PlayOnline button stays on MainMenu and signs the player in
		// instead.
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(PlayGameServices.isSignedIn());

		// A new run, because Host.Reset clears the sign-in from above; with _canByPass set, the
		// Season button loads its scene while the player is signed out.
		Game.Fresh();
		Game.Start();
		Game.Click(Button<MainMenuGSLoadScene>("Season", b => { b._sceneName = "Season"; b._canByPass = true; }));
		Host.Frame();
		Assert.Equal("Season", Application.loadedLevelName);
	}

	[Fact]
	public void SignsInOnceThenOpensTheOverlays()
	{
		Game.Fresh();
		Game.Start();
		Levels.Obj("Connect").AddComponent<MainMenuConnectGameCenter>();
		// After one frame, the connector has signed the player in, so the leaderboard click opens
		// its overlay at once, with no frame between.
		Host.Frame();
		Assert.True(PlayGameServices.isSignedIn());
		Game.Click(Button<MainMenuLeaderboard>("Leaderboard"));
		Assert.Equal("leaderboards", PlayGameServices.overlay);

		Game.Fresh();
		Game.Start();
		Levels.Obj("Connect").AddComponent<MainMenuConnectGameCenter>();
		MainMenuAchievements achievements = Button<MainMenuAchievements>("Achievements");
		// With an achievements button present, the same frame leaves the player signed out. The
		// first click signs in without opening an overlay, and only the second click opens it.
		Host.Frame();
		Assert.False(PlayGameServices.isSignedIn());
		Game.Click(achievements);
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Null(PlayGameServices.overlay);
		Game.Click(achievements);
		Assert.Equal("achievements", PlayGameServices.overlay);
	}

	[Fact]
	public void FacebookConnectLogsInPostsTheEmailAndLogsOut()
	{
		Game.Fresh();
		Game.Start();
		PlayGameServices.authenticate();
		Button<MainMenuFacebookConnect>("Facebook", b => Levels.Label("Label", b.transform));
		Host.Frame();
		// Loading MainMenu destroys every root object that is not persistent, the first Facebook
		// button included, so only the second button sees the click.
		Game.Load("MainMenu");
		MainMenuFacebookConnect connect = Button<MainMenuFacebookConnect>("Facebook", b => Levels.Label("Label", b.transform));
		Host.Frame();
		Game.Click(connect);
		Host.Frame(2);
		Assert.Equal(new[] { "basic_info", "email", "publish_actions" }, FacebookCombo.permissionsAsked);
		Assert.Equal("Logout", Game.Text(connect.transform, "Label"));
		Assert.Contains("ach_oneofus", PlayGameServices.unlocked);
		WWW post = Assert.Single(WWW.made);
		Assert.Equal("https://203.0.113.10/main/fbmail", post.url);
		Assert.Equal("player@example.com", post.form.fields["email"]);

		// A second click logs out, and the label and the fbpub save key go back to their first
		// state.
		Game.Click(connect);
		Host.Frame();
		Assert.Equal("Facebook Connect", Game.Text(connect.transform, "Label"));
		Assert.False(ES2.Exists("fbpub"));
		// Restart keeps the save folder, so DidFBConnect reads true from what the first run saved.
		Game.Restart();
		Assert.True(RunTimeData.Instance.DidFBConnect);
	}

	[Fact]
	public void BuyTokensShowsThePriceAndAnUnpaidPurchaseGivesNothing()
	{
		Game.Fresh();
		Game.Start();
		IAPBuyTokens buy = Button<IAPBuyTokens>("Buy", b => { b._tokensGiven = 15; b._productIndex = 1; Levels.Label("Price", b.transform); });
		Host.Frame();
		Assert.Equal("$1.99", Game.Text(buy.transform, "Price"));
		Game.Click(buy);
		Assert.Equal(new[] { "tokens_15" }, IAP.purchasesAsked);
		Assert.Equal(3, RunTimeData.Instance.Token);
	}

	static UpgradeZone Zone(UpgradeZone.eSkill skill)
	{
		// The root is built inactive so that AddComponent wakes nothing. Awake and OnEnable run
		// only through SetActive(true), after every field below is set, and the frame after that
		// runs Start.
		GameObject root = Levels.Obj("Zone");
		root.SetActive(false);
		UpgradeZone zone = root.AddComponent<UpgradeZone>();
		zone._skill = skill;
		zone._mainLabel = Levels.Label("Main", root.transform);
		zone._progressionLabel = Levels.Label("Progression", root.transform);
		zone._frontBar = Levels.Obj("Bar", root.transform).AddComponent<UISprite>();
		zone._button = Levels.Obj("Upgrade", root.transform).AddComponent<UpgradeSkillButton>();
		zone._button.gameObject.AddComponent<UIButton>();
		zone._button._price = Levels.Label("Price", root.transform);
		zone._button._progress = zone._progressionLabel;
		root.SetActive(true);
		Host.Frame();
		return zone;
	}

	[Fact]
	public void UpgradeSpendsTokensRaisesTheSkillAndIsSaved()
	{
		Game.Fresh();
		Game.Start();
		PlayGameServices.authenticate();
		UpgradeZone zone = Zone(UpgradeZone.eSkill.MAXSPEED);
		Assert.Equal("MAX SPEED", zone._mainLabel.text);
		Assert.Equal("5 / 15", zone._progressionLabel.text);
		// The bar is 200 wide at 5 of 15 and 240 at 6, so one upgrade both spends a token (3 to 2)
		// and redraws the bar.
		Assert.Equal(200, zone._frontBar.width);
		Game.Click(zone._button);
		Assert.Equal(2, RunTimeData.Instance.Token);
		Assert.Equal("6 / 15", zone._progressionLabel.text);
		Assert.Equal(240, zone._frontBar.width);
		Assert.Equal(1, PlayGameServices.steps["ach_newchallenger"]);

		// The raised skill is read back after a restart on the same save folder.
		Game.Restart();
		Assert.Equal(6, RunTimeData.Instance.Profil.Stats.MaxSpeed);
	}

	[Fact]
	public void UpgradeStopsAtTheLeagueCapAndWithoutTokens()
	{
		Game.Fresh();
		Game.Start();
		RunTimeData.Instance.Profil.Stats.Power = 14;
		UpgradeZone zone = Zone(UpgradeZone.eSkill.POWER);
		// Starting at 14, two clicks leave Power at the cap of 15 with 1 token left. The button is
		// disabled and the progress label is red.
		Game.Click(zone._button);
		Game.Click(zone._button);
		Host.Frame();
		Assert.Equal(15, RunTimeData.Instance.Profil.Stats.Power);
		Assert.Equal(1, RunTimeData.Instance.Token);
		Assert.False(zone._button.GetComponent<UIButton>().isEnabled);
		Assert.Equal(Color.red, zone._progressionLabel.color);

		// At the PRO league the cap shown rises to 30, but with the one token left the click
		// leaves Power at 15.
		RunTimeData.Instance.Profil.Level = PlayerProfil.eLevel.PRO;
		zone = Zone(UpgradeZone.eSkill.POWER);
		Assert.Equal("15 / 30", zone._progressionLabel.text);
		Game.Click(zone._button);
		Assert.Equal(15, RunTimeData.Instance.Profil.Stats.Power);
	}

	[Fact]
	public void AdLocationsAreCachedInTurnShownAndCachedAgain()
	{
		Game.Fresh();
		Game.Start();
		// Game.Start caches both race locations. Showing race1 caches it again, while showing the
		// unknown menu location shows nothing yet still caches it.
		Assert.Equal(new[] { "race1", "race2" }, Chartboost.cached);
		TelritiaTool.AdManager.showAd("race1");
		Assert.Equal(new[] { "race1" }, Chartboost.shown);
		Assert.True(Chartboost.hasCachedInterstitial("race1"));
		TelritiaTool.AdManager.showAd("menu");
		Assert.Single(Chartboost.shown);
		Assert.True(Chartboost.hasCachedInterstitial("menu"));
	}

	[Fact]
	public void LeaderboardScoresLoadIntoTheCacheOrFail()
	{
		Game.Fresh();
		Game.Start();
		// Loading before a sign-in fails. After a submitted score it loads one entry, and reading
		// Scores sets the state back to NOT_LOADED.
		LeaderboardManagerOverload.loadScores("track0");
		Assert.Equal(LeaderboardManagerOverload.eScoreStates.FAIL, LeaderboardManagerOverload.LoadState);
		PlayGameServices.authenticate();
		PlayGameServices.submitScore("track0", 6000);
		LeaderboardManagerOverload.loadScores("track0");
		Assert.Equal(LeaderboardManagerOverload.eScoreStates.LOADED, LeaderboardManagerOverload.LoadState);
		Assert.Equal(6000, Assert.Single(LeaderboardManagerOverload.Scores).score);
		Assert.Equal(LeaderboardManagerOverload.eScoreStates.NOT_LOADED, LeaderboardManagerOverload.LoadState);
	}

	[Fact]
	public void CloudDataIsKeptPerKeyAndLoadReportsThroughItsCallback()
	{
		Game.Fresh();
		Game.Start();
		List<bool> answers = new List<bool>();
		ITelritiaCloudManager cloud = TelritiaTool.CloudManager;
		// Values are kept per key. LoadData answers false through its callback while the cloud is
		// unavailable, and true once the player has signed in.
		cloud.SetValue(1, "season");
		cloud.SetValue(2, "tokens");
		Assert.Equal("season", cloud.GetValue(1));
		Assert.False(cloud.IsAvailable());
		cloud.LoadData(1, answers.Add);
		PlayGameServices.authenticate();
		Assert.True(cloud.IsAvailable());
		cloud.LoadData(1, answers.Add);
		Assert.Equal(new[] { false, true }, answers);
	}

	[Fact]
	public void ThemePlaysInMenusAndStopsOnTracks()
	{
		Game.Fresh();
		Game.Start();
		Game.Load("MainMenu");
		// The theme plays in MainMenu, stops on a track level, and starts again on Season.
		Assert.Equal("theme", AudioController.music);
		Game.Load("Track3");
		Assert.Null(AudioController.music);
		Game.Load("Season");
		Assert.Equal("theme", AudioController.music);
	}

	[Fact]
	public void DebugMessagesShowUntilTheirTimeRunsOut()
	{
		Game.Fresh();
		Game.Start();
		string line = new string('x', 100);
		UIDebug.Log("short", 0.5f);
		UIDebug.Log(line);
		// GUI.drawn is cleared at the start of each frame's OnGUI, so it holds only what the last
		// frame drew: the short message in a 300 by 32 box and the 100-character line in a 900 by
		// 64 box.
		Host.Frame();
		Assert.Contains(GUI.drawn, d => d.Value == "short" && d.Key.width == 300 && d.Key.height == 32);
		Assert.Contains(GUI.drawn, d => d.Value == line && d.Key.width == 900 && d.Key.height == 64);
		// Thirty more frames of 1/60 s move Time.time on by 0.5 s, so the message logged for 0.5 s
		// is gone, while the line logged without a time is still drawn.
		Host.Frame(30);
		Assert.DoesNotContain(GUI.drawn, d => d.Value == "short");
		Assert.Contains(GUI.drawn, d => d.Value == line);
	}

	[Fact]
	public void EscapeQuitsOnAndroid()
	{
		Game.Fresh();
		Game.Start();
		// Holding Escape for one frame sets Application.quitting.
		Input.held.Add(KeyCode.Escape);
		Host.Frame();
		Assert.True(Application.quitting);
	}
}
