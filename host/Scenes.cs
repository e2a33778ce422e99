using UnityEngine;

// The scenes that the game loads by name, in build order, and the project's layers.
public static class Scenes
{
	public const string First = "SplashScreen";

	public static void Register()
	{
		Engine.NameLayer(8, "Player");
		Engine.NameLayer(9, "Enemy");
		Engine.NameLayer(10, "Ground");
		Engine.NameLayer(11, "HurtEnemy");
		Engine.NameLayer(12, "HurtPlayer");
		Engine.NameLayer(13, "Wall");
		Engine.AddScene(First, () => Make.Add<SplashScreen>("SplashScreen"));
		Engine.AddScene("MainMenuRedux02", MainMenuScene.Build);
		Engine.AddScene("LoadingScreen", LoadingScene.Build);
	}

	// A new start of the game: the engine and the scripts' static state as the program begins.
	public static void Start()
	{
		Engine.Reset();
		Soomla.Store.StoreInventory.Reload();
		GooglePlayGames.PlayGamesPlatform.Reset();
		FacebookAndroid.logout();
		TwitterAndroid.logout();
		SaveDataFirstTimeLoad.firstTimeLoaded = false;
		SaveDataManager.saveData = null;
		Globals.playConnected = Globals.soomlaConnected = Globals.fbConnected = false;
		Register();
		Engine.Start(First);
	}
}
