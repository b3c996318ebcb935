/*
 * Static hooks that turn game events into achievement calls through
 * TelritiaTool.AchievementsManager, so that manager must exist, meaning the achievements feature
 * is enabled, before any of them run. Unlock sets an achievement once, while Increment advances a
 * progress-based one by the default step count.
 */
using UnityEngine;

public static class SkiAchOverload {

	public static void seasonFinished()
	{
		TelritiaTool.AchievementsManager.Unlock("superstar");
		TelritiaTool.AchievementsManager.Increment("champion");
		TelritiaTool.AchievementsManager.Increment("skilegend");
	}

	public static void statIncremented()
	{
		TelritiaTool.AchievementsManager.Unlock("rookie");
		TelritiaTool.AchievementsManager.Increment("newchallenger");
		TelritiaTool.AchievementsManager.Increment("risingstar");
		TelritiaTool.AchievementsManager.Increment("worldclassskier");
	}

	public static void review()
	{
		TelritiaTool.AchievementsManager.Unlock("gamereviewer");
	}

	public static void facebook()
	{
		TelritiaTool.AchievementsManager.Unlock("oneofus");
	}

	/// <summary>
	/// Unlocks the achievement for the current track only when the run time is at or below that
	/// track's limit; for example, on track 8 a time of 68.5 unlocks track8 while 69.1 does not.
	/// Track numbers outside 0 to 11 unlock nothing.
	/// </summary>
	public static void timeTrialFinish(float playerTime)
	{
		// Reads the track from RunTimeData.Instance, so that singleton must already be awake.
		switch(RunTimeData.Instance.CurrentTrackNumber)
		{
		case 0:
			if(playerTime <= 100)
			{
				TelritiaTool.AchievementsManager.Unlock("track0");
			}
			break;
		case 1:
			if(playerTime <= 70)
			{
				TelritiaTool.AchievementsManager.Unlock("track1");
			}
			break;
		case 2:
			if(playerTime <= 90)
			{
				TelritiaTool.AchievementsManager.Unlock("track2");
			}
			break;
		case 3:
			if(playerTime <= 78)
			{
				TelritiaTool.AchievementsManager.Unlock("track3");
			}
			break;
		case 4:
			if(playerTime <= 95)
			{
				TelritiaTool.AchievementsManager.Unlock("track4");
			}
			break;
		case 5:
			if(playerTime <= 97)
			{
				TelritiaTool.AchievementsManager.Unlock("track5");
			}
			break;
		case 6:
			if(playerTime <= 100)
			{
				TelritiaTool.AchievementsManager.Unlock("track6");
			}
			break;
		case 7:
			if(playerTime <= 78)
			{
				TelritiaTool.AchievementsManager.Unlock("track7");
			}
			break;
		case 8:
			if(playerTime <= 69)
			{
				TelritiaTool.AchievementsManager.Unlock("track8");
			}
			break;
		case 9:
			if(playerTime <= 78)
			{
				TelritiaTool.AchievementsManager.Unlock("track9");
			}
			break;
		case 10:
			if(playerTime <= 70)
			{
				TelritiaTool.AchievementsManager.Unlock("track10");
			}
			break;
		case 11:
			if(playerTime <= 75)
			{
				TelritiaTool.AchievementsManager.Unlock("track11");
			}
			break;
		}
	}
}
