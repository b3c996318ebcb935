/*
 * Achievement backend over Play Game Services: Start keeps the configured list, and Unlock and
 * Increment translate a logical name to its Android ID before reporting it. Calls made while not
 * signed in are dropped, not queued.
 */
using UnityEngine;
using System.Collections.Generic;

public class TelritiaAMGPG : ITelritiaAchievements
{
	private List<Achievement> _achList;
	public TelritiaAMGPG()
	{
	}
	
	public void Start(List<Achievement> achievementList)
	{
		_achList = achievementList;
		
		GPGManager.authenticationFailedEvent += authFailed;
	}

	public void Unlock(string name)
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.unlockAchievement(GetAchievementId(name), true);
		}
	}
	
	public void Increment(string name, int stepNb = 1)
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.incrementAchievement(GetAchievementId(name), stepNb);
		}
	}

	public void ShowOverlay()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.showAchievements();
		
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}

	/// <summary>
	/// Linear search by name; the first match wins, and an unknown name yields an empty ID.
	/// </summary>
	private string GetAchievementId(string name)
	{
		foreach (Achievement a in _achList)
		{
			if(a.name == name)
			{
				return a.androidID;
			}
		}
		return string.Empty;
	}

	private void authFailed(string msg) {
	}
}
