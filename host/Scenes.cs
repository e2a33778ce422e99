using UnityEngine;

// The scenes that the game loads by name, in build order, and the project's layers.
public static class Scenes
{
	public const string First = "SplashScreen";

	public static void Register()
	{
		Engine.NameLayer(Prefabs.PlayerLayer, "Player");
		Engine.NameLayer(Prefabs.EnemyLayer, "Enemy");
		Engine.NameLayer(Prefabs.HurtEnemyLayer, "HurtEnemy");
		Engine.NameLayer(Prefabs.HurtPlayerLayer, "HurtPlayer");
		Engine.NameLayer(Prefabs.WallLayer, "Wall");
		Engine.NameLayer(Prefabs.GroundLayer, "Ground");
		// A weapon's hits go only to the other side.
		Physics.IgnoreLayerCollision(Prefabs.HurtEnemyLayer, Prefabs.PlayerLayer);
		Physics.IgnoreLayerCollision(Prefabs.HurtPlayerLayer, Prefabs.EnemyLayer);
		Physics.IgnoreLayerCollision(Prefabs.HurtEnemyLayer, Prefabs.HurtPlayerLayer);
		Physics.IgnoreLayerCollision(Prefabs.HurtEnemyLayer, Prefabs.HurtEnemyLayer);
		Physics.IgnoreLayerCollision(Prefabs.HurtPlayerLayer, Prefabs.HurtPlayerLayer);
		Engine.AddScene(First, () => Make.Add<SplashScreen>("SplashScreen"));
		Engine.AddScene("MainMenuRedux02", MainMenuScene.Build);
		Engine.AddScene("LoadingScreen", LoadingScene.Build);
		foreach (LevelStats level in GameData.Levels())
		{
			string scene = level.sceneName;
			Engine.AddScene(scene, () => LevelScene.Build(scene));
		}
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
