/*
 * Facebook wrapper: Start hooks session opening and initializes the plugin; once a session opens,
 * it requests the user's profile, stores the email and fires infoRdy. Login, Logout, IsConnected
 * and the post methods pass straight to the plugin and ignore the results.
 */
using System;
using UnityEngine;

public class TelritiaFacebookManager
{
	string _userEmail;
	public event Action infoRdy;

	public string UserEmail
	{
		get { return _userEmail; }
	}
	
	public void Start()
	{
		FacebookManager.sessionOpenedEvent += connected;
		
		FacebookCombo.init();
	}

	public void Login()
	{
		FacebookCombo.login();
	}

	public void Login(string[] permissions)
	{
		FacebookCombo.loginWithReadPermissions(permissions);
	}

	public void Logout()
	{
		FacebookCombo.logout();
	}

	public bool IsConnected()
	{
		return FacebookCombo.isSessionValid ();
	}

	public void PostScore(int score)
	{
		Facebook.instance.postScore(score, postScoreCompleted);
	}
	
	public void PostMsg(string msg)
	{
		Facebook.instance.postMessage(msg, postMsgCompleted);
	}

	public void PostMsg(string msg, string link, string linkName)
	{
		Facebook.instance.postMessageWithLink(msg, link, linkName, postMsgCompleted);
	}

	private void connected()
	{
		Facebook.instance.getMe(meGotten);
	}
	
	private void meGotten(string obj, FacebookMeResult result)
	{
		// Skips when obj is non-null or no result arrived, leaving the email unchanged and infoRdy
		// unfired.
		if (obj != null || result == null)
			return;
		_userEmail = result.email;
		if(infoRdy != null)
		{
			infoRdy();
			// Cleared after firing, so listeners must subscribe again for a later session.
			infoRdy = null;
		}
	}
	
	private void postScoreCompleted(bool done)
	{
	}
	
	private void postMsgCompleted(string msg, object obj)
	{
	}
}
