// Stand-in for the Facebook plug-in, a sign-in service that is not rebuilt: login opens the
// session, getMe answers with the account's e-mail, posts and permissions are recorded.
using System;
using System.Collections.Generic;

public enum FacebookSessionDefaultAudience { FRIENDS, EVERYONE }

public class FacebookMeResult
{
	public string email;
}

public static class FacebookManager
{
	public static Action sessionOpenedEvent;
}

public static class FacebookCombo
{
	static bool session;
	public static readonly List<string> permissionsAsked = new List<string>();

	public static void init() { }

	public static void login() { loginWithReadPermissions(new string[0]); }

	public static void loginWithReadPermissions(string[] permissions)
	{
		permissionsAsked.AddRange(permissions);
		session = true;
		FacebookManager.sessionOpenedEvent?.Invoke();
	}

	public static void logout() { session = false; }

	public static bool isSessionValid() { return session; }

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience)
	{
		permissionsAsked.AddRange(permissions);
	}

	internal static void Reset()
	{
		session = false;
		permissionsAsked.Clear();
		FacebookManager.sessionOpenedEvent = null;
		Facebook.instance = new Facebook();
	}
}

public class Facebook
{
	public static Facebook instance = new Facebook();
	// The signed-in account's e-mail: a setting the host may change.
	public string email = "player@example.com";
	public readonly List<string> posts = new List<string>();

	public void getMe(Action<string, FacebookMeResult> completionHandler)
	{
		completionHandler(null, new FacebookMeResult { email = email });
	}

	/// <summary>
	/// The score is only recorded and success is reported at once; the Facebook plug-in sends it to
	/// Facebook.
	/// </summary>
	public void postScore(int score, Action<bool> completionHandler)
	{
		posts.Add(score.ToString());
		completionHandler(true);
	}

	public void postMessage(string message, Action<string, object> completionHandler)
	{
		posts.Add(message);
		completionHandler(null, null);
	}

	public void postMessageWithLink(string message, string link, string linkName, Action<string, object> completionHandler)
	{
		posts.Add(message + " " + link);
		completionHandler(null, null);
	}
}
