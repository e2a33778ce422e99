using UnityEngine;

// The prefabs that scenes hand to the scripts: they live outside the scene until instantiated.
public static class Prefabs
{
	public static Player Character(Characters c)
	{
		GameObject go = Make.Object(c.ToString());
		Player player = go.AddComponent<Player>();
		player.thisPlayerType = c;
		player.playerName = c.ToString();
		player.stats = GameData.Character(c);
		Make.Prefab(go);
		return player;
	}

	public static Weapon Weapon(Weapons w)
	{
		GameObject go = Make.Object(w.ToString());
		Weapon weapon = go.AddComponent<Weapon>();
		weapon.stats = GameData.Weapon(w);
		weapon.isRanged = GameData.IsRanged(w);
		Make.Prefab(go);
		return weapon;
	}
}
