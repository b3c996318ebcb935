// The host's part: builds each level's objects as the level holds them (there are no scenes),
// fields set before the objects wake.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Twelve names whose order matches TrackNations in Services and the twelve entries of
	/// _trackTimes in Season, so index i pairs a track's name, nation and time.
	/// </summary>
	public static readonly string[] TrackNames = { "Kitzbuehel", "Wengen", "Val Gardena", "Chamonix", "Garmisch", "Kvitfjell", "Lake Louise", "Beaver Creek", "Are", "Kranjska Gora", "Zakopane", "Sochi" };
	/// <summary>
	/// Every store gets these same three ids in Services, but only the first two are given a price
	/// in the catalogue, so the catalogue answers with two products.
	/// </summary>
	public static readonly string[] ProductIds = { "tokens_5", "tokens_15", "tokens_40" };

	/// <summary>
	/// A null parent leaves the new object at the top of the hierarchy.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	// Adds a component to a new object, its fields set before it wakes.
	public static T Make<T>(string name, Transform parent = null, Action<T> set = null) where T : Component
	{
		GameObject go = Obj(name, parent);
		// While the object is inactive, the added component does not wake, so set can fill its
		// fields first; without this step Awake would see only the defaults.
		go.SetActive(false);
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// Unlike Make, the label is not woken late; the screens below fill its text afterwards through
	/// their own components.
	/// </summary>
	public static UILabel Label(string name, Transform parent) { return Obj(name, parent).AddComponent<UILabel>(); }

	// The first level's persistent object, and the store's catalogue.
	public static GameObject Services()
	{
		// Only two of the three ProductIds get a price.
		IAP.catalogue[ProductIds[0]] = "$0.99";
		IAP.catalogue[ProductIds[1]] = "$1.99";
		List<Achievement> achievements = new List<Achievement>();
		// Each achievement's Android id is the name with "ach_" before it, for example "track0"
		// gives "ach_track0".
		foreach (string name in "superstar champion skilegend rookie newchallenger risingstar worldclassskier gamereviewer oneofus track0 track1 track2 track3 track4 track5 track6 track7 track8 track9 track10 track11".Split(' '))
			achievements.Add(new Achievement { name = name, androidID = "ach_" + name });
		GameObject go = Obj("Services");
		// Kept inactive so that TelritiaTool and RunTimeData both wake at the SetActive(true)
		// below, after all their fields are set.
		go.SetActive(false);
		TelritiaTool tool = go.AddComponent<TelritiaTool>();
		tool._featuresEnabled = new TelritiaToolFeatures { _achievements = true, _ad = true, _cloud = true, _facebook = true, _inAppPurchase = true, _leaderBoard = true };
		tool._IAPData = new TelritiaIAPVariables { androidKey = "key", androidProductIdentifier = ProductIds, iOSProductIdentifier = ProductIds, amazonProductIdentifier = ProductIds, wp8ProductIdentifier = ProductIds };
		tool._adData = new TelritiaAdVariable { androidAppId = "app", androidAppSignature = "signature", iosAppId = "app", iosAppSignature = "signature", _locations = new List<string> { "race1", "race2" } };
		tool._achievementsData = achievements;
		RunTimeData data = go.AddComponent<RunTimeData>();
		data.TrackNames = TrackNames;
		// Same order as TrackNames: Kitzbuehel goes with AUTRICHE, Wengen with SUISSE, and so on
		// down to Sochi with RUSSIE.
		data.TrackNations = new[] { PlayerProfil.eNation.AUTRICHE, PlayerProfil.eNation.SUISSE, PlayerProfil.eNation.ITALIE, PlayerProfil.eNation.FRANCE, PlayerProfil.eNation.ALLEMAGNE, PlayerProfil.eNation.NORVEGE,
			PlayerProfil.eNation.CANADA, PlayerProfil.eNation.US, PlayerProfil.eNation.SUEDE, PlayerProfil.eNation.SLOVENIE, PlayerProfil.eNation.POLOGNE, PlayerProfil.eNation.RUSSIE };
		go.AddComponent<UIDebug>();
		go.AddComponent<MusicControl>();
		go.AddComponent<PersistantObject>();
		go.SetActive(true);
		return go;
	}

	// The NationChoose screen: the NationManager, then the buttons that step it.
	public static NationManager NationChoose()
	{
		GameObject root = Obj("NationChoose");
		// The root stays inactive until the end, so no child component wakes before the manager
		// and the buttons are wired to each other.
		root.SetActive(false);
		NationManager m = Obj("NationManager", root.transform).AddComponent<NationManager>();
		// The loop below depends on this order: indexes 0 and 1 are the nation buttons, and 2 and
		// 3 are the outfit buttons.
		GameObject[] buttons = { Obj("NationBack", root.transform), Obj("NationNext", root.transform), Obj("OutfitBack", root.transform), Obj("OutfitNext", root.transform) };
		m._flag = Obj("Flag", root.transform).AddComponent<UISprite>();
		m._outfitNumber = Label("Outfit", root.transform);
		// With i == 0 the NationBack and OutfitBack buttons get _back true; with i == 1 the Next
		// buttons get false.
		for (int i = 0; i < 2; i++)
		{
			NationChangeButton nation = buttons[i].AddComponent<NationChangeButton>();
			nation._nmanager = m;
			nation._back = i == 0;
			NationChangeOutfit outfit = buttons[i + 2].AddComponent<NationChangeOutfit>();
			outfit._nmanager = m;
			outfit._back = i == 0;
		}
		root.SetActive(true);
		return m;
	}

	// The Season screen: SeasonData, the league, the standings, the next track, race and practice.
	public static GameObject Season()
	{
		GameObject root = Obj("Season");
		root.SetActive(false);
		SeasonData data = root.AddComponent<SeasonData>();
		// Nineteen names, one for each of the 19 time ranges below; the Ranking has 20 rows.
		data._IANames = "Anton Bruno Carlo Didier Erik Franz Gustav Henrik Ivan Jonas Kjetil Lasse Marco Niklas Otmar Pirmin Rok Stefan Tomas".Split(' ');
		data._IATimeDifference = new Vector2[19];
		for (int i = 0; i < 19; i++)
			data._IATimeDifference[i] = new Vector2(i * 0.4f - 2f, i * 0.4f - 1f);
		// One time per track, in TrackNames order.
		data._trackTimes = new float[] { 16, 17, 16, 18, 16, 17, 16, 18, 16, 17, 16, 18 };
		data._proTimeFactor = 0.95f;
		data._championTimeFactor = 0.9f;
		Transform ranking = Obj("Ranking", root.transform).transform;
		for (int i = 0; i < 20; i++)
		{
			// Rows are named "00" to "19" with two digits (7 gives "07"); the track's result board
			// below uses "0" to "19" instead.
			Transform row = Obj(i.ToString("00"), ranking).transform;
			Label("Position", row);
			Label("Name", row);
			Label("Points", row);
		}
		// Added after the rows exist; like every component here, it wakes only at the
		// SetActive(true) at the end.
		ranking.gameObject.AddComponent<SeasonRankingDisplay>();
		Label("Level", root.transform).gameObject.AddComponent<SeasonDisplayLevel>();
		Label("TrackName", root.transform).gameObject.AddComponent<SeasonInitTrackName>();
		// The UISprite goes on first, so SeasonInitTrackFlag finds it on the same object when they
		// wake.
		Obj("TrackFlag", root.transform).AddComponent<UISprite>().gameObject.AddComponent<SeasonInitTrackFlag>();
		Obj("Race", root.transform).AddComponent<SeasonLaunchTrack>();
		Obj("Practice", root.transform).AddComponent<SeasonLaunchPractice>();
		root.SetActive(true);
		return root;
	}

	// The time trial menu: a button for each track, centred on one.
	public static PlayOnlineGetScores PlayOnline(int tracks = 2)
	{
		GameObject root = Obj("PlayOnline");
		root.SetActive(false);
		Transform grid = Obj("Grid", root.transform).transform;
		PlayOnlineGetScores scores = grid.gameObject.AddComponent<PlayOnlineGetScores>();
		scores._trackLBListAndroid = new List<string>();
		for (int i = 0; i < tracks; i++)
		{
			scores._trackLBListAndroid.Add("track" + i);
			Transform button = Obj("Button" + (i + 1), grid).transform;
			PlayOnlineTrackButton go = Obj("Go", button).AddComponent<PlayOnlineTrackButton>();
			go._trackNumber = i;
			go._timeToBeatLabel = Label("TimeToBeat", button);
			go._rankLabel = Label("Rank", button);
			Label("Label", Obj("BestPlayer", button).transform);
			Label("Time", Obj("BestTime", button).transform);
		}
		// The grid is centred on the first button; GetChild(0) needs tracks to be at least 1.
		grid.gameObject.AddComponent<UICenterOnChild>().centeredObject = grid.GetChild(0).gameObject;
		grid.gameObject.AddComponent<PlayOnlineCenterOnChild>();
		root.SetActive(true);
		return scores;
	}

	/// <summary>
	/// The objects and colliders that Race and Program reach after the track is built.
	/// </summary>
	public class Track
	{
		public GameObject root, skier, board, timeTrialBoard;
		public CheckPointManager manager;
		public List<Collider> gates = new List<Collider>();
	}

	// A track: the skier on a downhill slope, its ghost, the timer, the steering slider, the brake and schuss
	// buttons, the checkpoints' manager with its two end boards, the split-time display, and the
	// gates down the slope, every 100 m.
	public static Track BuildTrack(int gateCount = 3)
	{
		Track t = new Track { root = Obj("Track") };
		// The track wakes as a whole at the end, once every reference between its components is
		// set.
		t.root.SetActive(false);
		Transform root = t.root.transform;
		Obj("Timer", root).AddComponent<TimerManager>();
		Transform slider = Obj("Slider", root).transform;
		// The Bar and its Button exist before the Slider component is added.
		Obj("Button", Obj("Bar", slider).transform);
		slider.gameObject.AddComponent<Slider>();
		CheckPointTimeUI split = Obj("SplitTime", root).AddComponent<CheckPointTimeUI>();
		split._backTime = Obj("BackTime", split.transform);
		split._backCompare = Obj("BackCompare", split.transform);
		split._backCompare.AddComponent<UISprite>();
		split._labelTime = Label("Time", split.transform).gameObject;
		split._labelCompare = Label("Compare", split.transform).gameObject;
		Obj("Brake", root).AddComponent<BrakeButton>();
		Obj("Schuss", root).AddComponent<UIButton>().gameObject.AddComponent<SchussButton>();
		GameObject speed = Label("Speed", root).gameObject;
		speed.AddComponent<SpeedDisplay>();

		t.skier = Obj("Skier", root);
		// Tilts the skier 25 degrees about the x axis.
		t.skier.transform.localEulerAngles = new Vector3(25, 0, 0);
		t.skier.AddComponent<CharacterController>();
		Obj("Model", t.skier.transform).AddComponent<Animator>();
		SkierController skier = t.skier.AddComponent<SkierController>();
		skier._camera = Obj("Camera", t.skier.transform).AddComponent<Camera>().transform;
		skier._snowParticle = Obj("Snow", t.skier.transform);
		skier._snowParticle.AddComponent<ParticleSystem>();
		skier._snowParticle.AddComponent<SkiSnowParticle>();
		// The skier and the SpeedDisplay share the same Speed label object.
		skier._speedDisplay = speed;
		Ghost ghost = Obj("Ghost", root).AddComponent<Ghost>();
		ghost._anim = Obj("Model", ghost.transform).AddComponent<Animator>();

		t.board = Obj("SeasonBoard", root);
		// Rows "0" to "19", each with Name and Time labels; Program finds them with
		// FindChild(i.ToString()).
		for (int i = 0; i < 20; i++)
		{
			Transform row = Obj(i.ToString(), t.board.transform).transform;
			Label("Name", row);
			Label("Time", row);
		}
		Label("Time", Obj("ResultLine", t.board.transform).transform);
		Obj("Next", t.board.transform).AddComponent<NextButton>();
		Obj("Token", t.board.transform).AddComponent<WinToken>();
		ResultArray results = t.board.AddComponent<ResultArray>();

		t.timeTrialBoard = Obj("TimeTrialBoard", root);
		TimeTrialArray timeTrial = t.timeTrialBoard.AddComponent<TimeTrialArray>();
		timeTrial._time = Label("Time", t.timeTrialBoard.transform);
		timeTrial._bestTime = Label("Best", t.timeTrialBoard.transform);
		timeTrial._record = new[] { Obj("Record", t.timeTrialBoard.transform) };
		Obj("FBPost", t.timeTrialBoard.transform).AddComponent<FBPostScore>()._Done = Obj("Done", t.timeTrialBoard.transform);

		// The manager holds both end boards; Race stops as soon as either of them becomes active.
		t.manager = Obj("CheckPoints", root).AddComponent<CheckPointManager>();
		t.manager._endGameBoard = t.board;
		t.manager._endGamePO = t.timeTrialBoard;
		for (int i = 0; i < gateCount; i++)
		{
			GameObject gate = Obj("Gate" + i, root);
			// The layer number comes from the layer's name, so every gate shares the one
			// "checkpoint" layer.
			gate.layer = LayerMask.NameToLayer("checkpoint");
			// Gate i sits at z = 100 * (i + 1); with the default 3 gates, that is 100, 200 and
			// 300.
			gate.transform.position = new Vector3(0, 0, 100 * (i + 1));
			CheckPoint cp = gate.AddComponent<CheckPoint>();
			cp._number = i;
			// Every gate except the last gets _timeDisplay true: with 3 gates, gates 0 and 1 get
			// true and gate 2 gets false.
			cp._timeDisplay = i < gateCount - 1;
			// With 3 gates, _time is 9, 18 and 27 in turn, each gate with the same interval of
			// -0.5 to 0.5.
			cp._time = 9 * (i + 1);
			cp._timeInterval = new Vector2(-0.5f, 0.5f);
			// These colliders, in gate order, are what Race passes to the skier's OnTriggerEnter.
			t.gates.Add(gate.AddComponent<BoxCollider>());
		}
		t.root.SetActive(true);
		return t;
	}

	// Runs frames, sending the skier OnTriggerEnter for each gate it passes, until the frame limit
	// or the end board shows.
	public static void Race(Track t, int frames = 6000)
	{
		// Index of the next gate to report; gates are sent in order and each one once.
		int next = 0;
		// Stops at the frame limit or once either end board's own active flag is set, whichever
		// comes first.
		for (int i = 0; i < frames && !t.board.activeSelf && !t.timeTrialBoard.activeSelf; i++)
		{
			Host.Frame();
			// At most one gate is sent per frame; if the skier passes two gates in one frame, the
			// second is sent on the next frame. A destroyed skier stops the sending.
			if (next < t.gates.Count && t.skier != null && t.skier.transform.position.z >= t.gates[next].transform.position.z)
				t.skier.SendMessage("OnTriggerEnter", t.gates[next++]);
		}
	}
}
