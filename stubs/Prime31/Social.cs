// Stand-in for the Prime31 Facebook and Twitter plugins for Android: there is no network here, so
// logging in succeeds locally and a post is printed as it would be posted; the managers' events
// are raised as the plugins raise them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class P31Error
	{
		public string message;
		public P31Error(string message) { this.message = message; }
	}
}

public enum FacebookSessionLoginBehavior { SSO_WITH_FALLBACK_TO_WEB, SSO_ONLY, SUPPRESS_SSO }

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<Prime31.P31Error> loginFailedEvent;
	public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;
	public static event Action<Prime31.P31Error> shareDialogFailedEvent;

	internal static void SessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
	internal static void LoginFailed(string why) { if (loginFailedEvent != null) loginFailedEvent(new Prime31.P31Error(why)); }
	internal static void Shared(Dictionary<string, object> result) { if (shareDialogSucceededEvent != null) shareDialogSucceededEvent(result); }
}

public static class FacebookAndroid
{
	static bool initialized, loggedIn;
	public static FacebookSessionLoginBehavior loginBehavior;

	public static void init(bool printKeyHash) { initialized = true; }
	public static void setSessionLoginBehavior(FacebookSessionLoginBehavior behavior) { loginBehavior = behavior; }
	public static bool isSessionValid() { return loggedIn; }
	/// <summary>
	/// The plugin raises sessionOpenedEvent later, once Facebook's login screen returns, but this
	/// stub raises it before the call returns and shows no screen, so the handlers run inside the
	/// caller.
	/// </summary>
	public static void loginWithReadPermissions(string[] permissions)
	{
		if (!initialized)
		{
			FacebookManager.LoginFailed("Facebook is not initialized");
			return;
		}
		loggedIn = true;
		Debug.Log("Facebook: logged in with " + string.Join(", ", permissions));
		FacebookManager.SessionOpened();
	}
	/// <summary>
	/// Unlike the plugin, which opens Facebook's share dialog where the user may still cancel, this
	/// stub shows nothing and always raises the succeeded event before the call returns.
	/// </summary>
	public static void showFacebookShareDialog(Dictionary<string, object> parameters)
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, object> p in parameters)
			lines.Add(p.Key + "=" + p.Value);
		Debug.Log("Facebook: would post " + string.Join("; ", lines));
		FacebookManager.Shared(new Dictionary<string, object> { { "com.facebook.platform.extra.COMPLETION_GESTURE", "post" } });
	}
	public static void logout() { loggedIn = false; }
}

public static class TwitterManager
{
	public static event Action<string> loginSucceededEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<object> requestDidFinishEvent;
	public static event Action<string> requestDidFailEvent;

	internal static void LoggedIn(string user) { if (loginSucceededEvent != null) loginSucceededEvent(user); }
	internal static void Finished(object result) { if (requestDidFinishEvent != null) requestDidFinishEvent(result); }
	internal static void Failed(string error) { if (requestDidFailEvent != null) requestDidFailEvent(error); }
}

public static class TwitterAndroid
{
	static bool initialized, loggedIn;

	public static void init(string consumerKey, string consumerSecret) { initialized = true; }
	public static void init(string consumerKey, string consumerSecret, string callbackUrlScheme) { initialized = true; }
	public static bool isLoggedIn() { return loggedIn; }
	public static void showLoginDialog(bool useExternalBrowserForAuthentication)
	{
		if (!initialized)
		{
			TwitterManager.Failed("Twitter is not initialized");
			return;
		}
		loggedIn = true;
		Debug.Log("Twitter: logged in as local_player");
		TwitterManager.LoggedIn("local_player");
	}
	public static void postStatusUpdate(string status)
	{
		if (!loggedIn)
		{
			TwitterManager.Failed("not logged in");
			return;
		}
		Debug.Log("Twitter: would post \"" + status + "\"");
		TwitterManager.Finished(new Dictionary<string, object> { { "text", status } });
	}
	public static void logout() { loggedIn = false; }
}
