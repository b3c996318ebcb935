/*
 * Persistent component that reads editor settings and, in Start, creates and starts one static
 * manager per enabled feature; the static accessors expose these managers to the rest of the game.
 * A manager whose feature is off stays null, so callers of that accessor must know the feature is
 * enabled. Achievements always use the Play Game Services backend, and cloud saves always use the
 * Android one.
 */
using UnityEngine;
using System.Collections.Generic;

public class TelritiaTool : MonoBehaviour {

	/////// EDITOR DATA
	public TelritiaToolFeatures _featuresEnabled;
	public TelritiaIAPVariables _IAPData;
	public TelritiaAdVariable _adData;
	public List<Achievement> _achievementsData;

	/// SERVICE MANAGER
	private static TelritiaIAPManager _iapManager; 
	private static TelritiaAdManager _adManager;
	private static ITelritiaAchievements _achievementsManager;
	private static TelritiaLeaderBoardManager _leaderBoardManager;
	private static ITelritiaCloudManager _cloudManager;
	private static TelritiaFacebookManager _fbManager;
	/// ACCESSOR

	public static TelritiaIAPManager IAPManager
	{
		get { return _iapManager; }
	}
	
	public static TelritiaAdManager AdManager
	{
		get { return _adManager; }
	}
	
	public static ITelritiaAchievements AchievementsManager
	{
		get { return _achievementsManager; }
	}
	
	public static TelritiaLeaderBoardManager LeaderBoardManager
	{
		get { return _leaderBoardManager; }
	}
	
	public static ITelritiaCloudManager CloudManager
	{
		get { return _cloudManager; }
	}

	public static TelritiaFacebookManager FBManager
	{
		get { return _fbManager; }
	}
	/// INITIALIZE

	void Start ()
	{
		DontDestroyOnLoad(this);
		
		InitalizeServices();
		EnableServices();
	}

	private void InitalizeServices()
	{

	}

	private void EnableServices()
	{
		// A second TelritiaTool instance starting would replace every enabled manager with a new
		// one.
		if(_featuresEnabled._inAppPurchase)
		{
			_iapManager = new TelritiaIAPManager();
			_iapManager.Start(_IAPData.androidKey, _IAPData.androidProductIdentifier, _IAPData.iOSProductIdentifier, _IAPData.amazonProductIdentifier, _IAPData.wp8ProductIdentifier);
		}
		
		if(_featuresEnabled._ad)
		{
			_adManager = new TelritiaAdManager();
			// The ad manager keeps _adData._locations and may add to it.
			_adManager.Start(_adData.androidAppId, _adData.androidAppSignature, _adData.iosAppId, _adData.iosAppSignature, _adData._locations);
		}
		
		if(_featuresEnabled._achievements)
		{
			_achievementsManager = new TelritiaAMGPG();
			// The list is shared with the manager, not copied, so later edits are seen by its name
			// lookups.
			_achievementsManager.Start(_achievementsData);
		}
		
		if(_featuresEnabled._leaderBoard)
		{
			_leaderBoardManager = new TelritiaLeaderBoardManager();
			_leaderBoardManager.Start();
		}
		
		if(_featuresEnabled._cloud)
		{
			_cloudManager = new TelritiaCMAndroid();
			_cloudManager.Start();
		}

		if(_featuresEnabled._facebook)
		{
			_fbManager = new TelritiaFacebookManager();
			_fbManager.Start();
		}

	}
}
