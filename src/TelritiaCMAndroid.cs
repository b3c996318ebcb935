/*
 * Cloud save store backed by Play Game Services state data: GetValue and SetValue read and write a
 * slot by integer key, and LoadData fetches a slot from the cloud and reports success through a
 * callback. IsAvailable is true only while signed in.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

public class TelritiaCMAndroid : ITelritiaCloudManager
{
    public TelritiaCMAndroid()
	{}

	private event Action<bool> loadDataSucceededHandle;

	public void Start()
	{
		GPGManager.loadCloudDataForKeySucceededEvent += GPG_loadCloudDataForKeySucceeded;
		GPGManager.loadCloudDataForKeyFailedEvent += GPG_loadCloudDataForKeyFailed;
	}

	public bool IsAvailable()
	{
		return PlayGameServices.isSignedIn();
	}
	public string GetValue(int key)
	{
		return PlayGameServices.stateDataForKey(key);	
	}

	public void SetValue(int key, string val)
	{
		PlayGameServices.setStateData(val, key);
	}

	public void UploadData(int key)
	{

	}

	public void LoadData(int key, Action<bool> handle)
	{
		// Handlers accumulate; the next success or failure calls every pending one once and then
		// clears them, whichever key replied.
		loadDataSucceededHandle += handle;
		PlayGameServices.loadCloudDataForKey(key, true);
	}

	private void GPG_loadCloudDataForKeySucceeded (int arg1, string arg2)
	{
		if(loadDataSucceededHandle != null)
		{
			loadDataSucceededHandle(true);
			loadDataSucceededHandle = null;
		}
	}
	
	private void GPG_loadCloudDataForKeyFailed (string obj)
	{
		if(loadDataSucceededHandle != null)
		{
			loadDataSucceededHandle(false);
			loadDataSucceededHandle = null;
		}
	}
}
