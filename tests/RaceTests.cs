/*
 * Runs whole races on a built track and checks steering, speed, gates, disqualification, pause,
 * give-up, retry, camera view and crashes. Game.Race returns a Levels.Track holding the skier, its
 * gates, the timing manager and the result boards. The tests push input through
 * Input.acceleration, Input.touches or OnPress messages, then advance frames with Host.Frame.
 * Speed is read from SkierController._currentSpeedFactor, the same value the speed label and the
 * field of view are built from.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Reads the skier's current speed factor, which the checks below compare against the 17 to 22
	/// cruising range.
	/// </summary>
	static float Speed(Levels.Track t) { return t.skier.GetComponent<SkierController>()._currentSpeedFactor; }

	/// <summary>
	/// Makes a named object on the given layer with a box collider, for sending to the skier's
	/// collision and trigger handlers.
	/// </summary>
	static Collider Thing(string name, int layer)
	{
		GameObject go = Levels.Obj(name);
		go.layer = layer;
		return go.AddComponent<BoxCollider>();
	}

	[Fact]
	public void TiltSteersTheBrakeSlowsAndSchussRunsPastTheMaximum()
	{
		Levels.Track t = Game.Race();
		GameObject brake = t.root.transform.FindChild("Brake").gameObject, schuss = t.root.transform.FindChild("Schuss").gameObject;
		// A sideways tilt of 0.2 turns the skier's heading to between 1 and 90 degrees within 30
		// frames.
		Input.acceleration = new Vector3(0.2f, 0, 0);
		Host.Frame(30);
		Assert.InRange(t.skier.transform.eulerAngles.y, 1f, 90f);
		Input.acceleration = Vector3.zero;
		Host.Frame(300);
		float top = Speed(t);
		Assert.InRange(top, 17f, 22f);
		// The field of view grows one degree per speed unit above 17. For example, a top speed of
		// 20 gives 60 + 20 - 17 = 63.
		Assert.Equal(60f + top - 17f, Camera.main.fieldOfView, 3);
		Assert.True(t.skier.transform.FindChild("Snow").GetComponent<ParticleSystem>().emissionRate > 0);

		// Holding schuss for 300 frames lifts the speed above the normal maximum of 22. Holding
		// brake then pulls it back below the cruising top speed, and the Turn sound plays.
		schuss.SendMessage("OnPress", true);
		Host.Frame(300);
		Assert.True(Speed(t) > 22f);
		schuss.SendMessage("OnPress", false);
		brake.SendMessage("OnPress", true);
		Host.Frame(30);
		Assert.True(Speed(t) < top);
		Assert.Contains("Turn", AudioController.playing);
	}

	[Fact]
	public void SliderSteersAndItsReleaseLetsTheSkierRun()
	{
		Levels.Track t = Game.Race();
		RunTimeData.Instance.Gyro = false;
		Transform bar = t.root.transform.FindChild("Slider/Bar");
		// A touch that begins shows the slider bar. The 30-unit drag leaves its button at x 115.2
		// after 30 frames without touches.
		Input.touches = new[] { new Touch { fingerId = 1, position = new Vector2(600, 100), phase = TouchPhase.Began } };
		Host.Frame();
		Assert.True(bar.gameObject.activeSelf);
		Input.touches = new[] { new Touch { fingerId = 1, deltaPosition = new Vector2(30, 0), phase = TouchPhase.Moved } };
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Frame(30);
		Assert.Equal(115.2f, bar.FindChild("Button").localPosition.x, 3);
		Assert.InRange(t.skier.transform.eulerAngles.y, 1f, 90f);

		// Lifting the finger hides the bar and lets the skier run past speed 22 within 600 frames.
		Input.touches = new[] { new Touch { fingerId = 1, phase = TouchPhase.Ended } };
		Host.Frame();
		Input.touches = new Touch[0];
		Assert.False(bar.gameObject.activeSelf);
		Host.Frame(600);
		Assert.True(Speed(t) > 22f);

		t = Game.Race();
		RunTimeData.Instance.Gyro = false;
		Input.touches = new[] { new Touch { fingerId = 1, position = new Vector2(600, 100), phase = TouchPhase.Began } };
		Host.Frame();
		// In a fresh race, an 80-unit drag to the left leaves Schuss off.
		Input.touches = new[] { new Touch { fingerId = 1, deltaPosition = new Vector2(-80, 0), phase = TouchPhase.Moved } };
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Frame(30);
		Assert.False(t.skier.GetComponent<SliderController>().Schuss);
	}

	[Fact]
	public void GatesAreTimedInOrderWithSplitTimesAgainstTheLeague()
	{
		Levels.Track t = Game.Race(RunTimeData.eGameMod.SEASON, 4);
		// Gate 0's league time is set to 1 second. After 120 frames the player is slower, so the
		// split shows "+" on red.
		t.gates[0].GetComponent<CheckPoint>()._time = 1;
		Transform split = t.root.transform.FindChild("SplitTime");
		Host.Frame(120);
		Game.Pass(t, 0);
		Assert.True(split.FindChild("Compare").gameObject.activeSelf);
		Assert.Equal(ResultArray.getTimeInString(t.manager.TimingList[0]), Game.Text(split, "Time"));
		Assert.StartsWith("+", Game.Text(split, "Compare"));
		Assert.Equal(Color.red, split.FindChild("BackCompare").GetComponent<UISprite>().color);

		// Passing gate 2 adds the second timing and shows "-" on green. The comparison hides again
		// after 181 frames.
		Game.Pass(t, 2);
		Assert.Equal(2, t.manager.TimingList.Count);
		Assert.StartsWith("-", Game.Text(split, "Compare"));
		Assert.Equal(Color.green, split.FindChild("BackCompare").GetComponent<UISprite>().color);
		Host.Frame(181);
		Assert.False(split.FindChild("Compare").gameObject.activeSelf);

		Game.Pass(t, 3);
		// The result board appears between 120 and 121 frames after the last gate, gate 3.
		Host.Frame(119);
		Assert.False(t.board.activeSelf);
		Host.Frame(2);
		Assert.True(t.board.activeSelf);
	}

	[Fact]
	public void MissedGatesAndDoorsDisqualifyOutsidePractice()
	{
		// In the online mode, passing gate 1 without gate 0 marks the time trial as disqualified
		// at once.
		Levels.Track t = Game.Race(RunTimeData.eGameMod.PLAYONLINE);
		Game.Pass(t, 1);
		Assert.Equal("disqualified", t.timeTrialBoard.GetComponent<TimeTrialArray>()._time.text);

		t = Game.Race();
		Game.Pass(t, 2);
		// In a default race, skipping to gate 2 disqualifies the player, and row 19 of the board
		// shows it after 121 frames.
		Host.Frame(121);
		Assert.Equal("disqualified", Game.Text(t.board.transform, "19/Time"));

		t = Game.Race();
		t.skier.SendMessage("OnTriggerEnter", Thing("Door", LayerMask.NameToLayer("door")));
		Assert.Equal("disqualified", Game.Text(t.board.transform, "19/Time"));

		// In practice, neither a door hit nor a missed gate stops the controller.
		t = Game.Race(RunTimeData.eGameMod.PRACTICE);
		t.skier.SendMessage("OnTriggerEnter", Thing("Door", LayerMask.NameToLayer("door")));
		Game.Pass(t, 1);
		Assert.True(t.skier.GetComponent<SkierController>().enabled);
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilPressedAgain()
	{
		Levels.Track t = Game.Race();
		GameObject panel = Levels.Obj("PausePanel");
		panel.SetActive(false);
		PauseButton pause = Levels.Make<PauseButton>("Pause", null, p => p._pausePanel = panel);
		Game.Click(pause);
		// The timer and the skier's z are sampled just after pausing, and both stay exactly the
		// same for 30 frames.
		float timer = TimerManager.Instance.ElaspedTime, z = t.skier.transform.position.z;
		Host.Frame(30);
		Assert.Equal(timer, TimerManager.Instance.ElaspedTime);
		Assert.Equal(z, t.skier.transform.position.z);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioController.volume);
		Assert.True(panel.activeSelf);

		Game.Click(pause);
		Host.Frame(30);
		Assert.True(TimerManager.Instance.ElaspedTime > timer);
		// Pressing pause again restarts the timer, brings the volume back to 100 and hides the
		// panel.
		Assert.Equal(100f, AudioController.volume);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void GiveUpForfeitsASeasonRace()
	{
		Game.Race();
		Game.Click(Levels.Make<GiveupButton>("GiveUp"));
		Host.Frame();
		Assert.Equal("Season", Application.loadedLevelName);
		// Giving up advances the season to track 1 with 0 points for player 19. The leader still
		// gets 100, so the race is scored for the others.
		Assert.Equal(1, SeasonData.Instance.CurrentTrack);
		Assert.Equal(0, SeasonData.Instance.Ranking.Find(p => p.Key == 19).Value);
		Assert.Equal(100, SeasonData.Instance.Ranking[0].Value);
		Assert.False(RunTimeData.Instance.WasinTrack);

		// In the online mode, giving up returns to the PlayOnline level instead.
		Game.Race(RunTimeData.eGameMod.PLAYONLINE);
		Game.Click(Levels.Make<GiveupButton>("GiveUp"));
		Host.Frame();
		Assert.Equal("PlayOnline", Application.loadedLevelName);
	}

	[Fact]
	public void RetryCostsATokenAndTakesThePointsBackOrAsksTheStore()
	{
		Levels.Track t = Game.Race();
		Levels.Race(t);
		// A retry after a finished race spends one token (3 to 2). It undoes that race's points
		// and track advance, draws 19 new rival times, and reloads Track0 on the next frame.
		Game.Click(Levels.Make<RetryButton>("Retry"));
		Assert.Equal(2, RunTimeData.Instance.Token);
		Assert.Equal(0, SeasonData.Instance.CurrentTrack);
		Assert.All(SeasonData.Instance.Ranking, p => Assert.Equal(0, p.Value));
		Assert.Equal(19, RunTimeData.Instance.NextRaceTimes.Count);
		Host.Frame();
		Assert.Equal("Track0", Application.loadedLevelName);

		RunTimeData.Instance.Token = 0;
		// With no tokens, the retry only asks for the tokens_5 purchase and stays on level 1.
		Game.Click(Levels.Make<RetryButton>("Retry"));
		Host.Frame();
		Assert.Equal(new[] { "tokens_5" }, IAP.purchasesAsked);
		Assert.Equal(0, RunTimeData.Instance.Token);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ChangeViewSwitchesTheCameraAndIsSaved()
	{
		Levels.Track t = Game.Race();
		ChangeViewButton first = Levels.Make<ChangeViewButton>("FirstPerson", null, b => b.gameObject.AddComponent<UIButton>());
		ChangeViewButton third = Levels.Make<ChangeViewButton>("ThirdPerson", null, b => { b._tps = true; b.gameObject.AddComponent<UIButton>(); });
		Transform camera = t.skier.transform.FindChild("Camera");
		Host.Frame();
		// The third-person button starts disabled because third person is the active view.
		Assert.False(third.GetComponent<UIButton>().isEnabled);
		Game.Click(first);
		// First person moves the camera to head height, hides the snow and saves TPS as false.
		// Third person sets the camera back 3.53 and sets ThirdPerson.
		Assert.Equal(new Vector3(0, 0.75f, 0), camera.localPosition);
		Assert.False(t.skier.transform.FindChild("Snow").gameObject.activeSelf);
		Assert.False(ES2.Load<bool>("TPS"));
		Host.Frame();
		Assert.True(third.GetComponent<UIButton>().isEnabled);
		Game.Click(third);
		Assert.Equal(new Vector3(0, 0.75f, -3.53f), camera.localPosition);
		Assert.True(RunTimeData.Instance.ThirdPerson);
	}

	[Fact]
	public void CrashThrowsTheRagdollAndLosesTheRaceThenTheNextTrackFollows()
	{
		Levels.Track t = Game.Race();
		Host.Frame(60);
		Vector3 at = t.skier.transform.position;
		// A hit by the tree-layer object spawns the ragdoll at the skier's position, thrown
		// backward along z, and plays the Falling sound.
		t.skier.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = Thing("Tree", 11) });
		Transform ragdoll = GameObject.Find("ragdoll(Clone)").transform;
		Assert.Equal(at, ragdoll.position);
		Assert.True(ragdoll.FindChild("Bip001").GetComponent<Rigidbody>().velocity.z < 0);
		Assert.Contains("Falling", AudioController.playing);
		Host.Frame(2);
		// Two frames later, the skier controller and the speed label are gone. After 60 more
		// frames, row 19 reads disqualified.
		Assert.True(SkierController.Instance == null);
		Assert.Null(t.root.transform.FindChild("Speed"));
		Host.Frame(60);
		Assert.Equal("disqualified", Game.Text(t.board.transform, "19/Time"));
		Game.Click(t.board.transform.FindChild("Next"));
		// Next moves the season on, and the season screen then names the second track.
		Assert.Equal("WENGEN", Game.Text(Game.Season(), "TrackName"));

		t = Game.Race(RunTimeData.eGameMod.PRACTICE);
		t.skier.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = Thing("Tree", 11) });
		// In practice, a crash goes back to the Season level within 91 frames.
		Host.Frame(91);
		Assert.Equal("Season", Application.loadedLevelName);
	}
}
