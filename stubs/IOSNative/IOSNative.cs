// Stand-in for the iOS native plugin (Game Center): nothing here is an iOS device, so Game Center
// never signs in and its lists stay empty; the rate-us pop-up prints itself.
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
	public string name;
	public object data;
	public CEvent(string name, object data) { this.name = name; this.data = data; }
}

public class AchievementTemplate
{
	public string id;
	public float progress;
}

public class GameCenterPlayerTemplate
{
	public string playerId, alias;
}

public class IOSNative
{
	static IOSNative single;
	public static IOSNative instance { get { return single ?? (single = new IOSNative()); } }
	public void Init() { Debug.Log("IOSNative: not an iOS device"); }
	public static void showRateUsPopUP(string title, string message, string rate, string remind, string declined)
	{
		Debug.Log("IOSNative: rate-us pop-up \"" + title + "\": " + message);
	}
}

public static class GameCenterManager
{
	public static readonly List<AchievementTemplate> achievements = new List<AchievementTemplate>();
	public static GameCenterPlayerTemplate player { get { return null; } }
	public static void init() { Debug.Log("GameCenterManager: Game Center is not available"); }
	public static void showLeaderBoards() { }
	public static void showAchievements() { }
}
